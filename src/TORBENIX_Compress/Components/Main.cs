using System.Windows.Forms;
using Core;

namespace TORBENIX_Compress.Components
{
    /// <summary>
    /// Start view that offers a choice between the HD and SD workflows.
    /// </summary>
    public class Main : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// processHD and processSD are pictures used as buttons to open the HD and SD views.
        /// </summary>
        private System.Windows.Forms.PictureBox processHD;
        private System.Windows.Forms.PictureBox processSD;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

        public Main()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.processHD = new System.Windows.Forms.PictureBox();
            this.processSD = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font(this.Font.FontFamily, 14F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(700, 30);
            this.label1.Text = "What would you like to compress?";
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
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(60, 290);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 40);
            this.label2.Text = "HD recording (MPEG transport stream): opens the HD conversion";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(400, 290);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(300, 40);
            this.label3.Text = "DVD (VIDEO_TS folder): opens the SD compression";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.processHD);
            this.panel1.Controls.Add(this.processSD);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // Main
            // 
            this.Controls.Add(this.panel1);
            this.Name = "Main";
            this.Size = new System.Drawing.Size(790, 560);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
