using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
    /// <summary>
    /// Reveals the new picture rising from the bottom, one sixth of its height per frame.
    /// </summary>
    class ImageTransitionEffectWipeUp : ImageTransitionEffect
    {
        int rectHeight = 0;
        int HEIGHT_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        bool usingNormalEffect = true;

        public ImageTransitionEffectWipeUp(Rectangle clientRectangle, Image srcImage, Image dstImage, bool normalEffect)
            : base(clientRectangle, srcImage, dstImage, normalEffect)
        {
            HEIGHT_INTERVAL = this.DstBitmap.Height / DEFAULT_TRANSITION_TIMES;
            usingNormalEffect = normalEffect;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            rectHeight += HEIGHT_INTERVAL;
            if (rectHeight >= dstBitmap.Height)
            {
                EndTransition();
                return;
            }

            Rectangle destRect = ImageTransitionEffect.ScaleToFit(dstBitmap, TargetImageRect);
            // draw the src image at first
            if (usingNormalEffect)
            {
                Rectangle srcRect = ImageTransitionEffect.ScaleToFit(srcBitmap, TargetImageRect);
                TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);
                // Shown strip is positioned by bitmap height, so it lines up only when the picture
                // is drawn unscaled.
                destRect.Y += dstBitmap.Height - rectHeight;
                destRect.Height = rectHeight;
            }

            // In the other mode the top rows are stretched over the whole fitted rectangle.
            // libgdiplus ignores the size of a source rectangle given to DrawImage, so the strip is
            // cut out first and drawn into the rectangle.
            using (Bitmap strip = dstBitmap.Clone(new Rectangle(0, 0, dstBitmap.Width, rectHeight), dstBitmap.PixelFormat))
            {
                TargetGgraphics.DrawImage(strip, destRect);
            }
        }
    }
}
