using System.Windows.Forms;
using HS.Gui.Controls;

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
    }
}
