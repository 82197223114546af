using System;

using TORBENIX.Basics;

namespace TORBENIX.Projects {
	/// <summary>
	/// Area of a recording with one audio format.
	/// </summary>
	public class AudioFormatArea : CutArea {
		#region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public override object Clone() {
			var a = new AudioFormatArea();
			a.Start = Start;
			a.End = End;
			a.StartTime = new Timestamp(StartTime);
			a.EndTime = new Timestamp(EndTime);
			return a;
		} // Clone
		#endregion ICloneable Members
	} // AudioFormatArea
}
