/*
 * Reveals the destination image through a growing ellipse or circle over the source image. The
 * constructor picks the per-frame growth, and each GenerateResultImage call adds it to the
 * accumulated size. Once either side reaches the destination bitmap's size, the call ends the
 * transition. Otherwise it redraws the scaled source, sets a GraphicsPath ellipse as the clip on
 * the shared target graphics, and draws the destination inside it. In full-image mode the ellipse
 * follows the box's aspect and the whole destination is scaled into it. In the other mode a true
 * circle crops the destination's center.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectCircleOut : ImageTransitionEffect
    {
        int boxWidth = 0;
        int boxHeight = 0;
        int BOX_WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        int BOX_HEIGHT_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        bool showFullDestinationImage = true;

        public ImageTransitionEffectCircleOut(Rectangle clientRectangle, Image srcImage, Image dstImage, bool showFullDstImg)
            : base(clientRectangle, srcImage, dstImage, true)
        {
            this.showFullDestinationImage = showFullDstImg;
            // Full-image mode grows in eighths, so it ends after about seven drawn frames. The
            // cropped mode uses the shared default step count.
            if (this.showFullDestinationImage)
            {
                BOX_WIDTH_INTERVAL = this.DstBitmap.Width / 8;
                BOX_HEIGHT_INTERVAL = this.DstBitmap.Height / 8;
            }
            else
            {
                BOX_WIDTH_INTERVAL = this.DstBitmap.Width / DEFAULT_TRANSITION_TIMES;
                BOX_HEIGHT_INTERVAL = this.DstBitmap.Height / DEFAULT_TRANSITION_TIMES;
            }
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            // calculate new size of box
            boxWidth += BOX_WIDTH_INTERVAL;
            // The end test below checks these running totals against the destination bitmap's
            // size, so the step size sets the number of frames.
            boxHeight += BOX_HEIGHT_INTERVAL;

            // end trancition is |boxWidth| or |boxHeight| is larger than image size
            if ((boxWidth >= dstBitmap.Width) || (boxHeight >= dstBitmap.Height))
            {
                EndTransition();
                return;
            }

            // draw the src image at first
            Rectangle srcRect = ImageTransitionEffect.ScaleToFit(srcBitmap, TargetImageRect);
            TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);

            // generate ellipse for drawing
            GraphicsPath clipPath = new GraphicsPath();
            if (showFullDestinationImage)
            {
                int xOrigin = (TargetImageRect.Width - boxWidth) / 2;
                int yOrigin = (TargetImageRect.Height - boxHeight) / 2;
                // The ellipse is inscribed in the same rectangle the destination is scaled into,
                // so the clip trims only the corners of the scaled image.
                Rectangle ellipseBoundRectangle = new Rectangle(xOrigin, yOrigin, boxWidth, boxHeight);
                clipPath.AddEllipse(xOrigin, yOrigin, boxWidth, boxHeight);

                TargetGgraphics.SetClip(clipPath);
                TargetGgraphics.DrawImage(dstBitmap, ellipseBoundRectangle);
            }
            else
            {
                // Averaging the two sides gives a circle: a box of 200 by 100 yields a 150-pixel
                // diameter.
                int diameter = (boxWidth + boxHeight) / 2;
                int xOrigin = (TargetImageRect.Width - diameter) / 2;
                int yOrigin = (TargetImageRect.Height - diameter) / 2;
                Rectangle ellipseBoundRectangle = new Rectangle(xOrigin, yOrigin, diameter, diameter);
                clipPath.AddEllipse(ellipseBoundRectangle);

                TargetGgraphics.SetClip(clipPath);
                // Centers the crop on the destination at its own pixel scale: a 1000-wide image
                // and a 150 diameter start at x 425.
                int xImgPart = (dstBitmap.Width - diameter) / 2;
                int yImgPart = (dstBitmap.Height - diameter) / 2;
                TargetGgraphics.DrawImage(dstBitmap, ellipseBoundRectangle, xImgPart, yImgPart, diameter, diameter, GraphicsUnit.Pixel);
            }
            // The path is only needed to build the clip, so it is released once the frame is
            // drawn.
            clipPath.Dispose();
        }
    }
}
