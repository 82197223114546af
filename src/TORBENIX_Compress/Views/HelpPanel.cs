/*
 * User control showing a web page under a picture strip. Open puts one in a new 640 × 480 window,
 * shows it without blocking, titles it with the title and address, and returns it.
 */
using System.Windows.Forms;

namespace Views
{
    public class HelpPanel : UserControl
    {
        private string title;
        private string address;
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox;
        private WebBrowser webBrowser;

        public HelpPanel(string title, string address)
        {
            this.title = title;
            this.address = address;
            // The title is stored before this call because InitializeComponent copies it into
            // Text.
            InitializeComponent();
            webBrowser.Navigate(address);
        }

        /// <summary>
        /// Shows a help page in a window of its own, titled with its title and address.
        /// </summary>
        public static Form Open(string title, string address)
        {
            Form form = new Form();
            form.Text = title + " - " + address;
            form.ClientSize = new System.Drawing.Size(640, 480);
            form.Controls.Add(new HelpPanel(title, address));
            form.Show();
            return form;
        }

        private void InitializeComponent()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(640, 40);
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Name = "webBrowser";
            // 
            // HelpPanel
            // 
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.pictureBox);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "HelpPanel";
            this.Text = title;
            this.ResumeLayout(false);
        }
    }
}
