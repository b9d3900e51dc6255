/*
 * Reveals the right-hand part of the destination image in growing steps. Each GenerateResultImage
 * call widens the strip by a fixed interval and ends the transition once the strip reaches the
 * destination's width. In normal mode the strip is drawn at the left of the fitted rectangle over
 * the redrawn source. In the other mode it is stretched across the whole fitted rectangle, and the
 * source is not redrawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectWipeLeft : ImageTransitionEffect
    {
        int transitionWidth = 0;
        int WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        bool usingNormalEffect = true;

        public ImageTransitionEffectWipeLeft(Rectangle clientRectangle, Image srcImage, Image dstImage, bool normalEffect)
            : base(clientRectangle, srcImage, dstImage, normalEffect)
        {
            usingNormalEffect = normalEffect;
            // With a divisor of 10, a 1000-pixel-wide destination widens the strip by 100 per
            // call.
            WIDTH_INTERVAL = this.DstBitmap.Width / DEFAULT_TRANSITION_TIMES;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            transitionWidth += WIDTH_INTERVAL;
            if (transitionWidth >= dstBitmap.Width)
            {
                EndTransition();
                return;
            }

            // draw the src image at first
            if (usingNormalEffect)
            {
                Rectangle srcRect = ImageTransitionEffect.ScaleToFit(srcBitmap, TargetImageRect);
                TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);
            }

            Rectangle destRect = ImageTransitionEffect.ScaleToFit(dstBitmap, TargetImageRect);
            // The strip comes from the destination's right edge: a width of 1000 and a strip of
            // 300 start at x 700.
            int newXOrigin = dstBitmap.Width - transitionWidth;
            if (usingNormalEffect)
            {
                // Only the width shrinks. The fitted height and left edge stay, so the strip
                // appears at the left of the image area.
                destRect.Width = transitionWidth;
            }
            // libgdiplus ignores the size of a source rectangle given to DrawImage, so the strip is
            // cut out first and drawn into the rectangle.
            using (Bitmap strip = dstBitmap.Clone(new Rectangle(newXOrigin, 0, transitionWidth, dstBitmap.Height), dstBitmap.PixelFormat))
            {
                TargetGgraphics.DrawImage(strip, destRect);
            }
        }
    }
}
