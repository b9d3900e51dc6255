/*
 * Draws the source clipped to the destination's fitted rectangle, then draws the destination
 * through horizontal bands that thicken on each call until the bands meet. transitionHeight is the
 * undrawn part of each 48-pixel row, and it shrinks by 8 before each draw. Values 40 down to 0 are
 * drawn, giving bands 8 to 48 pixels high, and the value -8 ends the transition.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectHorizontalBars : ImageTransitionEffect
    {
        private int transitionHeight = INIT_HEIGHT;
        /// <summary>
        /// The field initializer above may use this constant despite its order, because it is a
        /// const.
        /// </summary>
        private const int INIT_HEIGHT = 48;
        private const int HEIGHT_INTERVAL = 8;

        public ImageTransitionEffectHorizontalBars(Rectangle clientRectangle, Image srcImage, Image dstImage)
            : base(clientRectangle, srcImage, dstImage, true)
        {
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            transitionHeight -= HEIGHT_INTERVAL;
            if (srcBitmap == null || transitionHeight < 0)
            {
                EndTransition();
                return;
            }

            Rectangle dstRect = ScaleToFit(dstBitmap, this.TargetImageRect);
            Rectangle srcRect = ScaleToFit(srcBitmap, this.TargetImageRect);

            GraphicsPath dstPath = new GraphicsPath();
            dstPath.AddRectangle(dstRect);
            // Limits the source to the area the destination will cover.
            TargetGgraphics.SetClip(dstPath);
            TargetGgraphics.DrawImage(srcBitmap, srcRect,
                0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);

            GraphicsPath path = new GraphicsPath();
            // One extra row covers a partial row at the bottom. A target 500 high gives 11 rows,
            // starting at y 0, 48, 96 and so on.
            for (int i = 0; i < (TargetImageRect.Height / INIT_HEIGHT) + 1; i++)
            {
                // Bands span the full target width from x 0, in target coordinates.
                Rectangle rect = new Rectangle(0, INIT_HEIGHT * i, TargetImageRect.Width, INIT_HEIGHT - transitionHeight);
                path.AddRectangle(rect);
            }
            // SetClip with a path replaces the earlier clip by default.
            TargetGgraphics.SetClip(path);
            TargetGgraphics.DrawImage(dstBitmap, dstRect,
                0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel);
            dstPath.Dispose();
            path.Dispose();
        }
    }
}
