using System;
using System.Drawing;
using System.Windows.Forms;
using MyAlbum.ImageTransitionEffectors;

namespace MyAlbum
{
    /// <summary>
    /// One screen saver window: covers its screen borderless and on top, draws the current photo
    /// fitted and its title, and ends the program on a key, a click or a mouse move.
    /// </summary>
    public class ScreenSaverForm : Form
    {
        private Image currentPhoto;
        private string photoTitle;
        private Point firstMousePosition = Point.Empty;

        public ScreenSaverForm(int screenIndex)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.AllScreens[screenIndex].Bounds;
            TopMost = true;
            ShowInTaskbar = false;
            BackColor = Color.Black;
            ForeColor = Color.White;
            Font = new Font(FontFamily.GenericSansSerif, 16);
            DoubleBuffered = true;
            Cursor.Hide();
        }

        public string PhotoTitle
        {
            set { photoTitle = value; Invalidate(); }
        }

        public Image CurrentPhoto
        {
            set
            {
                // Every screen gets the same Image, so the previous one is freed only here.
                if (currentPhoto != null && currentPhoto != value)
                {
                    currentPhoto.Dispose();
                }
                currentPhoto = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (currentPhoto == null)
            {
                return;
            }
            e.Graphics.DrawImage(currentPhoto, ImageTransitionEffect.ScaleToFit(currentPhoto, ClientRectangle));
            if (!string.IsNullOrEmpty(photoTitle))
            {
                SizeF size = e.Graphics.MeasureString(photoTitle, Font);
                e.Graphics.DrawString(photoTitle, Font, Brushes.White, 20, ClientSize.Height - size.Height - 20);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Application.Exit();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Application.Exit();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The first event only tells where the pointer rests.
            if (firstMousePosition.IsEmpty)
            {
                firstMousePosition = e.Location;
            }
            else if (Math.Abs(e.X - firstMousePosition.X) > 5 || Math.Abs(e.Y - firstMousePosition.Y) > 5)
            {
                Application.Exit();
            }
        }
    }
}
