using System.Drawing;
using System.Windows.Forms;

namespace MyAlbum.Controls.General
{
    public static class GDIUtil
    {
        /// <summary>
        /// Where the image sits inside area with its aspect ratio kept, centred. Without stretch an
        /// image smaller than the area keeps its size; with stretch it is scaled up too.
        /// </summary>
        public static Rectangle ScaleToFit(Image img, Rectangle area, bool stretch)
        {
            Rectangle r;
            if (!stretch && img.Width < area.Width && img.Height < area.Height)
            {
                r = new Rectangle(area.Location, img.Size);
                r.X += (area.Width - r.Width) / 2;
                r.Y += (area.Height - r.Height) / 2;
            }
            else
            {
                r = area;
                if (img.Width * r.Height > img.Height * r.Width)
                {
                    r.Height = r.Width * img.Height / img.Width;
                    r.Y += (area.Height - r.Height) / 2;
                }
                else
                {
                    r.Width = r.Height * img.Width / img.Height;
                    r.X += (area.Width - r.Width) / 2;
                }
            }
            return r;
        }

        /// <summary>
        /// Paint handler of the form's panels: a thin border round the control.
        /// </summary>
        public static void OnControlPanelPaint(object sender, PaintEventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                ControlPaint.DrawBorder(e.Graphics, control.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }
    }
}
