/*
 * View that converts one HD transport-stream recording into an output folder. The user picks the
 * input file, whose size is shown, and the output folder. Run builds an HdConversion, which
 * rejects unsuitable input, starts it on its own thread and starts a 250 ms timer. Each tick
 * copies the conversion's percent, size ratio and MB/s rate into the bars and label. Once the
 * conversion reports Stopped, the tick re-enables Run and shows the outcome. Cancel asks the
 * running conversion to stop.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Core;
using TORBENIX.Basics;
using TORBENIX.Editor;
using Views;

namespace TORBENIX_Compress.Components
{
    public class ViewHD : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel runPanel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button ButRun;
        private System.Windows.Forms.Button backToMain;
        private System.Windows.Forms.Label outputLabel;
        private System.Windows.Forms.Label inputLabel;
        private System.Windows.Forms.Button ButOutput;
        private System.Windows.Forms.Button ButInput;
        private System.Windows.Forms.TextBox outputFolder;
        private System.Windows.Forms.TextBox inputFile;
        private System.Windows.Forms.Timer progressTimer;
        private System.Windows.Forms.ProgressBar optimizeRatio;
        private System.Windows.Forms.Label fileInfoLabel;
        private System.Windows.Forms.Label exportPerformanceLabel;
        private System.Windows.Forms.Button ButCancel;
        private System.Windows.Forms.Label headingLabel;

        /// <summary>
        /// Built once from the folder holding this assembly; AbsoluteUri gives a file URI that the
        /// help browser can load.
        /// </summary>
        private static string urlHelpHdInvalidInputFile = new Uri(Path.Combine(Path.GetDirectoryName(typeof(ViewHD).Assembly.Location), "Views/Help/HdInvalidInputFile.html")).AbsoluteUri;
        private HdConversion _process;

        public ViewHD()
        {
            InitializeComponent();
        }

        private void ButInput_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Preferences.Settings.InputHdFolder;
            dialog.Filter = "HD recordings (*.ts;*.m2ts;*.mts)|*.ts;*.m2ts;*.mts|All files (*.*)|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK)
                SetInput(dialog.FileName);
        }

        internal void SetInput(string file)
        {
            inputFile.Text = file;
            // The size is bytes over 1024 × 1024, with one decimal: 1,572,864 bytes shows as "1.5
            // MB".
            fileInfoLabel.Text = string.Format("{0:0.0} MB", new FileInfo(file).Length / (1024.0 * 1024.0));
        }

        private void ButOutput_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = Preferences.Settings.OutputHdFolder;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                outputFolder.Text = dialog.SelectedPath;
        }

        internal void ButRun_Click(object sender, EventArgs e)
        {
            try
            {
                _process = new HdConversion(inputFile.Text, outputFolder.Text);
            }
            catch (AnalyzerException)
            {
                HelpPanel.Open("The file is not an HD recording", urlHelpHdInvalidInputFile);
                return;
            }
            _process.Start();
            ButRun.Enabled = false;
            ButCancel.Enabled = true;
            exportPerformanceLabel.Text = "";
            progressTimer.Start();
        }

        internal void ButCancel_Click(object sender, EventArgs e)
        {
            if (_process != null)
                _process.Cancel();
        }

        internal void progressTimer_Tick(object sender, EventArgs e)
        {
            progressBar.Value = _process.Percent;
            // ProgressBar.Value above Maximum (100 by default) throws, and the output can outgrow
            // the input: 3,000 MB written from 2,000 MB is 150, shown as 100.
            optimizeRatio.Value = Math.Min(100, _process.Ratio);
            exportPerformanceLabel.Text = string.Format("{0:0.0} MB/s", _process.Rate);
            if (_process.Stopped)
            {
                progressTimer.Stop();
                ButRun.Enabled = true;
                ButCancel.Enabled = false;
                // Success shows the output file. Otherwise Canceled tells a user's cancel apart
                // from a failure, whose exception HdConversion has written to the log.
                exportPerformanceLabel.Text = _process.Success ? "Done: " + _process.OutputFile : _process.Canceled ? "Canceled" : "Failed: see the log";
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.headingLabel = new System.Windows.Forms.Label();
            this.inputLabel = new System.Windows.Forms.Label();
            this.inputFile = new System.Windows.Forms.TextBox();
            this.ButInput = new System.Windows.Forms.Button();
            this.fileInfoLabel = new System.Windows.Forms.Label();
            this.outputLabel = new System.Windows.Forms.Label();
            this.outputFolder = new System.Windows.Forms.TextBox();
            this.ButOutput = new System.Windows.Forms.Button();
            this.runPanel = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.optimizeRatio = new System.Windows.Forms.ProgressBar();
            this.exportPerformanceLabel = new System.Windows.Forms.Label();
            this.ButRun = new System.Windows.Forms.Button();
            this.ButCancel = new System.Windows.Forms.Button();
            this.backToMain = new System.Windows.Forms.Button();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.runPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headingLabel
            // 
            this.headingLabel.Font = new System.Drawing.Font(this.Font.FontFamily, 14F, System.Drawing.FontStyle.Bold);
            this.headingLabel.Location = new System.Drawing.Point(20, 20);
            this.headingLabel.Name = "headingLabel";
            this.headingLabel.Size = new System.Drawing.Size(700, 30);
            this.headingLabel.Text = "HD conversion";
            // 
            // inputLabel, inputFile, ButInput, fileInfoLabel
            // 
            this.inputLabel.Location = new System.Drawing.Point(20, 70);
            this.inputLabel.Name = "inputLabel";
            this.inputLabel.Size = new System.Drawing.Size(120, 20);
            this.inputLabel.Text = "HD recording:";
            this.inputFile.Location = new System.Drawing.Point(140, 68);
            this.inputFile.Name = "inputFile";
            this.inputFile.Size = new System.Drawing.Size(500, 20);
            this.ButInput.Location = new System.Drawing.Point(650, 66);
            this.ButInput.Name = "ButInput";
            this.ButInput.Size = new System.Drawing.Size(80, 24);
            this.ButInput.Text = "Browse...";
            this.ButInput.Click += new System.EventHandler(this.ButInput_Click);
            this.fileInfoLabel.Location = new System.Drawing.Point(140, 92);
            this.fileInfoLabel.Name = "fileInfoLabel";
            this.fileInfoLabel.Size = new System.Drawing.Size(500, 20);
            // 
            // outputLabel, outputFolder, ButOutput
            // 
            this.outputLabel.Location = new System.Drawing.Point(20, 122);
            this.outputLabel.Name = "outputLabel";
            this.outputLabel.Size = new System.Drawing.Size(120, 20);
            this.outputLabel.Text = "Output folder:";
            this.outputFolder.Location = new System.Drawing.Point(140, 120);
            this.outputFolder.Name = "outputFolder";
            this.outputFolder.Size = new System.Drawing.Size(500, 20);
            this.ButOutput.Location = new System.Drawing.Point(650, 118);
            this.ButOutput.Name = "ButOutput";
            this.ButOutput.Size = new System.Drawing.Size(80, 24);
            this.ButOutput.Text = "Browse...";
            this.ButOutput.Click += new System.EventHandler(this.ButOutput_Click);
            // 
            // runPanel
            // 
            this.runPanel.Controls.Add(this.progressBar);
            this.runPanel.Controls.Add(this.optimizeRatio);
            this.runPanel.Controls.Add(this.exportPerformanceLabel);
            this.runPanel.Controls.Add(this.ButRun);
            this.runPanel.Controls.Add(this.ButCancel);
            this.runPanel.Controls.Add(this.backToMain);
            this.runPanel.Location = new System.Drawing.Point(20, 170);
            this.runPanel.Name = "runPanel";
            this.runPanel.Size = new System.Drawing.Size(720, 160);
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(710, 20);
            this.optimizeRatio.Location = new System.Drawing.Point(0, 30);
            this.optimizeRatio.Name = "optimizeRatio";
            this.optimizeRatio.Size = new System.Drawing.Size(710, 12);
            this.exportPerformanceLabel.Location = new System.Drawing.Point(0, 50);
            this.exportPerformanceLabel.Name = "exportPerformanceLabel";
            this.exportPerformanceLabel.Size = new System.Drawing.Size(710, 20);
            this.ButRun.Location = new System.Drawing.Point(0, 90);
            this.ButRun.Name = "ButRun";
            this.ButRun.Size = new System.Drawing.Size(100, 28);
            this.ButRun.Text = "Run";
            this.ButRun.Click += new System.EventHandler(this.ButRun_Click);
            this.ButCancel.Enabled = false;
            this.ButCancel.Location = new System.Drawing.Point(110, 90);
            this.ButCancel.Name = "ButCancel";
            this.ButCancel.Size = new System.Drawing.Size(100, 28);
            this.ButCancel.Text = "Cancel";
            this.ButCancel.Click += new System.EventHandler(this.ButCancel_Click);
            this.backToMain.Location = new System.Drawing.Point(610, 90);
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
            // ViewHD
            // 
            this.Controls.Add(this.headingLabel);
            this.Controls.Add(this.inputLabel);
            this.Controls.Add(this.inputFile);
            this.Controls.Add(this.ButInput);
            this.Controls.Add(this.fileInfoLabel);
            this.Controls.Add(this.outputLabel);
            this.Controls.Add(this.outputFolder);
            this.Controls.Add(this.ButOutput);
            this.Controls.Add(this.runPanel);
            this.Name = "ViewHD";
            this.Size = new System.Drawing.Size(790, 560);
            this.runPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
