using System.Windows.Forms;

namespace Core
{
    public class StartupForm : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Progress shown while the application starts up.
        /// </summary>
        private ProgressBar progressBar;
        private Label statusLabel;
        private Button cancelButton;
        private Label titleLabel;
        private Timer timer;
        private Panel panel;
        private PictureBox pictureBox;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
    }
}
