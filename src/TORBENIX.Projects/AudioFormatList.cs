using TORBENIX.Basics;

namespace TORBENIX.Projects {
	public class AudioFormatList : BaseAreaList<AudioFormatArea, AudioFormatList> {

		#region Methods
		/// <summary>
		/// Gets the AudioFormatArea, whose time area matches the timestamp.
		/// </summary>
		/// <param name="timestamp">The timestamp to check.</param>
		/// <returns>The fitting AudioFormatArea</returns>
		public AudioFormatArea GetAudioFormatArea(Timestamp timestamp) {
			// Same rule as VideoFormatList: the first area whose time range contains the timestamp,
			// with both ends included, or null.
			return Find(delegate(AudioFormatArea area) {
				if (area.StartTime <= timestamp && area.EndTime >= timestamp) {
					return true;
				} else {
					return false;
				}
			});
		} // GetAudioFormatArea
		#endregion Methods
	} // class AudioFormatList
}
