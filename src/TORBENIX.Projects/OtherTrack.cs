using System;
using System.Xml;
using System.Xml.Serialization;

using TORBENIX.Basics;

namespace TORBENIX.Projects {
	/// <summary>
	/// Track with flags for project use and PTS presence. Clone copies these flags along with the
	/// base fields.
	/// </summary>
	public class OtherTrack : Track {
		#region Attributes
		private bool active;
		private bool hasPts;
		#endregion Attributes

		#region Parameters
		/// <summary>
		/// True, if the track is used in the current project
		/// </summary>
		[XmlElement]
		public bool Active {
			get { return active; }
			set { active = value; }
		} // Active

		/// <summary>
		/// True, if the track has PTS-time values
		/// </summary>
		[XmlElement]
		public bool HasPts {
			get { return hasPts; }
			set { hasPts = value; }
		} // HasPts
		#endregion Parameters

		#region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public override object Clone() {
			var o = new OtherTrack();
			o.TrackType = TrackType;
			o.StreamId = StreamId;
			o.PID = PID;
			o.Active = Active;
			o.HasPts = HasPts;
			return o;
		} // Clone
		#endregion
	} // OtherTrack
}
