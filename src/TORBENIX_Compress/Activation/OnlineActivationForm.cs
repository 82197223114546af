/*
 * Dialog that posts the activation request as soon as it is shown and reads the answer in a
 * one-pixel WebBrowser. While it waits, a 500 ms timer fills the progress bar. If the bar fills
 * before a page completes, or Licensing.Activate does not accept the page's text, GiveUp stops the
 * browser and enables activation by code. An accepted answer closes the dialog with OK.
 */
using System;
using System.Text;
using System.Windows.Forms;
using HS.Gui.Controls;
using TORBENIX.Basics;

namespace Activation
{
    public class OnlineActivationForm : Form
    {
        private string requestText;
        private Timer timer;
        private System.ComponentModel.IContainer components;
        private FormHeading formHeading;
        private ProgressBar progressBar;
        private Button retryButton;
        private Label infoLabel;
        private Button closeButton;
        private WebBrowser webBrowser;
        private Panel panel;
        private Label statusLabel;
        private Button byCodeButton;
        private Label connectionLabel;

        public OnlineActivationForm()
        {
            InitializeComponent();
            // The request is captured once, so it carries the key that Licensing.CheckKey last
            // accepted before this form was built; activation by code reuses the same text.
            requestText = Licensing.ActivationRequest;
        }

        /// <summary>
        /// The activation address, built from the settings' BaseUrl.
        /// </summary>
        public static string ActivationUrl
        {
            get { return Preferences.Settings.Services.BaseUrl + "activation/v05/Activate.php"; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Send();
        }

        /// <summary>
        /// Posts requestText to the activation address and waits for the answer.
        /// </summary>
        private void Send()
        {
            statusLabel.Text = "Connecting to the activation server...";
            byCodeButton.Enabled = false;
            progressBar.Value = 0;
            // Post data makes this a POST with a form-urlencoded header; Encoding.ASCII turns any
            // non-ASCII character, such as one in a machine name, into '?'.
            webBrowser.Navigate(new Uri(ActivationUrl), "", Encoding.ASCII.GetBytes(requestText), "Content-Type: application/x-www-form-urlencoded\r\n");
            timer.Start();
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The timer stops first, so a tick landing now cannot give up on an answer that has
            // already arrived.
            timer.Stop();
            if (Licensing.Activate(webBrowser.DocumentText))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            GiveUp("The activation server's answer was not accepted.");
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The bar starts at zero with Maximum 30, so 30 ticks fill it and the 31st gives up:
            // 31 × 500 ms, about 15.5 seconds.
            if (progressBar.Value < progressBar.Maximum)
            {
                progressBar.Value++;
                return;
            }
            timer.Stop();
            GiveUp("No answer came from the activation server.");
        }

        private void GiveUp(string message)
        {
            webBrowser.Stop();
            statusLabel.Text = message + " Activate by code instead, or try again.";
            byCodeButton.Enabled = true;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.formHeading = new HS.Gui.Controls.FormHeading();
            this.infoLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.connectionLabel = new System.Windows.Forms.Label();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.panel = new System.Windows.Forms.Panel();
            this.retryButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.byCodeButton = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // formHeading
            // 
            this.formHeading.Name = "formHeading";
            this.formHeading.Text = "Online activation";
            // 
            // infoLabel, progressBar, statusLabel, connectionLabel
            // 
            this.infoLabel.Location = new System.Drawing.Point(12, 60);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(400, 20);
            this.infoLabel.Text = "The product key is sent to the activation server.";
            this.progressBar.Location = new System.Drawing.Point(12, 86);
            this.progressBar.Maximum = 30;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(400, 16);
            this.statusLabel.Location = new System.Drawing.Point(12, 110);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(400, 36);
            this.connectionLabel.Location = new System.Drawing.Point(12, 150);
            this.connectionLabel.Name = "connectionLabel";
            this.connectionLabel.Size = new System.Drawing.Size(400, 20);
            this.connectionLabel.Text = "This needs a connection to the internet.";
            // 
            // webBrowser
            // 
            this.webBrowser.Location = new System.Drawing.Point(12, 176);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Size = new System.Drawing.Size(1, 1);
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.retryButton);
            this.panel.Controls.Add(this.closeButton);
            this.panel.Controls.Add(this.byCodeButton);
            this.panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(424, 44);
            this.byCodeButton.Location = new System.Drawing.Point(12, 9);
            this.byCodeButton.Name = "byCodeButton";
            this.byCodeButton.Size = new System.Drawing.Size(130, 26);
            this.byCodeButton.Text = "Activate by code...";
            this.byCodeButton.Click += delegate { new ActivationForm(requestText).ShowDialog(this); };
            this.retryButton.Location = new System.Drawing.Point(226, 9);
            this.retryButton.Name = "retryButton";
            this.retryButton.Size = new System.Drawing.Size(90, 26);
            this.retryButton.Text = "Try again";
            this.retryButton.Click += delegate { Send(); };
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(322, 9);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(90, 26);
            this.closeButton.Text = "Close";
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // OnlineActivationForm
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(424, 230);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.connectionLabel);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.formHeading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OnlineActivationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Online activation";
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
