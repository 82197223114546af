using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using TORBENIX.Basics;

namespace TORBENIX.Projects {
	/// <summary>
	/// Area with transport errors, the PIDs it affects and its processing status.
	/// </summary>
	public class ErrorArea : BaseArea {
		public enum Status { None, Converted, Ignored };

		#region Attributes
		/// <summary>
		/// Initialized here so Clone and callers can add to it without a null check. The setter can
		/// still replace it.
		/// </summary>
		private List<long> pidList = new List<long>();
		private Status errorStatus;
		#endregion Attributes

		#region Parameters
		/// <summary>
		/// The PIDs in the area
		/// </summary>
		[XmlArray]
		public List<long> PidList {
			get { return pidList; }
			set { pidList = value; }
		} // PidList

		/// <summary>
		/// Is the status 'Converted', 'Ignored' or 'None' (not processed)
		/// </summary>
		public Status ErrorStatus {
			get { return errorStatus; }
			set { errorStatus = value; }
		} // ErrorStatus
		#endregion Parameters

		#region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public override object Clone() {
			var e = new ErrorArea();
			e.Start = Start;
			e.End = End;
			e.StartTime = new Timestamp(StartTime);
			e.EndTime = new Timestamp(EndTime);
			e.ErrorStatus = ErrorStatus;
			// The PIDs are copied into the new list so the clone does not share the list.
			foreach (var pid in PidList) {
				e.PidList.Add(pid);
			} // foreach
			return e;
		} // Clone
		#endregion ICloneable Members
	} // ErrorArea
}
