using System;
using System.Xml;
using System.Xml.Serialization;

using TORBENIX.Basics;

namespace TORBENIX.Projects {
	/// <summary>
	/// A simple Area with a start- and an end-value
	/// </summary>
	public class BaseArea : ICloneable, IComparable {
		#region Attributes
		private long start;
		private long end;
		private Timestamp startTime;
		private Timestamp endTime;
		#endregion Attributes

		#region Parameters
		/// <summary>
		/// The start position (in packages)
		/// </summary>
		[XmlElement]
		public long Start {
			get { return start; }
			set { start = value; }
		}

		/// <summary>
		/// The end position (in packages)
		/// </summary>
		[XmlElement]
		public long End {
			get { return end; }
			set { end = value; }
		}
		
		/// <summary>
		/// The start position / -time
		/// </summary>
		[XmlElement]
		public Timestamp StartTime {
			get { return startTime; }
			set { startTime = value; }
		}

		/// <summary>
		/// The end position / -time
		/// </summary>
		[XmlElement]
		public Timestamp EndTime {
			get { return endTime; }
			set { endTime = value; }
		}
		
		/// <summary>
		/// The duration of the Area
		/// </summary>
		[XmlIgnore]
		public Timestamp Duration {
			// Both values are computed and XmlIgnore'd, so they are never stored in the XML. They
			// can be negative until Normalize is called.
			get { return endTime - startTime; }
		}

		/// <summary>
		/// The number of packages in the area
		/// </summary>
		[XmlIgnore]
		public long Length {
			get { return end - start; }
		}
		#endregion Parameters

		#region Methods
		/// <summary>
		/// Returns the current object as a formatted string
		/// </summary>
		/// <returns>The current object as a formatted string</returns>
		public override string ToString() {
			return ToString("KK:MM:SS:FF");
		} // ToString
		public virtual string ToString(string format) {
			var mystart = StartTime.ToString(format);
			// Pads a start time shorter than the format with leading zeros. For example,
			// "1:02:03:04" becomes "01:02:03:04" for the format "KK:MM:SS:FF".
			if (mystart.Length < format.Length) {
				mystart = mystart.PadLeft(format.Length, '0');
			} // if
			var myend = EndTime.ToString(format);
			if (myend.Length < format.Length) {
				myend = myend.PadLeft(format.Length, '0');
			} // if
			return String.Format("{0} - {1}", mystart, myend);
		} // ToString


		/// <summary>
		/// Normalizes the values of the current instance.
		/// </summary>
		public void Normalize() {
			var tmp = new Timestamp();
			// Swaps the package range and the time range separately, so one can be swapped while
			// the other is left alone.
			if (End < Start) {
				long val = end;
				end = start;
				start = val;
			} // if
			if (EndTime < StartTime) {
				// Copies the start time before it is overwritten by the end time.
				tmp = new Timestamp(startTime);
				StartTime = endTime;
				EndTime = tmp;
			} // if
		} // Normalize
		#endregion Methods

		#region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone() {
			var b = new BaseArea();
			b.start = start;
			b.end = end;
			b.startTime = new Timestamp(startTime);
			b.endTime = new Timestamp(endTime);
			return b;
		} // Clone

		#endregion ICloneable Members

		#region IComparable Members
		/// <summary>
		/// Compares the current object to another.
		/// </summary>
		/// <param name="obj">An object to compare with this object.</param>
		/// <returns></returns>
		public int CompareTo(object obj) {
			// Sorts by StartTime, and by EndTime when the start times are equal. A Timestamp or a
			// double is compared with StartTime only. Any other type compares as equal (0).
			if (obj is BaseArea) {
				if (StartTime.Equals(((BaseArea)obj).StartTime)) {
					return EndTime.CompareTo(((BaseArea)obj).EndTime);
				} else {
					return StartTime.CompareTo(((BaseArea)obj).StartTime);
				}
			} else if (obj is Timestamp) {
				return StartTime.CompareTo((Timestamp)obj);
			} else if (obj is double) {
				return StartTime.CompareTo((double)obj);
			} else {
				return 0;
			} // if
		} // CompareTo
		#endregion IComparable Members
	} // BaseArea
}
