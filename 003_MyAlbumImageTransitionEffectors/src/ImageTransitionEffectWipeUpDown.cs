/*
 * Reveals the destination in two halves that grow in opposite directions over the redrawn source.
 * The left half rises from the bottom showing the destination's top rows. The right half drops
 * from the top showing its bottom rows. Each GenerateResultImage call adds a fixed height step and
 * ends the transition once that height reaches the destination's height.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectWipeUpDown : ImageTransitionEffect
    {
        int rectHeight = 0;
        int HEIGHT_INTERVAL = DEFAULT_TRANSITION_WIDTH;

        public ImageTransitionEffectWipeUpDown(Rectangle clientRectangle, Image srcImage, Image dstImage)
            : base(clientRectangle, srcImage, dstImage, true)
        {
            // With a divisor of 10, a 600-pixel-high destination grows by 60 per call.
            HEIGHT_INTERVAL = this.DstBitmap.Height / DEFAULT_TRANSITION_TIMES;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            rectHeight += HEIGHT_INTERVAL;
            if (rectHeight >= dstBitmap.Height)
            {
                EndTransition();
                return;
            }

            Rectangle srcRect = ImageTransitionEffect.ScaleToFit(srcBitmap, TargetImageRect);
            // The source rectangle uses srcRect's size, so the source is copied unscaled from its
            // top-left corner.
            TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel);

            Rectangle destRect = ImageTransitionEffect.ScaleToFit(dstBitmap, TargetImageRect);
            // The offset uses the bitmap height: a height of 600 and rectHeight of 180 shift the
            // left half down 420.
            destRect.Y += dstBitmap.Height - rectHeight;
            destRect.Height = rectHeight;
            destRect.Width /= 2;
            TargetGgraphics.DrawImage(dstBitmap, destRect, 0, 0, dstBitmap.Width / 2, rectHeight, GraphicsUnit.Pixel);

            Rectangle destRect2 = ImageTransitionEffect.ScaleToFit(dstBitmap, TargetImageRect);
            destRect2.Height = rectHeight;
            destRect2.X += destRect2.Width / 2;
            destRect2.Width /= 2;
            // Takes the bottom rectHeight rows of the right half and places them at the top of the
            // fitted rectangle.
            TargetGgraphics.DrawImage(dstBitmap, destRect2, dstBitmap.Width / 2, dstBitmap.Height - rectHeight, dstBitmap.Width / 2, rectHeight, GraphicsUnit.Pixel);
        }
    }
}
