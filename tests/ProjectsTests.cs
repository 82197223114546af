/*
 * Uses xUnit facts to check the project model: area-list events and time lookups, cloning of
 * areas, tracks and projects, area text and ordering, and name cleanup. Each fact builds its
 * objects directly, so no state is shared between tests.
 */
using System.Collections.Generic;
using TORBENIX.Basics;
using TORBENIX.Projects;
using Xunit;

namespace TORBENIX.Tests
{
  public class AreaTests
  {
    /// <summary>
    /// Builds a 1080i, 16:9, 25 fps area from times in milliseconds. Frame numbers come from
    /// dividing by 40, the length of a frame at 25 fps, so 1000 gives frame 25.
    /// </summary>
    private static VideoFormatArea Area(long start, long end)
    {
      VideoFormatArea area = new VideoFormatArea(AspectRatio.AR16_9, FramesPerSecond.FPS25, new Resolution { X = 1920, Y = 1080, IsInterlaced = true });
      area.Start = start / 40;
      area.End = end / 40;
      area.StartTime = new Timestamp(start);
      area.EndTime = new Timestamp(end);
      return area;
    }

    [Fact]
    public void ListsRaiseEventsFindByTimeAndDropEmptyAreas()
    {
      VideoFormatList list = new VideoFormatList();
      List<VideoFormatArea> changed = new List<VideoFormatArea>();
      // Records the Value of every change event so the order and count of notifications can be
      // asserted.
      list.ItemsChanged += (s, e) => changed.Add(e.Value);
      VideoFormatArea first = Area(0, 1000), second = Area(1000, 2000), empty = Area(3000, 3000);
      list.Add(second);
      list.Insert(0, first);
      list.Add(empty);
      // The test expects Add to report null and Insert to report the inserted area.
      Assert.Equal(new VideoFormatArea[] { null, first, null }, changed);
      Assert.Same(first, list.GetVideoFormatArea(new Timestamp(500)));
      // A time of 1000 is both the end of first and the start of second, yet it resolves to first,
      // so a boundary belongs to the earlier area.
      Assert.Same(first, list.GetVideoFormatArea(new Timestamp(1000)));
      // 2500 lies in the gap between second (ending at 2000) and empty (at 3000).
      Assert.Null(list.GetVideoFormatArea(new Timestamp(2500)));
      // empty has the same start and end, so only it is removed.
      list.RemoveEmptyAreas();
      Assert.Equal(new[] { first, second }, list);
      list.RemoveAt(1);
      // RemoveAt reports the area it removed.
      Assert.Same(second, changed[changed.Count - 1]);
      Assert.Single(list.GetObjectList());
      list.Clear();
      Assert.Empty(list);
      // The six events are the three insertions, the empty-area removal, RemoveAt and Clear.
      Assert.Equal(6, changed.Count);
    }

    [Fact]
    public void EveryAreaAndListClonesItsOwnKind()
    {
      VideoFormatList videos = new VideoFormatList { Area(0, 40) };
      VideoFormatList videoCopy = (VideoFormatList)videos.Clone();
      Assert.NotSame(videos[0], videoCopy[0]);
      Assert.Equal(videos[0].ToString(), videoCopy[0].ToString());
      Assert.Equal(AspectRatio.AR16_9, videoCopy[0].AR);

      AudioFormatList audios = new AudioFormatList { new AudioFormatArea { Start = 5, End = 9, StartTime = 200, EndTime = 360 } };
      AudioFormatList audioCopy = (AudioFormatList)audios.Clone();
      Assert.IsType<AudioFormatArea>(audioCopy[0]);
      // The lookup uses StartTime and EndTime, not frame numbers. 300 falls inside 200..360, but 7
      // is only inside frames 5..9, so it finds nothing.
      Assert.Same(audioCopy[0], audioCopy.GetAudioFormatArea(new Timestamp(300)));
      Assert.Null(audioCopy.GetAudioFormatArea(new Timestamp(7)));

      ErrorArea error = new ErrorArea { Start = 1, End = 2, ErrorStatus = ErrorArea.Status.Converted };
      error.PidList.Add(256);
      ErrorArea errorCopy = (ErrorArea)error.Clone();
      // Adding to the original after cloning shows that the copy holds its own PID list.
      error.PidList.Add(257);
      Assert.Equal(new List<long> { 256 }, errorCopy.PidList);
      Assert.Equal(ErrorArea.Status.Converted, errorCopy.ErrorStatus);

      Chapter chapter = new Chapter(10, new Timestamp(0, 0, 1, 80)) { Name = "One" };
      // The 80 ms part prints as frame 02 (80 / 40), and a chapter shows the same start and end
      // time.
      Assert.Equal("One 00:00:01:02 - 00:00:01:02", ((Chapter)chapter.Clone()).ToString());
      Assert.IsType<CutArea>(new CutArea(1, 2).Clone());

      OtherTrackList tracks = new OtherTrackList { new OtherTrack { PID = 17, TrackType = TrackType.AC3, Active = true } };
      OtherTrackList trackCopy = (OtherTrackList)tracks.Clone();
      Assert.NotSame(tracks[0], trackCopy[0]);
      Assert.True(trackCopy.Contains(17));
      Assert.True(trackCopy.Get(17).Active);
      Assert.Null(trackCopy.Get(18));
    }

    [Fact]
    public void AreasFormatNormalizeAndCompare()
    {
      VideoFormatArea area = Area(3723160, 3723200);
      Assert.Equal("01:02:03:04 - 01:02:03:05 AR16_9 FPS25 1920 x 1080i", area.ToString());

      // Start lies after End, so Length is 3 - 9 = -6. Normalize swaps both the frame pair and the
      // time pair.
      BaseArea reversed = new BaseArea { Start = 9, End = 3, StartTime = 900, EndTime = 300 };
      Assert.Equal(-6, reversed.Length);
      reversed.Normalize();
      Assert.Equal(3, reversed.Start);
      Assert.Equal(new Timestamp(300), reversed.StartTime);
      Assert.Equal(new Timestamp(600), reversed.Duration);

      // Areas order by start first, then by end. A non-area argument compares as equal.
      Assert.True(Area(0, 10).CompareTo(Area(0, 20)) < 0);
      Assert.True(Area(5, 10).CompareTo(Area(0, 20)) > 0);
      Assert.Equal(0, Area(5, 10).CompareTo("other"));
      Track track = new Track { PID = 100 };
      // Tracks compare by PID, even against a TvTrack or a bare number.
      Assert.True(track.CompareTo(new TvTrack { Pid = 200 }) < 0);
      Assert.Equal(0, track.CompareTo(100));
    }
  }

  public class ProjectTests
  {
    [Fact]
    public void ProjectClonesCarryTheRecordingsTracks()
    {
      VideoTrack recording = new VideoTrack { Filename = "/tmp/rec.ts" };
      recording.MasterMpeg2 = new VideoTrack { Filename = "/tmp/rec.mpg", VideoSource = VideoTrack.Source.Mpeg2 };
      Project project = new Project { Name = "A/B:C", Recording = recording, TotalSize = 5000000000L, DiscFromat = Project.DiscType.BD };
      // Slashes and colons in Name become hyphens in ValidName.
      Assert.Equal("A-B-C", project.ValidName);
      Assert.Single(project.VideoTracks);
      Assert.Same(project.VideoTracks[0], project.VideoTracks[0].MasterVideoTrack);

      Project copy = (Project)project.Clone();
      // Clone appends two spaces and "Copy", while CloneToMpeg2 appends "_Copy".
      Assert.Equal("A/B:C  Copy", copy.Name);
      Assert.Single(copy.VideoTracks);
      Assert.NotSame(recording, copy.Recording);
      Assert.Equal("/tmp/rec.ts", copy.VideoTracks[0].Filename);
      Assert.Equal(Project.DiscType.BD, copy.DiscFromat);
      Assert.Equal(5000000000L, copy.TotalSize);

      Project mpeg2 = (Project)project.CloneToMpeg2();
      Assert.Equal("A/B:C_Copy", mpeg2.Name);
      VideoTrack last = Assert.Single(mpeg2.VideoTracks);
      Assert.Equal(VideoTrack.Source.Mpeg2, last.VideoSource);
      // The MPEG-2 clone keeps the recording's MPEG-2 master and points back to the recording
      // itself.
      Assert.Same(recording.MasterMpeg2, last.MasterMpeg2);
      Assert.Same(recording, last.MasterVideoTrack);

      // A project with no recording clones to null.
      Assert.Null(new Project().Clone());
      Assert.Null(new Project().CloneToMpeg2());
    }
  }
}
