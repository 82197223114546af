using System.Drawing;
using System.Windows.Forms;

namespace HS.Gui.Controls
{
    /// <summary>
    /// The heading band across the top of a dialog, showing the form's heading text.
    /// </summary>
    public class FormHeading : Label
    {
        public FormHeading()
        {
            Dock = DockStyle.Top;
            Height = 48;
            BackColor = Color.White;
            Font = new Font(SystemFonts.DefaultFont.FontFamily, 12F, FontStyle.Bold);
            Padding = new Padding(12, 0, 0, 0);
            TextAlign = ContentAlignment.MiddleLeft;
        }
    }
}
