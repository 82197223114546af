using System.Windows.Forms;
using HS.Gui.Controls;
using TORBENIX.Basics;

namespace Activation
{
    public class ActivationForm : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Dialog for activating a license; textBox holds the text the user enters.
        /// </summary>
        private FormHeading formHeading;
        private Label label1;
        private LinkLabel linkLabel;
        private Button button1;
        private Button button2;
        private Panel panel1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox textBox;
        private Label label6;
        private Label label7;
        private Panel panel2;
        private Button button3;

        /// <summary>
        /// Shows the activation request, to be sent by other means, and takes the activation code
        /// that answers it.
        /// </summary>
        public ActivationForm(string request)
        {
            InitializeComponent();
            label3.Text = request;
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            if (Licensing.Activate(textBox.Text))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            label7.Text = "The activation code was not accepted.";
        }

        private void InitializeComponent()
        {
            this.formHeading = new HS.Gui.Controls.FormHeading();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // formHeading
            // 
            this.formHeading.Name = "formHeading";
            this.formHeading.Text = "Activation";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.linkLabel);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.textBox);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(440, 20);
            this.label1.Text = "Activate by code when this computer cannot reach the activation server.";
            this.label2.Location = new System.Drawing.Point(12, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(440, 20);
            this.label2.Text = "Your activation request:";
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.UseMnemonic = false;
            this.label3.Location = new System.Drawing.Point(12, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(440, 36);
            this.label4.Location = new System.Drawing.Point(12, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(440, 20);
            this.label4.Text = "Send it to support to receive your activation code:";
            this.linkLabel.Location = new System.Drawing.Point(12, 116);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(440, 20);
            this.linkLabel.Text = Preferences.Settings.Services.SupportUrl;
            this.label5.Location = new System.Drawing.Point(12, 144);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(440, 20);
            this.label5.Text = "Activation code:";
            this.textBox.Location = new System.Drawing.Point(12, 166);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(440, 20);
            this.label6.Location = new System.Drawing.Point(12, 190);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(440, 20);
            this.label6.Text = "Enter the code exactly as you received it.";
            this.label7.ForeColor = System.Drawing.Color.DarkRed;
            this.label7.Location = new System.Drawing.Point(12, 212);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(440, 20);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(464, 44);
            this.button3.Location = new System.Drawing.Point(12, 9);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(90, 26);
            this.button3.Visible = false;
            this.button1.Location = new System.Drawing.Point(266, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 26);
            this.button1.Text = "Activate";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(362, 9);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 26);
            this.button2.Text = "Cancel";
            // 
            // ActivationForm
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(464, 340);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.formHeading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ActivationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activation";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
