using System.Windows.Forms;
using Core;

namespace TORBENIX_Compress.Components
{
    public class ViewSD : UserControl
    {
        /// <summary>
        /// The worker this view drives; it is a field so ButCancel can reach the run that ButRun
        /// started.
        /// </summary>
        private CompressionWorker process;
        /// <summary>
        /// Title-set details for the chosen input folder, used to fill vtsList.
        /// </summary>
        private VtsInfo _vtsInfo;
        private VtsStruct _vtsStruct;
        /// <summary>
        /// The last vtsList selection, kept so the view can tell a real change of title set from a
        /// repeated selection.
        /// </summary>
        private int VtsListLastSelectedIdx;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox vtsGroupBox;
        private System.Windows.Forms.Label vtsDiscSize;
        private System.Windows.Forms.ListBox vtsList;
        private System.Windows.Forms.Label vtsRatioName;
        /// <summary>
        /// Sets the ratio for the selected title set; it only applies in title-set mode.
        /// </summary>
        private System.Windows.Forms.TrackBar ratioTrackBar;
        /// <summary>
        /// radioVts and radioDisc pick between the two ConversionRequest modes, whole disc and
        /// single title set.
        /// </summary>
        private System.Windows.Forms.RadioButton radioVts;
        private System.Windows.Forms.RadioButton radioDisc;
        /// <summary>
        /// Target size used in whole-disc mode.
        /// </summary>
        private System.Windows.Forms.ComboBox targetSize;
        private System.Windows.Forms.Button ButOutput;
        private System.Windows.Forms.Button ButInput;
        private System.Windows.Forms.TextBox outputFolder;
        private System.Windows.Forms.TextBox inputFolder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button ButRun;
        private System.Windows.Forms.Button backToMain;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button ButCancel;
    }
}
