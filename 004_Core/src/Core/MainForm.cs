using System.Windows.Forms;
using TORBENIX_Compress.Components;
using Microsoft.VisualBasic.PowerPacks;

namespace Core
{
    public class MainForm : Form
    {
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem menuItem1;
        private ToolStripMenuItem menuItem2;
        private ToolStripMenuItem menuItem3;
        private Main mainView;
        private ViewHD hdView;
        private ViewSD sdView;
        /// <summary>
        /// LineShape needs a ShapeContainer as its host to be drawn.
        /// </summary>
        private ShapeContainer shapeContainer;
        private LineShape lineShape;
        private ToolStripMenuItem menuItem4;
        private ToolStripMenuItem menuItem5;
        private ToolStripMenuItem menuItem6;
        private ToolStripSeparator separator1;
        private ToolStripSeparator separator2;
        private ToolStripMenuItem menuItem7;
        /// <summary>
        /// The view now on screen. It is static, so there is one per process, not one per form.
        /// </summary>
        public static UserControl CurrentView;
        /// <summary>
        /// HdPanel and SdPanel are static handles to the two workflow views, so other code can
        /// switch to them without a form reference.
        /// </summary>
        public static UserControl HdPanel;
        public static UserControl SdPanel;
    }
}
