/*
 * Splash dialog shown at start, with the licence state read from Licensing: licensed, trial days
 * left, or trial over. While the program may run, a 2-second timer closes it with OK; otherwise it
 * stays until the state changes or the user exits. Either link stops the timer, opens
 * ProductKeyForm or OnlineActivationForm, and then ShowState re-reads the state.
 */
using System.Windows.Forms;
using Activation;
using TORBENIX.Basics;

namespace Core
{
    public class StartupForm : Form
    {
        private System.ComponentModel.IContainer components;
        private ProgressBar progressBar;
        private Label statusLabel;
        private Button cancelButton;
        private Label titleLabel;
        private Timer timer;
        private Panel panel;
        private PictureBox pictureBox;
        private LinkLabel productKeyLinkLabel;
        private LinkLabel onlineActivationLinkLabel;

        /// <summary>
        /// Shows the trial's state while the program starts. The timer goes on (DialogResult OK)
        /// only while the program may run; cancelButton ends the program.
        /// </summary>
        public StartupForm()
        {
            InitializeComponent();
            ShowState();
        }

        private void ShowState()
        {
            if (Licensing.Type == Licensing.LicenseType.Full)
                statusLabel.Text = "Licensed";
            else if (Licensing.MayRun)
                statusLabel.Text = string.Format("Trial: {0} of {1} days left", Licensing.DaysLeft, Licensing.TrialLength);
            else
                statusLabel.Text = "The trial has ended. Enter a product key to go on.";
            progressBar.Maximum = Licensing.TrialLength;
            // With 12 of 30 days left the bar stands at 12; once the program may not run, the bar
            // is empty.
            progressBar.Value = Licensing.MayRun ? Licensing.DaysLeft : 0;
            timer.Enabled = Licensing.MayRun;
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            timer.Stop();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.productKeyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.onlineActivationLinkLabel = new System.Windows.Forms.LinkLabel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.Controls.Add(this.pictureBox);
            this.panel.Controls.Add(this.titleLabel);
            this.panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(420, 80);
            this.pictureBox.Location = new System.Drawing.Point(10, 10);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(60, 60);
            this.titleLabel.Font = new System.Drawing.Font(this.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
            this.titleLabel.Location = new System.Drawing.Point(80, 28);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(330, 24);
            this.titleLabel.Text = ProductInfo.ProductVersionString;
            // 
            // statusLabel, progressBar
            // 
            this.statusLabel.Location = new System.Drawing.Point(12, 92);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(396, 20);
            this.progressBar.Location = new System.Drawing.Point(12, 116);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(396, 16);
            // 
            // productKeyLinkLabel, onlineActivationLinkLabel
            // 
            this.productKeyLinkLabel.Location = new System.Drawing.Point(12, 144);
            this.productKeyLinkLabel.Name = "productKeyLinkLabel";
            this.productKeyLinkLabel.Size = new System.Drawing.Size(190, 20);
            this.productKeyLinkLabel.Text = "Enter a product key";
            this.productKeyLinkLabel.LinkClicked += delegate { timer.Stop(); new ProductKeyForm().ShowDialog(this); ShowState(); };
            this.onlineActivationLinkLabel.Location = new System.Drawing.Point(12, 166);
            this.onlineActivationLinkLabel.Name = "onlineActivationLinkLabel";
            this.onlineActivationLinkLabel.Size = new System.Drawing.Size(190, 20);
            this.onlineActivationLinkLabel.Text = "Activate online";
            this.onlineActivationLinkLabel.LinkClicked += delegate { timer.Stop(); new OnlineActivationForm().ShowDialog(this); ShowState(); };
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(318, 160);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 26);
            this.cancelButton.Text = "Exit";
            // 
            // timer
            // 
            this.timer.Interval = 2000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // StartupForm
            // 
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(420, 200);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.productKeyLinkLabel);
            this.Controls.Add(this.onlineActivationLinkLabel);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "StartupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = ProductInfo.ProductName;
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
