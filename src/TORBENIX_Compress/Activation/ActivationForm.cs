/*
 * Dialog for activation by code: it shows the request it is given, a support address taken from
 * the settings, and a box for the code sent back. Activate hands the box's text to
 * Licensing.Activate and closes the dialog with OK when that returns true, or else shows a message
 * and stays open; Cancel, also bound to Escape, closes it with DialogResult.Cancel.
 */
using System.Windows.Forms;
using HS.Gui.Controls;
using TORBENIX.Basics;

namespace Activation
{
    public class ActivationForm : Form
    {
        private System.ComponentModel.IContainer components;
        private FormHeading formHeading;
        private Label introLabel;
        private LinkLabel linkLabel;
        private Button activateButton;
        private Button cancelButton;
        private Panel contentPanel;
        private Label requestCaptionLabel;
        private Label requestLabel;
        private Label sendToLabel;
        private Label codeCaptionLabel;
        private TextBox textBox;
        private Label hintLabel;
        private Label messageLabel;
        private Panel buttonPanel;
        private Button button3;

        /// <summary>
        /// Shows the activation request, to be sent by other means, and takes the activation code
        /// that answers it.
        /// </summary>
        public ActivationForm(string request)
        {
            InitializeComponent();
            // requestLabel has UseMnemonic off, so the ampersands between the request's fields
            // show as typed and are not read as access-key markers.
            requestLabel.Text = request;
        }

        private void activateButton_Click(object sender, System.EventArgs e)
        {
            if (Licensing.Activate(textBox.Text))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            messageLabel.Text = "The activation code was not accepted.";
        }

        private void InitializeComponent()
        {
            this.formHeading = new HS.Gui.Controls.FormHeading();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.introLabel = new System.Windows.Forms.Label();
            this.requestCaptionLabel = new System.Windows.Forms.Label();
            this.requestLabel = new System.Windows.Forms.Label();
            this.sendToLabel = new System.Windows.Forms.Label();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.codeCaptionLabel = new System.Windows.Forms.Label();
            this.textBox = new System.Windows.Forms.TextBox();
            this.hintLabel = new System.Windows.Forms.Label();
            this.messageLabel = new System.Windows.Forms.Label();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.activateButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.contentPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // formHeading
            // 
            this.formHeading.Name = "formHeading";
            this.formHeading.Text = "Activation";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.introLabel);
            this.contentPanel.Controls.Add(this.requestCaptionLabel);
            this.contentPanel.Controls.Add(this.requestLabel);
            this.contentPanel.Controls.Add(this.sendToLabel);
            this.contentPanel.Controls.Add(this.linkLabel);
            this.contentPanel.Controls.Add(this.codeCaptionLabel);
            this.contentPanel.Controls.Add(this.textBox);
            this.contentPanel.Controls.Add(this.hintLabel);
            this.contentPanel.Controls.Add(this.messageLabel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Name = "contentPanel";
            this.introLabel.Location = new System.Drawing.Point(12, 8);
            this.introLabel.Name = "introLabel";
            this.introLabel.Size = new System.Drawing.Size(440, 20);
            this.introLabel.Text = "Activate by code when this computer cannot reach the activation server.";
            this.requestCaptionLabel.Location = new System.Drawing.Point(12, 32);
            this.requestCaptionLabel.Name = "requestCaptionLabel";
            this.requestCaptionLabel.Size = new System.Drawing.Size(440, 20);
            this.requestCaptionLabel.Text = "Your activation request:";
            this.requestLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.requestLabel.UseMnemonic = false;
            this.requestLabel.Location = new System.Drawing.Point(12, 54);
            this.requestLabel.Name = "requestLabel";
            this.requestLabel.Size = new System.Drawing.Size(440, 36);
            this.sendToLabel.Location = new System.Drawing.Point(12, 96);
            this.sendToLabel.Name = "sendToLabel";
            this.sendToLabel.Size = new System.Drawing.Size(440, 20);
            this.sendToLabel.Text = "Send it to support to receive your activation code:";
            this.linkLabel.Location = new System.Drawing.Point(12, 116);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(440, 20);
            this.linkLabel.Text = Preferences.Settings.Services.SupportUrl;
            this.codeCaptionLabel.Location = new System.Drawing.Point(12, 144);
            this.codeCaptionLabel.Name = "codeCaptionLabel";
            this.codeCaptionLabel.Size = new System.Drawing.Size(440, 20);
            this.codeCaptionLabel.Text = "Activation code:";
            this.textBox.Location = new System.Drawing.Point(12, 166);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(440, 20);
            this.hintLabel.Location = new System.Drawing.Point(12, 190);
            this.hintLabel.Name = "hintLabel";
            this.hintLabel.Size = new System.Drawing.Size(440, 20);
            this.hintLabel.Text = "Enter the code exactly as you received it.";
            this.messageLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.messageLabel.Location = new System.Drawing.Point(12, 212);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(440, 20);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.activateButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.button3);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(464, 44);
            this.button3.Location = new System.Drawing.Point(12, 9);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(90, 26);
            this.button3.Visible = false;
            this.activateButton.Location = new System.Drawing.Point(266, 9);
            this.activateButton.Name = "activateButton";
            this.activateButton.Size = new System.Drawing.Size(90, 26);
            this.activateButton.Text = "Activate";
            this.activateButton.Click += new System.EventHandler(this.activateButton_Click);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(362, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 26);
            this.cancelButton.Text = "Cancel";
            // 
            // ActivationForm
            // 
            this.AcceptButton = this.activateButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(464, 340);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.formHeading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ActivationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activation";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
