using System.Windows.Forms;
using HS.Gui.Controls;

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
    }
}
