using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORBENIX.Projects {
	/// <summary>
	/// List of OtherTracks looked up by PID, with a linear search.
	/// </summary>
	public class OtherTrackList: List<OtherTrack>, ICloneable {
		#region Methods
		/// <summary>
		/// Examines whether an OtherTrack with a defined PID exists
		/// </summary>
		/// <param name="pid">The PID to examine</param>
		/// <returns>True, if the pid exists</returns>
		public bool Contains(long pid) {
			// The long pid is compared with the int PID, so values outside the int range never
			// match.
			var result = false;
			foreach (var t in this) {
				if (t.PID == pid) {
					result = true;
					break;
				} // if
			} // foreach
			return result;
		} // Contains

		/// <summary>
		/// Returns the OtherTrack with the matching PID
		/// </summary>
		/// <param name="pid">The PID to find</param>
		/// <returns>The track, if it exists</returns>
		public OtherTrack Get(long pid) {
			// Returns the first track with that PID, or null if there is none. Duplicate PIDs
			// after the first are not reachable here.
			OtherTrack result = null;
			foreach (var t in this) {
				if (t.PID == pid) {
					result = t;
					break;
				} // if
			} // foreach
			return result;
		} // Get
		#endregion Methods

		#region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public object Clone() {
			// A deep copy: each track is cloned.
			var list = new OtherTrackList();
			foreach (var track in this) {
				list.Add((OtherTrack)track.Clone());
			} // foreach
			return list;
		} // Clone
		#endregion ICloneable Members
	} // OtherTrackList
}
