using System;
using System.Xml;
using System.Xml.Serialization;

using TORBENIX.Basics;

namespace TORBENIX.Projects {
	/// <summary>
	/// Cut area that also carries the video format and the PID of the mpeg2 video track for that
	/// range.
	/// </summary>
	public class VideoFormatArea : CutArea {
		#region Attributes
		private AspectRatio aspectRatio;
		private FramesPerSecond framesPerSecond;
		private Resolution resolution;
		private int pid;
		#endregion Attributes

		#region Constructors
		public VideoFormatArea()
			: base() {
		} // VideoFormatArea

		public VideoFormatArea(AspectRatio ar, FramesPerSecond fps, Resolution res)
			: this() {
			AR = ar;
			FPS = fps;
			Resolution = res;
		} // VideoFormatArea
		#endregion Constructors

		#region Parameters
		/// <summary>
		/// The aspect ratio (4:3, 16:9 etc.)
		/// </summary>
		[XmlElement]
		public AspectRatio AR {
			get { return aspectRatio; }
			set { aspectRatio = value; }
		} // AR

		/// <summary>
		/// The frames per second (25, 29,97, ...)
		/// </summary>
		[XmlElement]
		public FramesPerSecond FPS {
			get { return framesPerSecond; }
			set { framesPerSecond = value; }
		} // FPS

		/// <summary>
		/// The resolution (720x576@25 or 1920x1080@29,97, ...)
		/// </summary>
		[XmlElement]
		public Resolution Resolution {
			get { return resolution; }
			set { resolution = value; }
		} // Resolution

		/// <summary>
		/// The PID of the mpeg2 video track
		/// </summary>
		[XmlElement]
		public int PID {
			get { return pid; }
			set { pid = value; }
		}
		#endregion Parameters

		#region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public override object Clone() {
			// AR, FPS and Resolution are assigned, not cloned.
			var v = new VideoFormatArea();
			v.Start = Start;
			v.End = End;
			v.StartTime = new Timestamp(StartTime);
			v.EndTime = new Timestamp(EndTime);
			v.AR = AR;
			v.FPS = FPS;
			v.Resolution = Resolution;
			v.PID = PID;
			return v;
		} // Clone
		#endregion ICloneable Members

		public override string ToString() {
			// The base call goes to BaseArea.ToString with the "KK:MM:SS:FF" format, and the
			// format fields are appended after it, separated by spaces.
			var s = base.ToString();
			s += " ";
			s += AR.ToString();
			s += " ";
			s += FPS.ToString();
			s += " ";
			s += Resolution.ToString();
			return s;
		} // ToString
	} // VideoFormatArea
}
