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
        private EventHandler<CancelEventArgs> validatingHandler1;
        private EventHandler<CancelEventArgs> validatingHandler2;
    }
}
