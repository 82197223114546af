using System;
using System.ComponentModel;
using System.Windows.Forms;
using HS.Gui.Controls;

namespace Activation
{
    public class ProductKeyForm : Form
    {
        private IContainer components;
        private Button button1;
        private Label label1;
        /// <summary>
        /// The three masked boxes hold the parts of the product key; each mask limits what the user
        /// can type.
        /// </summary>
        private MaskedTextBox maskedTextBox1;
        private Label label2;
        private MaskedTextBox maskedTextBox2;
        private Button button2;
        private Button button3;
        private FormHeading formHeading;
        private Panel panel;
        private Label label3;
        private MaskedTextBox maskedTextBox3;
        private Label label4;
        /// <summary>
        /// Validation handlers kept as fields, so the same instances can be detached later.
        /// </summary>
        private EventHandler<CancelEventArgs> boxValidatingHandler;
        private EventHandler<CancelEventArgs> keyValidatingHandler;

        public ProductKeyForm()
        {
            InitializeComponent();
            // The first handler checks each box as it is left, the second the whole key on OK.
            boxValidatingHandler = ValidateBox;
            keyValidatingHandler = ValidateKey;
            maskedTextBox1.Validating += new CancelEventHandler(boxValidatingHandler);
            maskedTextBox2.Validating += new CancelEventHandler(boxValidatingHandler);
            maskedTextBox3.Validating += new CancelEventHandler(boxValidatingHandler);
            FormClosed += delegate
            {
                maskedTextBox1.Validating -= new CancelEventHandler(boxValidatingHandler);
                maskedTextBox2.Validating -= new CancelEventHandler(boxValidatingHandler);
                maskedTextBox3.Validating -= new CancelEventHandler(boxValidatingHandler);
            };
        }

        public string Key
        {
            get { return maskedTextBox1.Text + "-" + maskedTextBox2.Text + "-" + maskedTextBox3.Text; }
        }

        private void ValidateBox(object sender, CancelEventArgs e)
        {
            MaskedTextBox box = (MaskedTextBox)sender;
            label4.Text = box.Text.Length > 0 && !box.MaskCompleted ? "Each part of the product key has five letters or digits." : "";
        }

        private void ValidateKey(object sender, CancelEventArgs e)
        {
            string message = Message(Key);
            label4.Text = message;
            e.Cancel = message.Length > 0;
        }

        /// <summary>
        /// What is wrong with a key, or "" when it passes the checks.
        /// </summary>
        public static string Message(string key)
        {
            if (key.Replace("-", "").Trim().Length == 0)
                return "Enter the product key.";
            switch (Licensing.CheckKey(key))
            {
                case Licensing.KeyCheckResult.InvalidLength:
                    return "The product key is too short: it has three parts of five letters or digits.";
                case Licensing.KeyCheckResult.InvalidChar:
                    return "The product key holds characters other than letters and digits.";
                case Licensing.KeyCheckResult.InvalidProduct:
                    return "The product key is not for this product.";
                case Licensing.KeyCheckResult.InvalidGroup:
                    return "The product key is not formed correctly. Check it for typing errors.";
            }
            return "";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            keyValidatingHandler(this, args);
            if (args.Cancel)
                return;
            Hide();
            new OnlineActivationForm().ShowDialog(Owner);
            Close();
        }

        private void InitializeComponent()
        {
            this.formHeading = new HS.Gui.Controls.FormHeading();
            this.label1 = new System.Windows.Forms.Label();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.maskedTextBox2 = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.maskedTextBox3 = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // formHeading
            // 
            this.formHeading.Name = "formHeading";
            this.formHeading.Text = "Product key";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 20);
            this.label1.Text = "Enter the product key you received with your purchase:";
            // 
            // maskedTextBox1, label2, maskedTextBox2, label3, maskedTextBox3
            // 
            this.maskedTextBox1.Location = new System.Drawing.Point(12, 86);
            this.maskedTextBox1.Mask = ">AAAAA";
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.Size = new System.Drawing.Size(70, 20);
            this.label2.Location = new System.Drawing.Point(86, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 20);
            this.label2.Text = "-";
            this.maskedTextBox2.Location = new System.Drawing.Point(100, 86);
            this.maskedTextBox2.Mask = ">AAAAA";
            this.maskedTextBox2.Name = "maskedTextBox2";
            this.maskedTextBox2.Size = new System.Drawing.Size(70, 20);
            this.label3.Location = new System.Drawing.Point(174, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(12, 20);
            this.label3.Text = "-";
            this.maskedTextBox3.Location = new System.Drawing.Point(188, 86);
            this.maskedTextBox3.Mask = ">AAAAA";
            this.maskedTextBox3.Name = "maskedTextBox3";
            this.maskedTextBox3.Size = new System.Drawing.Size(70, 20);
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.DarkRed;
            this.label4.Location = new System.Drawing.Point(12, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(400, 36);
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
            this.button3.Size = new System.Drawing.Size(90, 26);
            this.button3.Visible = false;
            this.button1.Location = new System.Drawing.Point(226, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 26);
            this.button1.Text = "OK";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button2.CausesValidation = false;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(322, 9);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 26);
            this.button2.Text = "Cancel";
            // 
            // ProductKeyForm
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(424, 200);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.maskedTextBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.maskedTextBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.maskedTextBox3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.formHeading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProductKeyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Product key";
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
