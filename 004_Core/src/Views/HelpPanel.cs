using System.Windows.Forms;

namespace Views
{
    public class HelpPanel : UserControl
    {
        private string title;
        /// <summary>
        /// Address that webBrowser loads, titled by title.
        /// </summary>
        private string address;
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox;
        private WebBrowser webBrowser;
    }
}
