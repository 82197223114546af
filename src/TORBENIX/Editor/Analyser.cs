/*
 * Declares a video analyser whose members return fixed values and keep no state. No method reads
 * or writes the reader, video track, dictionary or handler fields, so those fields stay at their
 * initial null. Callers get the same result whatever they pass.
 */
using System;
using System.Collections.Generic;

using TORBENIX.Projects;
using TORBENIX.TS;

namespace TORBENIX.Editor
{
	public class Analyser
	{
		/**
		 * Analyzer internals 
		 */
		#region Analyzer internals

			VideoTrack videotrack = null;
		  TSreader reader = null;
		  Dictionary<long, TrackDictionary> posToFiles = null;
		#endregion

		/**
		 * Progress Handler
		 */
		#region Progress Handler
		public delegate void ProgressHandler (object sender, int progress);

		private ProgressHandler progressHandler;

		/// <summary>
		/// Both accessors have empty bodies, so a handler added here is never stored or raised.
		/// </summary>
		public event ProgressHandler Progress
		{
			add
			{
			}
			remove
			{
			}
		}
		#endregion

	  // methods
	  public Analyser()
	  {
	  }

	  public Analyser(VideoTrack video)
	  {
	  }

	  /// <summary>
	  /// Returns 0 on every call, whether or not Run has been called.
	  /// </summary>
	  public int getProgress()
	  {
		  return 0;  
	  }

		public int prereadVideo(VideoTrack video)
		{
			return 0;
		}

		private void calculateMaxBitRate(TrackDictionary dictionary)
		{
		}

	  /// <summary>
	  /// Returns false for every video passed in, including null.
	  /// </summary>
	  public Boolean Open(VideoTrack video)
	  {
		  return false;
	  }

	  public void Run()
	  {
	  }

	  public void Run(int cntSteps)
	  {
	  }

		private void preread (int position)
		{
		}

	  private void checkTrack(int position)
	  {
	  }

		/// <summary>
		/// Returns null for any mediaId, so callers receive no dictionary.
		/// </summary>
		private TrackDictionary getTrackDictionary(long mediaId)
	  {
		  return null;
	  }

		private void dumpTimeStamps (TSreader tsReader)
	  {
	  }

		private void splitFrames (TSreader tsReader, IFrameChecker checker)
	  {
	  }

		private void checkFrames (TSreader tsReader, IFrameChecker checker)
	  {
	  }

		private long addFrame (TSreader tsReader, Track track, long end, long start)
	  {
		  return 0L;
	  }

		private void closeReader (TSreader tsReader)
	  {
	  }

		private int getStartTime (long position, TrackDictionary dictionary)
	  {
		  return 0;
	  }

	  private void reset()
	  {
	  }
	  public void Clean()
	  {
	  }

	  /// <summary>
	  /// Returns null rather than a string.
	  /// </summary>
	  public override String ToString()
	  {
		  return null;
	  }

	  private void update()
	  {
	  }

	  private void validate()
	  {
	  }

	  private void finish()
	  {
	  }
	}
}
