namespace TORBENIX.Projects {
	/// <summary>
	/// The kind of a track's stream.
	/// </summary>
	public enum TrackType { Unknown, AC3, MpegAudio, Subpic, MpgVideo, Teletext };
}
