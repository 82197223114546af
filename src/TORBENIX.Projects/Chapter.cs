using System;
using System.Xml;
using System.Xml.Serialization;

using TORBENIX.Basics;

namespace TORBENIX.Projects {
	/// <summary>
	/// Chapter mark. It is usually a single point, where start equals end in both position and
	/// time.
	/// </summary>
	public class Chapter : BaseArea, ICloneable, IComparable {
		#region Attributes
		private string name;
		private string imageFilename;
		#endregion Attributes

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the Chapter class.
		/// </summary>
		public Chapter() : base() {
		} // Chapter

		/// <summary>
		/// Initializes a new instance of the Chapter class
		/// </summary>
		/// <param name="position">The position to create a chapter with</param>
		/// <param name="time">The time to create a chapter with</param>
		public Chapter(long position, Timestamp time) {
			// The position and time are used for both start and end, so Length and Duration are
			// zero. RemoveEmptyAreas would therefore remove such a chapter.
			Start = position;
			End = position;
			StartTime = time;
			EndTime = time;
		} // Chapter
		#endregion Constructors

		#region Parameters
		/// <summary>
		/// The chapter name
		/// </summary>
		[XmlAttribute]
		public string Name {
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The chapther image's filename (without path)
		/// </summary>
		[XmlAttribute]
		public string ImageFilename {
			get { return imageFilename; }
			set { imageFilename = value; }
		}
		#endregion Parameters

		#region Methods
		public override string ToString() {
			return ToString("KK:MM:SS:FF");
		} // ToString
		public override string ToString(string format) {
			// The name is put before the range. A null name leaves a leading space.
			return String.Format("{0} {1}", Name, base.ToString(format));
		} // ToString
		#endregion Methods

		#region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public override object Clone() {
			var c = new Chapter();
			c.Start = Start;
			c.Name = Name;
			c.ImageFilename = ImageFilename;
			c.End = End;
			c.StartTime = new Timestamp(StartTime);
			c.EndTime = new Timestamp(EndTime);
			return c;
		} // Clone
		#endregion ICloneable Members

		#region IComparable Members
		/// <summary>
		/// Compares the current object to another.
		/// </summary>
		/// <param name="obj">An object to compare with this object.</param>
		/// <returns></returns>
		public new int CompareTo(object obj) {
			if (obj is Chapter) {
				return StartTime.CompareTo(((Chapter)obj).StartTime);
			} else if (obj is Timestamp) {
				return StartTime.CompareTo((Timestamp)obj);
			} else if (obj is double) {
				return StartTime.CompareTo((double)obj);
			} else {
				return 0;
			} // if
		} // CompareTo
		#endregion IComparable Members
	} // Chapter
}
