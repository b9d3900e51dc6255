/*
 * Shows one picture inside a scrolling control by resizing an inner picture box that stretches its
 * image to its own bounds. Setting Image fits the picture at no more than 100% and by default
 * disposes the previous image. Setting PictureFilePath loads that file, unless an Image was set
 * just before, and collects a short EXIF list. The mouse wheel zooms between 5% and 800%. A paint
 * handler on the inner box overlays the file name, the size, the zoom and the EXIF lines.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MyAlbum.Controls
{
    /// <summary>
    /// Shows a picture fitted into the control and lets the mouse wheel zoom it, with scroll bars
    /// once it is larger than the control. Over it, the picture's information can be shown.
    /// </summary>
    public class ScalablePictureBox : UserControl
    {
        private const int MIN_PERCENT = 5;
        private const int MAX_PERCENT = 800;

        /// <summary>
        /// Its size is the zoomed image size; scroll bars appear when that exceeds the client area.
        /// </summary>
        private PictureBox pictureBox = new UnbufferedPictureBox();
        private Image image;
        private int scalePercent = 100;
        /// <summary>
        /// By default the control owns the images given to it.
        /// </summary>
        private bool needDisposeImage = true;
        private bool showExifInfo = true;
        private string pictureFilePath;
        /// <summary>
        /// The Image setter sets this for a non-null image, and the next PictureFilePath set reads
        /// it and clears it, so setting Image and then PictureFilePath keeps the given image.
        /// </summary>
        private bool imageGiven;
        private System.Collections.Generic.List<string> exifLines = new System.Collections.Generic.List<string>();

        public ScalablePictureBox()
        {
            AutoScroll = true;
            pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox.Location = Point.Empty;
            pictureBox.MouseWheel += OnPictureBoxMouseWheel;
            // Focus is taken on entry so that wheel events reach the inner box.
            pictureBox.MouseEnter += delegate { pictureBox.Focus(); };
            pictureBox.Paint += OnPictureBoxPaint;
            Controls.Add(pictureBox);
        }

        public PictureBox PictureBox
        {
            get { return pictureBox; }
        }

        /// <summary>
        /// Whether the previous picture is disposed when another one is set.
        /// </summary>
        public bool NeedDisposeImage
        {
            get { return needDisposeImage; }
            set { needDisposeImage = value; }
        }

        public bool ShowExifInfo
        {
            get { return showExifInfo; }
            set { showExifInfo = value; pictureBox.Invalidate(); }
        }

        public string PictureFilePath
        {
            get { return pictureFilePath; }
            set
            {
                pictureFilePath = value;
                // A caller that has just set Image keeps it (a locked album's file is encrypted);
                // otherwise the box loads the file it is given.
                if (value != null && !imageGiven)
                {
                    try
                    {
                        // The bytes are read into memory so the file is not held open by the
                        // image.
                        Image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(value)));
                    }
                    catch (Exception)
                    {
                        // Any failure to load shows no picture, and the previous image is still
                        // disposed through the setter.
                        Image = null;
                    }
                }
                imageGiven = false;
                exifLines = new System.Collections.Generic.List<string>();
                // ExifReader gives no rows for a null, missing or unreadable file, so the list
                // stays empty then.
                foreach (MetaDataExtractor.SimpleExifItem item in new MetaDataExtractor.ExifReader(value).GetSimpleExifItems())
                {
                    exifLines.Add(item.Text + ": " + item.SubItems[1].Text);
                }
                pictureBox.Invalidate();
            }
        }

        public int ScalePercent
        {
            get { return scalePercent; }
        }

        public Image Image
        {
            get { return image; }
            set
            {
                Image old = image;
                image = value;
                imageGiven = value != null;
                pictureBox.Image = value;
                // The old != value check keeps an image that is set again from being disposed.
                if (needDisposeImage && old != null && old != value)
                {
                    old.Dispose();
                }
                FitToControl();
            }
        }

        /// <summary>
        /// Mono's double buffer loses the picture box's paint once its bounds have changed, so the
        /// picture is painted straight onto its window.
        /// </summary>
        private class UnbufferedPictureBox : PictureBox
        {
            public UnbufferedPictureBox()
            {
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer, false);
            }
        }

        private void FitToControl()
        {
            int percent = 100;
            if (image != null && ClientSize.Width > 0 && ClientSize.Height > 0)
            {
                // A 2000×1000 image in a 500×400 client gives min(25, 40) = 25%; a 200×100 image
                // gives 100%, because the fit never enlarges.
                percent = Math.Min(100, Math.Min(ClientSize.Width * 100 / image.Width, ClientSize.Height * 100 / image.Height));
            }
            SetScale(percent);
        }

        private void SetScale(int percent)
        {
            scalePercent = Math.Max(MIN_PERCENT, Math.Min(MAX_PERCENT, percent));
            // With no image, the inner box fills the client area.
            Size size = image == null ? ClientSize : new Size(image.Width * scalePercent / 100, image.Height * scalePercent / 100);
            // The scroll position is reset first so that the new bounds are measured from the
            // unscrolled origin. For example, a 250×125 picture in a 500×400 client lands at (125,
            // 137), while a larger picture sits at 0 and scrolls.
            AutoScrollPosition = Point.Empty;
            // Centred while smaller than the control.
            pictureBox.Bounds = new Rectangle(Math.Max(0, (ClientSize.Width - size.Width) / 2), Math.Max(0, (ClientSize.Height - size.Height) / 2), size.Width, size.Height);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Each resize refits the picture, so the current zoom is lost.
            FitToControl();
        }

        private void OnPictureBoxMouseWheel(object sender, MouseEventArgs e)
        {
            if (image != null)
            {
                // Each step is a tenth of the current scale and at least 1: from 100% one notch up
                // gives 110%, and from 5% it gives 6%.
                SetScale(scalePercent + Math.Sign(e.Delta) * Math.Max(1, scalePercent / 10));
            }
        }

        private void OnPictureBoxPaint(object sender, PaintEventArgs e)
        {
            if (!showExifInfo || image == null)
            {
                return;
            }
            StringBuilder info = new StringBuilder();
            if (pictureFilePath != null)
            {
                info.AppendLine(System.IO.Path.GetFileName(pictureFilePath));
            }
            // No newline is added here; each EXIF line is preceded by AppendLine.
            info.AppendFormat("{0} x {1}  {2}%", image.Width, image.Height, scalePercent);
            foreach (string line in exifLines)
            {
                info.AppendLine().Append(line);
            }
            using (Brush shade = new SolidBrush(Color.FromArgb(128, Color.Black)))
            {
                // The text is measured to size a half-transparent (alpha 128) black backdrop,
                // which is drawn 4 px in.
                SizeF size = e.Graphics.MeasureString(info.ToString(), Font);
                e.Graphics.FillRectangle(shade, 4, 4, size.Width + 4, size.Height + 4);
                e.Graphics.DrawString(info.ToString(), Font, Brushes.White, 6, 6);
            }
        }
    }
}
