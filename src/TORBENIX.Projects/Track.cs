using System;
using System.Xml;
using System.Xml.Serialization;

using TORBENIX.Basics;

namespace TORBENIX.Projects {
	/// <summary>
	/// Stores information about a used track (its type, PID, stream id, index)
	/// </summary>
	public class Track: ICloneable, IComparable {
		#region Attributes
		private TrackType trackType;
		private int pid;
		private byte streamId;
		#endregion Attributes

		#region Parameters
		/// <summary>
		/// The track's TrackType (Unknown, AC3, MpegAudio, Subpic, MpgVideo, Teletext)
		/// </summary>
		[XmlElement]
		public TrackType TrackType {
			get { return trackType; }
			set { trackType = value; }
		} // TrackType

		/// <summary>
		/// The track's PID
		/// </summary>
		[XmlElement]
		public int PID {
			get { return pid; }
			set { pid = value; }
		} // PID

		/// <summary>
		/// The track's internal stream type.
		/// </summary>
		[XmlElement]
		public byte StreamId {
			get { return streamId; }
			set { streamId = value; }
		} // StreamId
		#endregion Parameters

		#region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone() {
			var t = new Track();
			t.TrackType = TrackType;
			t.PID = PID;
			t.StreamId = StreamId;
			return t;
		} // Clone
		#endregion

		#region IComparable Members
		/// <summary>
		/// Compares the current object to another.
		/// </summary>
		/// <param name="obj">An object to compare with this object.</param>
		/// <returns></returns>
		public virtual int CompareTo(object obj) {
			if (obj is Track) {
				return PID.CompareTo(((Track)obj).PID);
			} else if (obj is TvTrack) {
				return PID.CompareTo(((TvTrack)obj).Pid);
			} else if (obj is int) {
				return PID.CompareTo((int)obj);
			} else {
				return 0;
			} // if
		} // CompareTo

		#endregion IComparable Members
	} // Track
}
