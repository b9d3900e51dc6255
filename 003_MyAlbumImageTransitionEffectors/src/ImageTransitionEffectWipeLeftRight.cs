/*
 * Draws the source, then slides the top half of the destination in from the left and the bottom
 * half in from the right. transitionWidth starts at 0 and grows by the destination width divided
 * by DEFAULT_TRANSITION_TIMES on each call. The transition ends when it reaches the destination
 * width.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectWipeLeftRight : ImageTransitionEffect
    {
        private int WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int transitionWidth;

        public ImageTransitionEffectWipeLeftRight(Rectangle clientRectangle, Image srcImage, Image dstImage)
            : base(clientRectangle, srcImage, dstImage, true)
        {
            WIDTH_INTERVAL = DstBitmap.Width / DEFAULT_TRANSITION_TIMES;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            transitionWidth += WIDTH_INTERVAL;
            if (transitionWidth >= dstBitmap.Width)
            {
                EndTransition();
                return;
            }

            Rectangle srcRect = ScaleToFit(srcBitmap, this.TargetImageRect);
            // Copies a region the size of the fitted rectangle from the source's top-left at 1:1.
            TargetGgraphics.DrawImage(srcBitmap, srcRect,
                0, 0, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel);

            // The top strip sits at the fitted rectangle's left edge, transitionWidth wide and
            // half as high.
            Rectangle dstUpRect = ScaleToFit(dstBitmap, this.TargetImageRect);
            dstUpRect.Width = transitionWidth;
            // The top strip takes the bitmap's rightmost columns, so the picture appears to slide
            // in from the left. With width 600 and transitionWidth 180, columns 420 to 599 are
            // drawn.
            int dummyWidth = dstBitmap.Width - transitionWidth;
            dstUpRect.Height = dstUpRect.Height / 2;
            TargetGgraphics.DrawImage(dstBitmap, dstUpRect,
                dummyWidth, 0, transitionWidth, dstBitmap.Height / 2, GraphicsUnit.Pixel);

            // The bottom strip sits at the right edge and takes the bitmap's leftmost columns of
            // the bottom half, so it slides in from the right.
            Rectangle dstDownRect = ScaleToFit(dstBitmap, this.TargetImageRect);
            dstDownRect.X += dstDownRect.Width - transitionWidth;
            dstDownRect.Y += dstDownRect.Height / 2;
            dstDownRect.Width = transitionWidth;
            dstDownRect.Height = dstDownRect.Height / 2;
            TargetGgraphics.DrawImage(dstBitmap, dstDownRect,
                0, dstBitmap.Height / 2, transitionWidth, dstBitmap.Height / 2, GraphicsUnit.Pixel);
        }
    }
}
