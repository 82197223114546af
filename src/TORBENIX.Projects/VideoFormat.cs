namespace TORBENIX.Projects {
	/// <summary>
	/// The aspect ratio of a video format area.
	/// </summary>
	public enum AspectRatio { Unknown, AR4_3, AR16_9 };

	/// <summary>
	/// The frames per second of a video format area.
	/// </summary>
	public enum FramesPerSecond { Unknown, FPS25, FPS29_97 };
}
