/*
 * Dialog for entering a product key in three masked boxes of five letters or digits, shown in
 * upper case by the mask's '>' prefix. Leaving a half-filled box shows a hint. OK checks the whole
 * key through Message and Licensing.CheckKey, and keeps the dialog open with the reason when the
 * key fails. A key that passes replaces this dialog with OnlineActivationForm under the same
 * owner.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HS.Gui.Controls;

namespace Activation
{
    public class ProductKeyForm : Form
    {
        private IContainer components;
        private Button okButton;
        private Label promptLabel;
        private MaskedTextBox maskedTextBox1;
        private Label firstDashLabel;
        private MaskedTextBox maskedTextBox2;
        private Button cancelButton;
        private Button button3;
        private FormHeading formHeading;
        private Panel panel;
        private Label secondDashLabel;
        private MaskedTextBox maskedTextBox3;
        private Label messageLabel;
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
                // Removal matches only because each new wrapper targets the same stored delegate
                // instance; wrapping a fresh conversion of ValidateBox would leave the handlers
                // attached.
                maskedTextBox1.Validating -= new CancelEventHandler(boxValidatingHandler);
                maskedTextBox2.Validating -= new CancelEventHandler(boxValidatingHandler);
                maskedTextBox3.Validating -= new CancelEventHandler(boxValidatingHandler);
            };
        }

        public string Key
        {
            // CheckKey drops the dashes again. The boxes leave out unfilled positions, so a box
            // holding "AB" gives a key shorter than 15 characters, and the key fails on length.
            get { return maskedTextBox1.Text + "-" + maskedTextBox2.Text + "-" + maskedTextBox3.Text; }
        }

        private void ValidateBox(object sender, CancelEventArgs e)
        {
            MaskedTextBox box = (MaskedTextBox)sender;
            // An empty box shows no hint here; an empty key is left to the check on OK.
            messageLabel.Text = box.Text.Length > 0 && !box.MaskCompleted ? "Each part of the product key has five letters or digits." : "";
        }

        private void ValidateKey(object sender, CancelEventArgs e)
        {
            string message = Message(Key);
            messageLabel.Text = message;
            // okButton_Click calls this directly and reads Cancel to decide whether to go on.
            e.Cancel = message.Length > 0;
        }

        /// <summary>
        /// What is wrong with a key, or "" when it passes the checks.
        /// </summary>
        public static string Message(string key)
        {
            // Empty boxes give "--", which is empty once the dashes are removed.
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

        private void okButton_Click(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            keyValidatingHandler(this, args);
            if (args.Cancel)
                return;
            // The key dialog hides while the online dialog runs modally on the same owner, and
            // closes once that dialog returns.
            Hide();
            new OnlineActivationForm().ShowDialog(Owner);
            Close();
        }

        private void InitializeComponent()
        {
            this.formHeading = new HS.Gui.Controls.FormHeading();
            this.promptLabel = new System.Windows.Forms.Label();
            this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
            this.firstDashLabel = new System.Windows.Forms.Label();
            this.maskedTextBox2 = new System.Windows.Forms.MaskedTextBox();
            this.secondDashLabel = new System.Windows.Forms.Label();
            this.maskedTextBox3 = new System.Windows.Forms.MaskedTextBox();
            this.messageLabel = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // formHeading
            // 
            this.formHeading.Name = "formHeading";
            this.formHeading.Text = "Product key";
            // 
            // promptLabel
            // 
            this.promptLabel.Location = new System.Drawing.Point(12, 60);
            this.promptLabel.Name = "promptLabel";
            this.promptLabel.Size = new System.Drawing.Size(400, 20);
            this.promptLabel.Text = "Enter the product key you received with your purchase:";
            // 
            // maskedTextBox1, firstDashLabel, maskedTextBox2, secondDashLabel, maskedTextBox3
            // 
            this.maskedTextBox1.Location = new System.Drawing.Point(12, 86);
            this.maskedTextBox1.Mask = ">AAAAA";
            this.maskedTextBox1.Name = "maskedTextBox1";
            this.maskedTextBox1.Size = new System.Drawing.Size(70, 20);
            this.firstDashLabel.Location = new System.Drawing.Point(86, 88);
            this.firstDashLabel.Name = "firstDashLabel";
            this.firstDashLabel.Size = new System.Drawing.Size(12, 20);
            this.firstDashLabel.Text = "-";
            this.maskedTextBox2.Location = new System.Drawing.Point(100, 86);
            this.maskedTextBox2.Mask = ">AAAAA";
            this.maskedTextBox2.Name = "maskedTextBox2";
            this.maskedTextBox2.Size = new System.Drawing.Size(70, 20);
            this.secondDashLabel.Location = new System.Drawing.Point(174, 88);
            this.secondDashLabel.Name = "secondDashLabel";
            this.secondDashLabel.Size = new System.Drawing.Size(12, 20);
            this.secondDashLabel.Text = "-";
            this.maskedTextBox3.Location = new System.Drawing.Point(188, 86);
            this.maskedTextBox3.Mask = ">AAAAA";
            this.maskedTextBox3.Name = "maskedTextBox3";
            this.maskedTextBox3.Size = new System.Drawing.Size(70, 20);
            // 
            // messageLabel
            // 
            this.messageLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.messageLabel.Location = new System.Drawing.Point(12, 116);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(400, 36);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.okButton);
            this.panel.Controls.Add(this.cancelButton);
            this.panel.Controls.Add(this.button3);
            this.panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(424, 44);
            this.button3.Location = new System.Drawing.Point(12, 9);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(90, 26);
            this.button3.Visible = false;
            this.okButton.Location = new System.Drawing.Point(226, 9);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 26);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(322, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 26);
            this.cancelButton.Text = "Cancel";
            // 
            // ProductKeyForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(424, 200);
            this.Controls.Add(this.promptLabel);
            this.Controls.Add(this.maskedTextBox1);
            this.Controls.Add(this.firstDashLabel);
            this.Controls.Add(this.maskedTextBox2);
            this.Controls.Add(this.secondDashLabel);
            this.Controls.Add(this.maskedTextBox3);
            this.Controls.Add(this.messageLabel);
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
