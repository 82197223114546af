using System.Windows.Forms;

namespace TORBENIX_Compress.Components
{
    /// <summary>
    /// Start view that offers a choice between the HD and SD workflows.
    /// </summary>
    public class Main : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// processHD and processSD are pictures used as buttons to open the HD and SD views.
        /// </summary>
        private System.Windows.Forms.PictureBox processHD;
        private System.Windows.Forms.PictureBox processSD;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
