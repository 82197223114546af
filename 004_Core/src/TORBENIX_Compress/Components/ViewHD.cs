using System.Windows.Forms;
using Core;

namespace TORBENIX_Compress.Components
{
    public class ViewHD : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button ButRun;
        private System.Windows.Forms.Button backToMain;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Browses for the HD source file shown in inputFile.
        /// </summary>
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Browses for the destination folder shown in outputFolder.
        /// </summary>
        private System.Windows.Forms.Button ButOutput;
        private System.Windows.Forms.Button ButInput;
        private System.Windows.Forms.TextBox outputFolder;
        private System.Windows.Forms.TextBox inputFile;
        /// <summary>
        /// Timer for the view, kept apart from the conversion so the UI thread is not blocked while
        /// it runs.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// A second progress bar, separate from progressBar, so the optimize ratio is shown apart
        /// from run progress.
        /// </summary>
        private System.Windows.Forms.ProgressBar optimizeRatio;
        private System.Windows.Forms.Label fileInfoLabel;
        private System.Windows.Forms.Label exportPerformanceLabel;
        private System.Windows.Forms.Button ButCancel;
        private System.Windows.Forms.Label label1;

        private static string urlHelpHdInvalidInputFile;
        /// <summary>
        /// The conversion this view drives, if any; it is a field so ButCancel can reach the same
        /// run ButRun started.
        /// </summary>
        private HdConversion _process;
    }
}
