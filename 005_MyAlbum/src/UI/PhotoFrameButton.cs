/*
 * A white button that draws a photo frame's thumbnail inset by three pixels on every side, with a
 * tooltip showing the frame file's name without its extension. Disposing the button also disposes
 * the frame's thumbnail image, so that image cannot be drawn again afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using MyAlbum.Document;

namespace MyAlbum.UI {
    /// <summary>
    /// Summary description for PhotoFrameButton.
    /// </summary>
    public class PhotoFrameButton : Button, IDisposable {
        const int INSETS = 3;
        private PhotoFrame _photoFrame;
        /// <summary>
        /// A single static ToolTip serves every button instance and is never disposed with them.
        /// </summary>
        static ToolTip s_toolTip = new ToolTip();
        public PhotoFrameButton(PhotoFrame photoFrame) {
            _photoFrame = photoFrame;
            this.BackColor = Color.White;
            s_toolTip.SetToolTip(this, Path.GetFileNameWithoutExtension(photoFrame.frameFileName));
        }

        public PhotoFrame PhotoFrame {
            get {
                return _photoFrame;
            }
            set {
                _photoFrame = value;
            }
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (disposing)
                _photoFrame.thumbnailImage.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // The image is scaled into the client area less INSETS on each side; for example, a
            // 100x60 client area draws the image at (3,3) with size 94x54.
            Rectangle rect = this.ClientRectangle;
            rect.X += INSETS;
            rect.Y += INSETS;
            rect.Width -= INSETS * 2;
            rect.Height -= INSETS * 2;
            e.Graphics.DrawImage(PhotoFrame.thumbnailImage, rect);
        }
    }
}
