using System.Collections.Generic;

namespace TORBENIX.Projects {
	/// <summary>
	/// The tracks of a recording by their PID.
	/// </summary>
	public class TrackDictionary : Dictionary<int, Track> {
	} // TrackDictionary
}
