using System.Collections.Generic;

namespace TORBENIX.Projects {
	/// <summary>
	/// The VideoTracks of a project.
	/// </summary>
	public class VideoTrackList : List<VideoTrack> {
	} // VideoTrackList
}
