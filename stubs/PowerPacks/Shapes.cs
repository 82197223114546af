// Stand-in for Microsoft.VisualBasic.PowerPacks, which NuGet does not serve: the ShapeContainer
// control and the LineShape it draws, with only the members this program uses.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>
    /// Hosts shapes and draws them on its own surface.
    /// </summary>
    public class ShapeContainer : Control
    {
        public readonly List<LineShape> Shapes = new List<LineShape>();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (LineShape line in Shapes)
            {
                using (Pen pen = new Pen(line.BorderColor))
                {
                    e.Graphics.DrawLine(pen, line.X1, line.Y1, line.X2, line.Y2);
                }
            }
        }
    }

    /// <summary>
    /// A straight line from (X1, Y1) to (X2, Y2) in its container.
    /// </summary>
    public class LineShape
    {
        public string Name;
        public int X1;
        public int Y1;
        public int X2;
        public int Y2;
        public Color BorderColor = SystemColors.ControlDark;
    }
}
