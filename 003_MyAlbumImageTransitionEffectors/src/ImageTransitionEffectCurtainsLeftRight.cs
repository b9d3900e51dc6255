/*
 * Redraws the destination picture on every call and overlays 1-pixel translucent stripes on it.
 * For the first STAY_CURTAIN_TIMES calls, the full set of alternating gray and white stripes is
 * drawn. After that, gray stripes are drawn from the left edge and white stripes from the right,
 * and on each call the first index drawn advances by transSteps, so the stripes thin out.
 * currentTransition counts calls from 0: calls with counts 0 to 8 draw, and the next call ends the
 * transition.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    internal class ImageTransitionEffectCurtainsLeftRight : ImageTransitionEffect
    {
        private const int CURTAIN_WIDTH = 1;
        private const int STAY_CURTAIN_TIMES = 2;
        private const int TOTAL_TRANSITION_TIMES = 8;

        private Brush firstBrush;
        private Brush secondBrush;
        private int currentTransition;

        public ImageTransitionEffectCurtainsLeftRight(Rectangle clientRectangle, Image srcImage, Image dstImage) : 
            base(clientRectangle, srcImage, dstImage, false)
        {
            // Alpha 180 of 255 lets the destination show through the stripes.
            firstBrush = new SolidBrush(Color.FromArgb(180, Color.Gray));
            secondBrush = new SolidBrush(Color.FromArgb(180, Color.White));
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            if (currentTransition > TOTAL_TRANSITION_TIMES)
            {
                EndTransition();
                return;
            }
            Rectangle dstRect = ScaleToFit(dstBitmap, this.TargetImageRect);
            TargetGgraphics.DrawImage(dstBitmap, dstRect,
                0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel);

            // Stripe i sits 2i pixels from the edge, so half the bitmap width in stripes spans the
            // bitmap width in unscaled pixels, starting at the fitted rectangle's left edge.
            int curtainNo = dstBitmap.Width / 2;
            // A destination 800 wide gives 400 stripes and transSteps 66. On the call with count
            // 3, stripes from index 66 upward remain.
            int transSteps = curtainNo / 6;
            if (currentTransition < STAY_CURTAIN_TIMES)
            {
                for (int i = 0; i < curtainNo; i++)
                {
                    Brush brush = (i % 2 == 0 ? firstBrush : secondBrush);
                    TargetGgraphics.FillRectangle(brush, dstRect.X + CURTAIN_WIDTH * 2 * i, dstRect.Y, CURTAIN_WIDTH, dstRect.Height);
                }
            }
            else
            {
                // Even offsets from the start index are drawn in gray, measured from the left
                // edge.
                for (int i = transSteps * (currentTransition - STAY_CURTAIN_TIMES) + 0; i < curtainNo; i += 2)
                {
                    TargetGgraphics.FillRectangle(firstBrush, dstRect.X + CURTAIN_WIDTH * 2 * i, dstRect.Y, CURTAIN_WIDTH, dstRect.Height);
                }
                // Odd offsets are drawn in white, measured leftward from the fitted rectangle's
                // right edge.
                for (int i = transSteps * (currentTransition - STAY_CURTAIN_TIMES) + 1; i < curtainNo; i += 2)
                {
                    TargetGgraphics.FillRectangle(secondBrush, dstRect.X + dstRect.Width - CURTAIN_WIDTH * 2 * i, dstRect.Y, CURTAIN_WIDTH, dstRect.Height);
                }
            }
            currentTransition++;
        }
    }
}
