/*
 * Reveals the destination as a strip of its leftmost columns that widens by one step per call
 * until it reaches the destination width. In the normal effect, the source is drawn first and the
 * strip sits at the right edge of the destination's fitted rectangle. Otherwise, the strip is
 * stretched across the whole fitted rectangle, with no source drawn. Circle holds an origin point
 * and a radius, and moves the origin by offsets.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectWipeRight : ImageTransitionEffect
    {
        private int WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int transitionWidth;
        private bool usingNormalEffect = true;

        public ImageTransitionEffectWipeRight(Rectangle clientRectangle, Image srcImage, Image dstImage, bool normalEffect)
            : base(clientRectangle, srcImage, dstImage, normalEffect)
        {
            // The same flag is also passed to the base constructor.
            usingNormalEffect = normalEffect;
            // With a 600-wide destination and ten steps, the strip grows by 60 per call.
            WIDTH_INTERVAL = DstBitmap.Width / DEFAULT_TRANSITION_TIMES;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            transitionWidth += WIDTH_INTERVAL;
            // Ending here keeps the strip narrower than the bitmap, which the clone below needs.
            if (transitionWidth >= dstBitmap.Width)
            {
                EndTransition();
                return;
            }

            Rectangle srcRect;
            if (usingNormalEffect)
            {
                srcRect = ScaleToFit(srcBitmap, this.TargetImageRect);
                TargetGgraphics.DrawImage(srcBitmap, srcRect,
                    0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);
            }

            Rectangle dstRect = ScaleToFit(dstBitmap, this.TargetImageRect);
            if (usingNormalEffect)
            {
                // With a fitted X of 100, a width of 600 and transitionWidth 120, the strip starts
                // at x 580.
                dstRect.X += dstRect.Width - transitionWidth;
                dstRect.Width = transitionWidth;
            }
            // Always takes the leftmost source columns; in the normal effect they land at the
            // right edge of the fitted picture.
            // libgdiplus ignores the size of a source rectangle given to DrawImage, so the strip is
            // cut out first and drawn into the rectangle.
            using (Bitmap strip = dstBitmap.Clone(new Rectangle(0, 0, transitionWidth, dstBitmap.Height), dstBitmap.PixelFormat))
            {
                // The cloned strip is disposed after each call.
                TargetGgraphics.DrawImage(strip, dstRect);
            }
        }
    }
    public class Circle
    {
        public Point origin;
        public int radius;

        public Circle(Point _origin, int _radius)
        {
            origin = _origin;
            radius = _radius;
        }

        public Point Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        /// <summary>
        /// This writes the field rather than the property, because Point is a struct: setting X
        /// through Origin would change only a copy.
        /// </summary>
        public void translateOrigin(int X, int Y)
        {
            origin.X = Origin.X + X;
            origin.Y = Origin.Y + Y;
        }
    }
}
