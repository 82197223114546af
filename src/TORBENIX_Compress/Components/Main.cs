/*
 * Start view with two clickable pictures. The left one switches the main window to the HD
 * conversion view and the right one to the SD compression view, through MainForm.ShowView and its
 * static panels.
 */
using System.Windows.Forms;
using Core;

namespace TORBENIX_Compress.Components
{
    public class Main : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox processHD;
        private System.Windows.Forms.PictureBox processSD;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label headingLabel;
        private System.Windows.Forms.Label hdLabel;
        private System.Windows.Forms.Label sdLabel;

        public Main()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.headingLabel = new System.Windows.Forms.Label();
            this.processHD = new System.Windows.Forms.PictureBox();
            this.processSD = new System.Windows.Forms.PictureBox();
            this.hdLabel = new System.Windows.Forms.Label();
            this.sdLabel = new System.Windows.Forms.Label();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headingLabel
            // 
            this.headingLabel.Font = new System.Drawing.Font(this.Font.FontFamily, 14F, System.Drawing.FontStyle.Bold);
            this.headingLabel.Location = new System.Drawing.Point(20, 20);
            this.headingLabel.Name = "headingLabel";
            this.headingLabel.Size = new System.Drawing.Size(700, 30);
            this.headingLabel.Text = "What would you like to compress?";
            // 
            // processHD
            // 
            this.processHD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.processHD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.processHD.Location = new System.Drawing.Point(60, 80);
            this.processHD.Name = "processHD";
            this.processHD.Size = new System.Drawing.Size(300, 200);
            this.processHD.Click += delegate { MainForm.ShowView(MainForm.HdPanel); };
            // 
            // processSD
            // 
            this.processSD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.processSD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.processSD.Location = new System.Drawing.Point(400, 80);
            this.processSD.Name = "processSD";
            this.processSD.Size = new System.Drawing.Size(300, 200);
            this.processSD.Click += delegate { MainForm.ShowView(MainForm.SdPanel); };
            // 
            // hdLabel
            // 
            this.hdLabel.Location = new System.Drawing.Point(60, 290);
            this.hdLabel.Name = "hdLabel";
            this.hdLabel.Size = new System.Drawing.Size(300, 40);
            this.hdLabel.Text = "HD recording (MPEG transport stream): opens the HD conversion";
            // 
            // sdLabel
            // 
            this.sdLabel.Location = new System.Drawing.Point(400, 290);
            this.sdLabel.Name = "sdLabel";
            this.sdLabel.Size = new System.Drawing.Size(300, 40);
            this.sdLabel.Text = "DVD (VIDEO_TS folder): opens the SD compression";
            // 
            // panel
            // 
            this.panel.Controls.Add(this.headingLabel);
            this.panel.Controls.Add(this.processHD);
            this.panel.Controls.Add(this.processSD);
            this.panel.Controls.Add(this.hdLabel);
            this.panel.Controls.Add(this.sdLabel);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Name = "panel";
            // 
            // Main
            // 
            this.Controls.Add(this.panel);
            this.Name = "Main";
            this.Size = new System.Drawing.Size(790, 560);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
