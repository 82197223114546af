namespace TORBENIX.Projects {
	/// <summary>
	/// A track as the TV recording names it.
	/// </summary>
	public class TvTrack {
		#region Attributes
		private int pid;
		#endregion Attributes

		#region Parameters
		/// <summary>
		/// The track's PID
		/// </summary>
		public int Pid {
			get { return pid; }
			set { pid = value; }
		} // Pid
		#endregion Parameters
	} // TvTrack
}
