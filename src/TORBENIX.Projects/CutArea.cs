using System;

using TORBENIX.Basics;

namespace TORBENIX.Projects {
	/// <summary>
	/// Area to cut. The time constructor leaves the package positions at 0.
	/// </summary>
	public class CutArea : BaseArea {
		#region Constructors
		/// <summary>
		/// Intializes a new instance of the CutArea class
		/// </summary>
		public CutArea() : base() {
		} // CutArea

		/// <summary>
		/// Initializes a new instance of the CutArea class
		/// </summary>
		/// <param name="startTime">The start time to create with</param>
		/// <param name="endTime">The end time to create with</param>
		public CutArea(Timestamp startTime, Timestamp endTime): this() {
			// Only the time range is set. Length stays 0 until Start and End are assigned.
			StartTime = startTime;
			EndTime = endTime;
		} // CutArea
		#endregion Constructors


		#region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public override object Clone() {
			var c = new CutArea();
			c.Start = Start;
			c.End = End;
			c.StartTime = new Timestamp(StartTime);
			c.EndTime = new Timestamp(EndTime);
			return c;
		} // Clone
		#endregion ICloneable Members
	} // CutArea
}
