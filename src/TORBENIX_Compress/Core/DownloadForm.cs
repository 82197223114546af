/*
 * Dialog form that only declares controls: a progress bar, status and title labels, a cancel
 * button, a timer, a web browser, a drawn line and a link label.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;

namespace Core
{
    public class DownloadForm : Form
    {
        private System.ComponentModel.IContainer components;
        private ProgressBar progressBar;
        private Label statusLabel;
        private Button cancelButton;
        private Label titleLabel;
        private Timer timer;
        private WebBrowser webBrowser;
        private ShapeContainer shapeContainer;
        private LineShape lineShape;
        private LinkLabel linkLabel;
    }
}
