using TORBENIX.Conversion;
using TORBENIX.Editor;
using TORBENIX.Projects;

namespace Core
{
    /// <summary>
    /// Holds the state of one HD conversion run. The three flags are kept apart, so a run can be
    /// stopped without being counted as successful or canceled.
    /// </summary>
    internal class HdConversion
    {
        private bool success;
        private bool canceled;
        private bool stop;
        /// <summary>
        /// Last progress value kept for the view; its range is set by whatever writes it.
        /// </summary>
        private int percent;
        private VideoTrack video;
        private Analyser analyser;
        private string projectName;
        private string seqInFolder;
        private string seqOutFolder;
        private CutGeneric cut;
        private int sequenceIdx;
    }
}
