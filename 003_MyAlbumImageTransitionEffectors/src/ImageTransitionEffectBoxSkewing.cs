/*
 * Draws the source picture and, over it, the destination mapped onto a parallelogram. The
 * parallelogram's lower-left corner moves left by a fixed step on each call, so the destination
 * slants less and less until that corner passes the left edge of its fitted rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectBoxSkewing : ImageTransitionEffect
    {
        private int BOX_WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        Point upperLeft;
        Point upperRight;
        Point lowerLeft;
        int normalDstX;

        public ImageTransitionEffectBoxSkewing(Rectangle clientRectangle, Image srcImage, Image dstImage)
            : base(clientRectangle, srcImage, dstImage, true)
        {
            BOX_WIDTH_INTERVAL = DstBitmap.Width / DEFAULT_TRANSITION_TIMES;

            Rectangle dstRect = ScaleToFit(DstBitmap, this.TargetImageRect);
            upperLeft = new Point(dstRect.X, dstRect.Y);
            upperRight = new Point(dstRect.X + dstRect.Width - 1, dstRect.Y);
            // The lower-left corner starts at the right edge of the target area, so the first call
            // slants the destination fully to the right.
            lowerLeft = new Point(TargetImageRect.Width - 1, dstRect.Y + dstRect.Height - 1);

            normalDstX = dstRect.X;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            // The corner may overshoot normalDstX by up to 20 pixels before the transition ends.
            if (lowerLeft.X + 20 < normalDstX)
            {
                EndTransition();
            }
            else
            {
                Rectangle srcRect = ScaleToFit(srcBitmap, this.TargetImageRect);
                TargetGgraphics.DrawImage(srcBitmap, srcRect,
                    0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);

                // With three points, DrawImage maps the image's upper-left, upper-right and
                // lower-left corners there and infers the fourth corner, which gives a
                // parallelogram.
                Point[] destinationPoints = { upperLeft, upperRight, lowerLeft };
                TargetGgraphics.DrawImage(dstBitmap, destinationPoints);
            }

            // The step is applied after drawing, including on the call that ends the transition.
            lowerLeft.X -= BOX_WIDTH_INTERVAL;
        }
    }
}
