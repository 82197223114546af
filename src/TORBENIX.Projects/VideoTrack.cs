using System;
using System.Xml.Serialization;

namespace TORBENIX.Projects {
	/// <summary>
	/// A recording file, where its video comes from and the tracks it was made from.
	/// </summary>
	public class VideoTrack : ICloneable {
		#region Nested Types
		public enum Source { TransportStream, Mpeg2 };
		#endregion Nested Types

		#region Attributes
		private string filename;
		private Source videoSource;
		private VideoTrack masterVideoTrack;
		private VideoTrack masterMpeg2;
		#endregion Attributes

		#region Parameters
		/// <summary>
		/// The recording's file (with path)
		/// </summary>
		[XmlElement]
		public string Filename {
			get { return filename; }
			set { filename = value; }
		} // Filename

		/// <summary>
		/// The kind of file the video is read from
		/// </summary>
		[XmlElement]
		public Source VideoSource {
			get { return videoSource; }
			set { videoSource = value; }
		} // VideoSource

		/// <summary>
		/// The track this one was made from
		/// </summary>
		[XmlIgnore]
		public VideoTrack MasterVideoTrack {
			get { return masterVideoTrack; }
			set { masterVideoTrack = value; }
		} // MasterVideoTrack

		/// <summary>
		/// The Mpeg2 track this one was made from
		/// </summary>
		[XmlIgnore]
		public VideoTrack MasterMpeg2 {
			get { return masterMpeg2; }
			set { masterMpeg2 = value; }
		} // MasterMpeg2
		#endregion Parameters

		#region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public object Clone() {
			// The master tracks are shared, not cloned.
			var v = new VideoTrack();
			v.Filename = Filename;
			v.VideoSource = VideoSource;
			v.MasterVideoTrack = MasterVideoTrack;
			v.MasterMpeg2 = MasterMpeg2;
			return v;
		} // Clone
		#endregion ICloneable Members
	} // VideoTrack
}
