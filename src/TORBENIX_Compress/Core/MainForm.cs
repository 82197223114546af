/*
 * Main window holding three docked views, of which ShowView keeps one visible at a time. The
 * constructor stores the HD and SD views and the current view in static fields. The start view's
 * pictures and the menu can therefore switch views through the static ShowView without a reference
 * to the form; a second MainForm would take these fields over. The Help menu opens ProductKeyForm
 * modally.
 */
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
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem startMenuItem;
        private ToolStripMenuItem hdMenuItem;
        private Main mainView;
        private ViewHD hdView;
        private ViewSD sdView;
        private ShapeContainer shapeContainer;
        private LineShape lineShape;
        private ToolStripMenuItem sdMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripSeparator separator1;
        private ToolStripSeparator separator2;
        private ToolStripMenuItem productKeyMenuItem;
        public static UserControl CurrentView;
        public static UserControl HdPanel;
        public static UserControl SdPanel;

        public MainForm()
        {
            InitializeComponent();
            HdPanel = hdView;
            SdPanel = sdView;
            CurrentView = mainView;
            // StartPosition is Manual, so the window takes the saved bounds instead of choosing a
            // placement of its own.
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
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.hdMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sdMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productKeyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileMenuItem, this.helpMenuItem });
            this.menuStrip.Name = "menuStrip";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.startMenuItem, this.separator1, this.hdMenuItem, this.sdMenuItem, this.separator2, this.exitMenuItem });
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Text = "&File";
            this.startMenuItem.Name = "startMenuItem";
            this.startMenuItem.Text = "&Start";
            this.startMenuItem.Click += delegate { ShowMainView(); };
            this.hdMenuItem.Name = "hdMenuItem";
            this.hdMenuItem.Text = "&HD conversion";
            this.hdMenuItem.Click += delegate { ShowView(HdPanel); };
            this.sdMenuItem.Name = "sdMenuItem";
            this.sdMenuItem.Text = "S&D compression";
            this.sdMenuItem.Click += delegate { ShowView(SdPanel); };
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += delegate { Close(); };
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.productKeyMenuItem });
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Text = "&Help";
            this.productKeyMenuItem.Name = "productKeyMenuItem";
            this.productKeyMenuItem.Text = "&Product key...";
            this.productKeyMenuItem.Click += delegate { new ProductKeyForm().ShowDialog(this); };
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
