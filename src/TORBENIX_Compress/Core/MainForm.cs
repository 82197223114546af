using System.Windows.Forms;
using Activation;
using TORBENIX.Basics;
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

        public MainForm()
        {
            InitializeComponent();
            HdPanel = hdView;
            SdPanel = sdView;
            CurrentView = mainView;
            Bounds = Preferences.Gui.MainWindowPosition;
        }

        /// <summary>
        /// Hides the view on screen and shows the given one.
        /// </summary>
        public static void ShowView(UserControl view)
        {
            CurrentView.Visible = false;
            CurrentView = view;
            view.Visible = true;
        }

        public void ShowMainView()
        {
            ShowView(mainView);
        }

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.shapeContainer = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lineShape = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.mainView = new TORBENIX_Compress.Components.Main();
            this.hdView = new TORBENIX_Compress.Components.ViewHD();
            this.sdView = new TORBENIX_Compress.Components.ViewSD();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItem1, this.menuItem6 });
            this.menuStrip.Name = "menuStrip";
            // 
            // menuItem1
            // 
            this.menuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItem2, this.separator1, this.menuItem3, this.menuItem4, this.separator2, this.menuItem5 });
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Text = "&File";
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Text = "&Start";
            this.menuItem2.Click += delegate { ShowMainView(); };
            this.menuItem3.Name = "menuItem3";
            this.menuItem3.Text = "&HD conversion";
            this.menuItem3.Click += delegate { ShowView(HdPanel); };
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Text = "S&D compression";
            this.menuItem4.Click += delegate { ShowView(SdPanel); };
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Text = "E&xit";
            this.menuItem5.Click += delegate { Close(); };
            // 
            // menuItem6
            // 
            this.menuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItem7 });
            this.menuItem6.Name = "menuItem6";
            this.menuItem6.Text = "&Help";
            this.menuItem7.Name = "menuItem7";
            this.menuItem7.Text = "&Product key...";
            this.menuItem7.Click += delegate { new ProductKeyForm().ShowDialog(this); };
            // 
            // shapeContainer
            // 
            this.shapeContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.shapeContainer.Name = "shapeContainer";
            this.shapeContainer.Size = new System.Drawing.Size(790, 3);
            this.shapeContainer.Shapes.Add(this.lineShape);
            this.lineShape.Name = "lineShape";
            this.lineShape.X1 = 0;
            this.lineShape.Y1 = 1;
            this.lineShape.X2 = 4000;
            this.lineShape.Y2 = 1;
            // 
            // views
            // 
            this.mainView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainView.Name = "mainView";
            this.hdView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdView.Name = "hdView";
            this.hdView.Visible = false;
            this.sdView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sdView.Name = "sdView";
            this.sdView.Visible = false;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(790, 600);
            this.Controls.Add(this.mainView);
            this.Controls.Add(this.hdView);
            this.Controls.Add(this.sdView);
            this.Controls.Add(this.shapeContainer);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = ProductInfo.ProductName;
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
