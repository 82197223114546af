using System;
using System.Text;
using System.Windows.Forms;
using HS.Gui.Controls;
using TORBENIX.Basics;

namespace Activation
{
    public class OnlineActivationForm : Form
    {
        /// <summary>
        /// Text of the activation request sent through webBrowser.
        /// </summary>
        private string requestText;
        /// <summary>
        /// The timer drives progressBar while the online request runs.
        /// </summary>
        private Timer timer;
        private System.ComponentModel.IContainer components;
        private FormHeading formHeading;
        private ProgressBar progressBar;
        private Button button1;
        private Label label1;
        private Button button2;
        private WebBrowser webBrowser;
        private Panel panel;
        private Label label2;
        private Button button3;
        private Label label3;

        public OnlineActivationForm()
        {
            InitializeComponent();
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
            label2.Text = "Connecting to the activation server...";
            button3.Enabled = false;
            progressBar.Value = 0;
            webBrowser.Navigate(new Uri(ActivationUrl), "", Encoding.ASCII.GetBytes(requestText), "Content-Type: application/x-www-form-urlencoded\r\n");
            timer.Start();
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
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
            label2.Text = message + " Activate by code instead, or try again.";
            button3.Enabled = true;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.formHeading = new HS.Gui.Controls.FormHeading();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.panel = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // formHeading
            // 
            this.formHeading.Name = "formHeading";
            this.formHeading.Text = "Online activation";
            // 
            // label1, progressBar, label2, label3
            // 
            this.label1.Location = new System.Drawing.Point(12, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 20);
            this.label1.Text = "The product key is sent to the activation server.";
            this.progressBar.Location = new System.Drawing.Point(12, 86);
            this.progressBar.Maximum = 30;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(400, 16);
            this.label2.Location = new System.Drawing.Point(12, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(400, 36);
            this.label3.Location = new System.Drawing.Point(12, 150);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(400, 20);
            this.label3.Text = "This needs a connection to the internet.";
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
            this.panel.Controls.Add(this.button1);
            this.panel.Controls.Add(this.button2);
            this.panel.Controls.Add(this.button3);
            this.panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(424, 44);
            this.button3.Location = new System.Drawing.Point(12, 9);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(130, 26);
            this.button3.Text = "Activate by code...";
            this.button3.Click += delegate { new ActivationForm(requestText).ShowDialog(this); };
            this.button1.Location = new System.Drawing.Point(226, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 26);
            this.button1.Text = "Try again";
            this.button1.Click += delegate { Send(); };
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(322, 9);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 26);
            this.button2.Text = "Close";
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // OnlineActivationForm
            // 
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(424, 230);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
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
