using TORBENIX.Basics;

namespace TORBENIX.Projects {
	/// <summary>
	/// List of video format areas for a recording.
	/// </summary>
	public class VideoFormatList : BaseAreaList<VideoFormatArea, VideoFormatList> {
		#region Methods
		/// <summary>
		/// Gets the VideoFormatArea, whose time area matches the timestamp.
		/// </summary>
		/// <param name="timestamp">The timestamp to check.</param>
		/// <returns>The fitting VideoFormatArea</returns>
		public VideoFormatArea GetVideoFormatArea(Timestamp timestamp) {
			// Returns the first area whose time range contains the timestamp, with both ends
			// included. It returns null if none matches.
			return this.Find(delegate(VideoFormatArea area) {
				if (area.StartTime <= timestamp && area.EndTime >= timestamp) {
					return true;
				} else {
					return false;
				}
			});
		} // GetVideoFormatArea
		#endregion Methods
	} // class VideoFormatList
}
