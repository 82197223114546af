using System.Windows.Forms;

namespace Core
{
    public class ProgressForm : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared progress dialog with its own timer, used to poll work that runs outside the UI
        /// thread.
        /// </summary>
        private ProgressBar progressBar;
        private Label statusLabel;
        private Button cancelButton;
        private Label titleLabel;
        private Timer timer;
        private LinkLabel linkLabel;
    }
}
