/*
 * View that shrinks a DVD VIDEO_TS folder, either the whole disc to a target size in MB or one
 * title set to a share of its size. Choosing the input folder reads its title sets through VtsInfo
 * and lists them with cell counts and sizes. Run builds a ConversionRequest for the chosen mode
 * and hands it to a CompressionWorker on its own thread. A 250 ms timer then polls the native
 * library for progress. Input problems arrive as CompressionException and appear in the status
 * label.
 */
using System;
using System.Windows.Forms;
using Core;
using TORBENIX.Basics;

namespace TORBENIX_Compress.Components
{
    public class ViewSD : UserControl
    {
        private CompressionWorker process;
        private VtsInfo _vtsInfo;
        private VtsStruct _vtsStruct;
        private int VtsListLastSelectedIdx;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox folderGroupBox;
        private System.Windows.Forms.Label headingLabel;
        private System.Windows.Forms.GroupBox vtsGroupBox;
        private System.Windows.Forms.Label vtsDiscSize;
        private System.Windows.Forms.ListBox vtsList;
        private System.Windows.Forms.Label vtsRatioName;
        private System.Windows.Forms.TrackBar ratioTrackBar;
        private System.Windows.Forms.RadioButton radioVts;
        private System.Windows.Forms.RadioButton radioDisc;
        private System.Windows.Forms.ComboBox targetSize;
        private System.Windows.Forms.Button ButOutput;
        private System.Windows.Forms.Button ButInput;
        private System.Windows.Forms.TextBox outputFolder;
        private System.Windows.Forms.TextBox inputFolder;
        private System.Windows.Forms.Label inputLabel;
        private System.Windows.Forms.Label outputLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Panel runPanel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button ButRun;
        private System.Windows.Forms.Button backToMain;
        private System.Windows.Forms.Timer progressTimer;
        private System.Windows.Forms.Button ButCancel;

        public ViewSD()
        {
            InitializeComponent();
        }

        private void ButInput_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = Preferences.Settings.InputDvdFolder;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                SetInput(dialog.SelectedPath);
        }

        /// <summary>
        /// Lists the title sets of a VIDEO_TS folder.
        /// </summary>
        internal void SetInput(string folder)
        {
            inputFolder.Text = folder;
            _vtsInfo = new VtsInfo(folder);
            vtsList.Items.Clear();
            foreach (VtsStruct vts in _vtsInfo.TitleSets)
                vtsList.Items.Add(string.Format("VTS_{0:00}: {1} cells, {2:0.0} MB", vts.TitleNumber, vts.CellCount, vts.Length));
            vtsDiscSize.Text = string.Format("Disc: {0:0.0} MB", _vtsInfo.TotalLength);
            // The index is reset so that selecting the first entry of a new list counts as a
            // change, even if the old list's first entry was the last one selected.
            VtsListLastSelectedIdx = -1;
        }

        private void ButOutput_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = Preferences.Settings.OutputDvdFolder;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                outputFolder.Text = dialog.SelectedPath;
        }

        private void vtsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new title set starts at its full size; selecting the same one again keeps its ratio.
            if (vtsList.SelectedIndex < 0 || vtsList.SelectedIndex == VtsListLastSelectedIdx)
                return;
            VtsListLastSelectedIdx = vtsList.SelectedIndex;
            _vtsStruct = _vtsInfo.TitleSets[VtsListLastSelectedIdx];
            // ValueChanged only fires on a change, so when the slider is already at 100 the call
            // below updates the label.
            ratioTrackBar.Value = 100;
            ShowRatio();
        }

        private void ShowRatio()
        {
            // Title set 3 of 2,000.0 MB at 40 reads "VTS_03: 40 % (800.0 MB)"; the slider runs
            // from 10 to 100.
            vtsRatioName.Text = _vtsStruct == null ? "" : string.Format("VTS_{0:00}: {1} % ({2:0.0} MB)", _vtsStruct.TitleNumber, ratioTrackBar.Value, _vtsStruct.Length * ratioTrackBar.Value / 100);
        }

        internal void ButRun_Click(object sender, EventArgs e)
        {
            try
            {
                ConversionRequest request;
                if (radioVts.Checked)
                {
                    // Thrown inside the try, so this message reaches statusLabel through the same
                    // catch as ConversionRequest's own checks.
                    if (_vtsStruct == null)
                        throw new CompressionException("Choose a title set.");
                    // The title set's target is in whole MB, truncated: 1,234.5 MB at 50 gives
                    // 617.
                    request = new ConversionRequest(inputFolder.Text, outputFolder.Text, ConversionRequest.ConversionMode.titleSet, _vtsInfo, (int)(_vtsStruct.Length * ratioTrackBar.Value / 100), _vtsStruct.TitleNumber);
                }
                else
                {
                    int size;
                    // The combo box is editable, and text such as "4480 MB" fails to parse.
                    if (!int.TryParse(targetSize.Text, out size))
                        throw new CompressionException("Enter the target size in MB.");
                    // CompressionWorker scales every title set by min(1, target ÷ total):
                    // shrinking a 7,000 MB disc to 4,480 MB gives 0.64, so a 5,000 MB title set is
                    // sized 3,200.
                    request = new ConversionRequest(inputFolder.Text, outputFolder.Text, ConversionRequest.ConversionMode.wholeDisc, _vtsInfo, size, 0);
                }
                process = new CompressionWorker(request);
            }
            catch (CompressionException ex)
            {
                statusLabel.Text = ex.Message;
                return;
            }
            process.Start();
            ButRun.Enabled = false;
            ButCancel.Enabled = true;
            statusLabel.Text = "Compressing...";
            progressTimer.Start();
        }

        internal void ButCancel_Click(object sender, EventArgs e)
        {
            if (process != null)
                process.Cancel();
        }

        internal void progressTimer_Tick(object sender, EventArgs e)
        {
            // The native percentage is capped at 100, the bar's maximum, because a higher Value
            // would throw.
            progressBar.Value = Math.Min(100, NativeMethods.GetProgress());
            if (process.Stopped)
            {
                progressTimer.Stop();
                ButRun.Enabled = true;
                ButCancel.Enabled = false;
                // CompressionWorker sets Success to the negation of canceled, so a run that ends
                // without success is one that was canceled.
                statusLabel.Text = process.Success ? "Done: " + outputFolder.Text : "Canceled";
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.headingLabel = new System.Windows.Forms.Label();
            this.folderGroupBox = new System.Windows.Forms.GroupBox();
            this.inputLabel = new System.Windows.Forms.Label();
            this.inputFolder = new System.Windows.Forms.TextBox();
            this.ButInput = new System.Windows.Forms.Button();
            this.outputLabel = new System.Windows.Forms.Label();
            this.outputFolder = new System.Windows.Forms.TextBox();
            this.ButOutput = new System.Windows.Forms.Button();
            this.vtsGroupBox = new System.Windows.Forms.GroupBox();
            this.radioDisc = new System.Windows.Forms.RadioButton();
            this.targetSize = new System.Windows.Forms.ComboBox();
            this.radioVts = new System.Windows.Forms.RadioButton();
            this.vtsList = new System.Windows.Forms.ListBox();
            this.vtsDiscSize = new System.Windows.Forms.Label();
            this.ratioTrackBar = new System.Windows.Forms.TrackBar();
            this.vtsRatioName = new System.Windows.Forms.Label();
            this.runPanel = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.ButRun = new System.Windows.Forms.Button();
            this.ButCancel = new System.Windows.Forms.Button();
            this.backToMain = new System.Windows.Forms.Button();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.folderGroupBox.SuspendLayout();
            this.vtsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratioTrackBar)).BeginInit();
            this.runPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headingLabel
            // 
            this.headingLabel.Font = new System.Drawing.Font(this.Font.FontFamily, 14F, System.Drawing.FontStyle.Bold);
            this.headingLabel.Location = new System.Drawing.Point(20, 10);
            this.headingLabel.Name = "headingLabel";
            this.headingLabel.Size = new System.Drawing.Size(700, 30);
            this.headingLabel.Text = "SD (DVD) compression";
            // 
            // folderGroupBox
            // 
            this.folderGroupBox.Controls.Add(this.inputLabel);
            this.folderGroupBox.Controls.Add(this.inputFolder);
            this.folderGroupBox.Controls.Add(this.ButInput);
            this.folderGroupBox.Controls.Add(this.outputLabel);
            this.folderGroupBox.Controls.Add(this.outputFolder);
            this.folderGroupBox.Controls.Add(this.ButOutput);
            this.folderGroupBox.Location = new System.Drawing.Point(20, 45);
            this.folderGroupBox.Name = "folderGroupBox";
            this.folderGroupBox.Size = new System.Drawing.Size(720, 85);
            this.folderGroupBox.Text = "Folders";
            this.inputLabel.Location = new System.Drawing.Point(10, 22);
            this.inputLabel.Name = "inputLabel";
            this.inputLabel.Size = new System.Drawing.Size(110, 20);
            this.inputLabel.Text = "VIDEO_TS folder:";
            this.inputFolder.Location = new System.Drawing.Point(120, 20);
            this.inputFolder.Name = "inputFolder";
            this.inputFolder.Size = new System.Drawing.Size(500, 20);
            this.ButInput.Location = new System.Drawing.Point(630, 18);
            this.ButInput.Name = "ButInput";
            this.ButInput.Size = new System.Drawing.Size(80, 24);
            this.ButInput.Text = "Browse...";
            this.ButInput.Click += new System.EventHandler(this.ButInput_Click);
            this.outputLabel.Location = new System.Drawing.Point(10, 54);
            this.outputLabel.Name = "outputLabel";
            this.outputLabel.Size = new System.Drawing.Size(110, 20);
            this.outputLabel.Text = "Output folder:";
            this.outputFolder.Location = new System.Drawing.Point(120, 52);
            this.outputFolder.Name = "outputFolder";
            this.outputFolder.Size = new System.Drawing.Size(500, 20);
            this.ButOutput.Location = new System.Drawing.Point(630, 50);
            this.ButOutput.Name = "ButOutput";
            this.ButOutput.Size = new System.Drawing.Size(80, 24);
            this.ButOutput.Text = "Browse...";
            this.ButOutput.Click += new System.EventHandler(this.ButOutput_Click);
            // 
            // vtsGroupBox
            // 
            this.vtsGroupBox.Controls.Add(this.radioDisc);
            this.vtsGroupBox.Controls.Add(this.targetSize);
            this.vtsGroupBox.Controls.Add(this.radioVts);
            this.vtsGroupBox.Controls.Add(this.vtsList);
            this.vtsGroupBox.Controls.Add(this.vtsDiscSize);
            this.vtsGroupBox.Controls.Add(this.ratioTrackBar);
            this.vtsGroupBox.Controls.Add(this.vtsRatioName);
            this.vtsGroupBox.Location = new System.Drawing.Point(20, 140);
            this.vtsGroupBox.Name = "vtsGroupBox";
            this.vtsGroupBox.Size = new System.Drawing.Size(720, 230);
            this.vtsGroupBox.Text = "Title sets";
            this.radioDisc.Checked = true;
            this.radioDisc.Location = new System.Drawing.Point(10, 22);
            this.radioDisc.Name = "radioDisc";
            this.radioDisc.Size = new System.Drawing.Size(200, 20);
            this.radioDisc.Text = "Whole disc, target size (MB):";
            this.targetSize.Items.AddRange(new object[] { "4480", "8140" });
            this.targetSize.Location = new System.Drawing.Point(220, 20);
            this.targetSize.Name = "targetSize";
            this.targetSize.Size = new System.Drawing.Size(100, 21);
            this.targetSize.Text = "4480";
            this.radioVts.Location = new System.Drawing.Point(10, 50);
            this.radioVts.Name = "radioVts";
            this.radioVts.Size = new System.Drawing.Size(300, 20);
            this.radioVts.Text = "One title set, at the ratio below";
            this.vtsList.Location = new System.Drawing.Point(10, 78);
            this.vtsList.Name = "vtsList";
            this.vtsList.Size = new System.Drawing.Size(400, 140);
            this.vtsList.SelectedIndexChanged += new System.EventHandler(this.vtsList_SelectedIndexChanged);
            this.vtsDiscSize.Location = new System.Drawing.Point(420, 78);
            this.vtsDiscSize.Name = "vtsDiscSize";
            this.vtsDiscSize.Size = new System.Drawing.Size(290, 20);
            this.ratioTrackBar.Location = new System.Drawing.Point(420, 110);
            this.ratioTrackBar.Maximum = 100;
            this.ratioTrackBar.Minimum = 10;
            this.ratioTrackBar.Name = "ratioTrackBar";
            this.ratioTrackBar.Size = new System.Drawing.Size(290, 45);
            this.ratioTrackBar.TickFrequency = 10;
            this.ratioTrackBar.Value = 100;
            this.ratioTrackBar.ValueChanged += delegate { ShowRatio(); };
            this.vtsRatioName.Location = new System.Drawing.Point(420, 160);
            this.vtsRatioName.Name = "vtsRatioName";
            this.vtsRatioName.Size = new System.Drawing.Size(290, 20);
            // 
            // runPanel
            // 
            this.runPanel.Controls.Add(this.progressBar);
            this.runPanel.Controls.Add(this.statusLabel);
            this.runPanel.Controls.Add(this.ButRun);
            this.runPanel.Controls.Add(this.ButCancel);
            this.runPanel.Controls.Add(this.backToMain);
            this.runPanel.Location = new System.Drawing.Point(20, 380);
            this.runPanel.Name = "runPanel";
            this.runPanel.Size = new System.Drawing.Size(720, 100);
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(710, 20);
            this.statusLabel.Location = new System.Drawing.Point(0, 28);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(710, 20);
            this.ButRun.Location = new System.Drawing.Point(0, 60);
            this.ButRun.Name = "ButRun";
            this.ButRun.Size = new System.Drawing.Size(100, 28);
            this.ButRun.Text = "Run";
            this.ButRun.Click += new System.EventHandler(this.ButRun_Click);
            this.ButCancel.Enabled = false;
            this.ButCancel.Location = new System.Drawing.Point(110, 60);
            this.ButCancel.Name = "ButCancel";
            this.ButCancel.Size = new System.Drawing.Size(100, 28);
            this.ButCancel.Text = "Cancel";
            this.ButCancel.Click += new System.EventHandler(this.ButCancel_Click);
            this.backToMain.Location = new System.Drawing.Point(610, 60);
            this.backToMain.Name = "backToMain";
            this.backToMain.Size = new System.Drawing.Size(100, 28);
            this.backToMain.Text = "Back";
            this.backToMain.Click += delegate { ((MainForm)ParentForm).ShowMainView(); };
            // 
            // progressTimer
            // 
            this.progressTimer.Interval = 250;
            this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
            // 
            // ViewSD
            // 
            this.Controls.Add(this.headingLabel);
            this.Controls.Add(this.folderGroupBox);
            this.Controls.Add(this.vtsGroupBox);
            this.Controls.Add(this.runPanel);
            this.Name = "ViewSD";
            this.Size = new System.Drawing.Size(790, 560);
            this.folderGroupBox.ResumeLayout(false);
            this.folderGroupBox.PerformLayout();
            this.vtsGroupBox.ResumeLayout(false);
            this.vtsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ratioTrackBar)).EndInit();
            this.runPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
