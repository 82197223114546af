using System;
using System.Xml;
using System.Xml.Serialization;

namespace TORBENIX.Projects {
	/// <summary>
	/// Project settings that are saved as XML. The tracks are stored by filename (VideoTrackFiles),
	/// and Recording is not serialized.
	/// </summary>
	[XmlRoot]
	public class Project : ICloneable {
		#region Nested Types
		public enum DiscType {
			[XmlEnum("DVD")]
			DVD,
			[XmlEnum("AVCHD")]
			AVCHD,
			[XmlEnum("BD")]
			BD
		};
		#endregion Nested Types
		
		#region Attributes
		static string defaultProjectName;
		
		private string name;
		private VideoTrack recording;
		private VideoTrackList videoTracks;
		private string[] videoTrackFiles;
		private string version;
		private string label;
		private long totalSize;
		private bool useLocalRemux;
		private bool useCompress;
		private bool silent;
		private string[] projectFiles;
		private bool writeImage;
		private DiscType discFormat;
		#endregion Attributes
		
		#region Constructors
		public Project() {
			// The field must be set before the VideoTracks getter runs, because the getter
			// dereferences it.
			VideoTracks = new VideoTrackList();
		} // Project
		#endregion Constructors

		#region Parameters
		public VideoTrackList VideoTracks {
			get {
				// Reading VideoTracks on an empty list adds a clone of Recording that is its own
				// MasterVideoTrack. A read can therefore change the list.
				if (videoTracks.Count == 0 && Recording != null) {
					var vt = (VideoTrack)Recording.Clone();
					vt.MasterVideoTrack = vt;
					videoTracks.Add(vt);
				} // if
				return videoTracks;
			}
			internal set { videoTracks = value; }
		}

		/// <summary>
		/// The name of the project
		/// </summary>
		[XmlElement]
		public string Name {
			get { return name; }
			set { name = value; }
		} // Name

		/// <summary>
		/// The name of the project, change seperators into minus
		/// </summary>
		[XmlIgnore]
		public string ValidName { get {
			if (Name == null) {
				return null;
			} else {
				// Replaces path separators and colons with '-' so the name can be used as a file
				// name. For example, "A/B:C" becomes "A-B-C".
				return Name.Replace("/", "-").Replace("\\", "-").Replace(":", "-");
			} // if
		}} // ValidName

		/// <summary>
		/// The version of the recording.
		/// </summary>
		[XmlElement]
		public string Version {
			get { return version; }
			set { version = value; }
		} // Version

		/// <summary>
		/// The label of the recording
		/// </summary>
		[XmlElement]
		public string Label {
			get { return label; }
			set { label = value; }
		} // Label

		/// <summary>
		/// The type of the disc (DVD, AVCHD, BD)
		/// </summary>
		[XmlElement]
		public DiscType DiscFromat {
			get { return discFormat; }
			set { discFormat = value; }
		}

		/// <summary>
		/// Shall the ISO image be written multiple times (e.g. double recording a DVD)?
		/// </summary>
		[XmlElement]
		public bool WriteImage {
			get { return writeImage; }
			set { writeImage = value; }
		} // WriteImage

		/// <summary>
		/// The total size in bytes of all VideoTracks
		/// </summary>
		[XmlElement]
		public long TotalSize {
			get { return totalSize; }
			set { totalSize = value; }
		} // TotalSize

		/// <summary>
		/// Shall remux be done locally (it may cause problems, usually false)?
		/// </summary>
		public bool UseLocalRemux {
			get { return useLocalRemux; }
			set { useLocalRemux = value; }
		} // UseLocalRemux

		/// <summary>
		/// True, if remuxing shall be compressed (default, preferred and recommended)
		/// </summary>
		public bool UseCompress {
			get { return useCompress; }
			set { useCompress = value; }
		} // UseCompress

		/// <summary>
		/// True, if the mencoder log shall be shown during conversation
		/// </summary>
		public bool Silent {
			get { return silent; }
			set { silent = value; }
		} // Silent

		/// <summary>
		/// The filenames of the created project's VideoTracks
		/// </summary>
		[XmlArray(ElementName = "VideoTracks")]
		public string[] VideoTrackFiles {
			get { return videoTrackFiles; }
			set { videoTrackFiles = value; }
		} // VideoTrackFiles

		/// <summary>
		/// Not in the XML, so after loading it must be set by the caller before Clone or the
		/// VideoTracks auto-fill will do anything.
		/// </summary>
		[XmlIgnore]
		public VideoTrack Recording {
			get { return recording; }
			set { recording = value; }
		}

		public static string DefaultProjectName { get { return defaultProjectName; } set { defaultProjectName = value; } }
		#endregion Parameters

		#region Methods
		public object Clone() {
			// Without a Recording there is nothing to copy, so null is returned instead of a
			// Project.
			if (recording == null) {
				return null;
			} else {
				var p2 = new Project();
				p2.Name = Name + "  Copy";
				p2.Version = Version;
				p2.Label = Label;
				p2.Recording = (VideoTrack)Recording.Clone();
				// The cloned tracks go straight into the list: reading p2.VideoTracks first would
				// auto-add another clone of p2.Recording. VideoTrackFiles is not copied.
				foreach (VideoTrack vt in VideoTracks) {
					p2.videoTracks.Add((VideoTrack) vt.Clone());
				} // foreach
				p2.TotalSize = TotalSize;
				p2.UseLocalRemux = UseLocalRemux;
				p2.UseCompress = UseCompress;
				p2.Silent = Silent;
				p2.WriteImage = WriteImage;
				p2.DiscFromat = discFormat;
				return p2;
			} // if
		} // Clone

		/// <summary>
		/// Like Clone, but every copied track is switched to the Mpeg2 source and points to this
		/// project's recording and its MasterMpeg2.
		/// </summary>
		public object CloneToMpeg2() {
			if (recording == null) {
				return null;
			} else {
				var p2 = new Project();
				p2.Name = Name + "_Copy";
				p2.Version = Version;
				p2.Label = Label;
				p2.Recording = (VideoTrack)Recording.Clone();
				foreach (VideoTrack vt in VideoTracks) {
					var tmp = (VideoTrack)vt.Clone();
					tmp.VideoSource = VideoTrack.Source.Mpeg2;
					tmp.MasterMpeg2 = recording.MasterMpeg2;
					tmp.MasterVideoTrack = recording;
					p2.videoTracks.Add(tmp);
				} // foreach
				p2.TotalSize = TotalSize;
				p2.UseLocalRemux = UseLocalRemux;
				p2.UseCompress = UseCompress;
				p2.Silent = Silent;
				p2.WriteImage = WriteImage;
				p2.DiscFromat = discFormat;
				return p2;
			} // if
		} // CloneToMpeg2
		#endregion Methods
	} // Project
}
