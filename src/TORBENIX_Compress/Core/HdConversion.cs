/*
 * Runs one HD conversion of a transport stream on a background thread while the view polls it. The
 * constructor rejects a missing or non-transport-stream input and derives the project name and
 * folders. Run analyses the video, creates the output folder and has CutGeneric write OutputFile,
 * with the cut's Progress events feeding percent. Ratio and Rate read the output file's size as it
 * grows. Any exception is logged and leaves Success false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using TORBENIX.Basics;
using TORBENIX.Conversion;
using TORBENIX.Editor;
using TORBENIX.Projects;
using TORBENIX.TS;

namespace Core
{
    internal class HdConversion
    {
        private bool success;
        private bool canceled;
        private bool stop;
        /// <summary>
        /// Last progress value kept for the view, in percent of the input written.
        /// </summary>
        private int percent;
        private VideoTrack video;
        private Analyser analyser;
        private string projectName;
        private string seqInFolder;
        private string seqOutFolder;
        private CutGeneric cut;
        private int sequenceIdx;
        private Stopwatch watch = new Stopwatch();

        /// <summary>
        /// Throws AnalyzerException (NoTS) when the input is missing or is not a transport stream.
        /// </summary>
        public HdConversion(string inputFile, string outputFolder)
        {
            if (!File.Exists(inputFile) || !TSreader.IsTransportStream(inputFile))
                throw new AnalyzerException(AnalyzerException.EReason.NoTS);
            video = new VideoTrack();
            video.Filename = inputFile;
            projectName = Path.GetFileNameWithoutExtension(inputFile);
            seqInFolder = Path.GetDirectoryName(inputFile);
            seqOutFolder = outputFolder;
            sequenceIdx = 1;
        }

        public int Percent { get { return percent; } }
        /// <summary>
        /// True once the run has ended, for whatever reason.
        /// </summary>
        public bool Stopped { get { return stop; } }
        public bool Success { get { return success; } }
        public bool Canceled { get { return canceled; } }

        public string OutputFile
        {
            // The name comes from the input and the two-digit sequence number set to 1 in the
            // constructor: input Match.ts gives Match_01.ts in the output folder.
            get { return Path.Combine(seqOutFolder, string.Format("{0}_{1:00}.ts", projectName, sequenceIdx)); }
        }

        private long OutputLength
        {
            get { return File.Exists(OutputFile) ? new FileInfo(OutputFile).Length : 0; }
        }

        /// <summary>
        /// The output's size in percent of the input's.
        /// </summary>
        public int Ratio
        {
            // Multiplying before dividing keeps integer precision: 600 MB written from a 2,000 MB
            // input gives 30.
            get { return (int)(OutputLength * 100 / new FileInfo(video.Filename).Length); }
        }

        /// <summary>
        /// MB written a second.
        /// </summary>
        public double Rate
        {
            // 300 MB written after 60 s gives 5.0. The clock starts with Run, so analysis time
            // counts too; the guard returns 0 before the clock has run.
            get { return watch.Elapsed.TotalSeconds > 0 ? OutputLength / (1024.0 * 1024.0) / watch.Elapsed.TotalSeconds : 0; }
        }

        public void Start()
        {
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Cancel()
        {
            // The flag is set before stopping, so a cancel that comes before the cut exists still
            // counts: Run checks the flag right after creating the cut.
            canceled = true;
            if (cut != null)
                cut.Stop();
        }

        internal void Run()
        {
            watch.Start();
            try
            {
                // The Analyser's result is not relied on.
                analyser = new Analyser(video);
                analyser.Open(video);
                analyser.Run();
                Directory.CreateDirectory(seqOutFolder);
                cut = new CutGeneric(video.Filename, OutputFile);
                cut.Progress += delegate(object sender, int progress) { percent = progress; };
                if (canceled)
                    cut.Stop();
                success = cut.Run();
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
            watch.Stop();
            // Stop is set last, after success, so success is written before Stopped turns true.
            stop = true;
        }
    }
}
