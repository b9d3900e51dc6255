/*
 * Splits the source picture at its centre and pulls the two halves apart, showing the destination
 * behind them. transitionWidth starts at 0 and grows by one step per call. The transition ends
 * when it reaches the width of either bitmap, or when there is no source. The halves are copied
 * 1:1 from the left edge of the source's fitted rectangle, so their sizes and offsets are in
 * source pixels.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectWipeBarn : ImageTransitionEffect
    {
        private int WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int transitionWidth;

        public ImageTransitionEffectWipeBarn(
            Rectangle clientRectangle,
            Image srcImage, Image dstImage)
            : base(clientRectangle, srcImage, dstImage, true)
        {
            WIDTH_INTERVAL = DstBitmap.Width / DEFAULT_TRANSITION_TIMES;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            transitionWidth += WIDTH_INTERVAL;
            if (srcBitmap == null || transitionWidth >= dstBitmap.Width || transitionWidth >= srcBitmap.Width)
            {
                EndTransition();
                return;
            }

            Rectangle destRect = ScaleToFit(dstBitmap, this.TargetImageRect);
            TargetGgraphics.DrawImage(dstBitmap, destRect,
                0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel);

            // Worked case: a source 600 wide with transitionWidth 120 gives sw 300.
            int sw = srcBitmap.Width / 2;
            Rectangle srcLeftRect = ScaleToFit(srcBitmap, this.TargetImageRect);
            // That case gives a left piece 240 wide, showing source columns 0 to 239.
            srcLeftRect.Width = sw - transitionWidth / 2;
            TargetGgraphics.DrawImage(srcBitmap, srcLeftRect,
                0, 0, srcLeftRect.Width, srcBitmap.Height, GraphicsUnit.Pixel);

            Rectangle srcRightRect = ScaleToFit(srcBitmap, this.TargetImageRect);
            // The right piece starts 360 pixels into the fitted rectangle and shows source columns
            // 360 to 599, which leaves a 120-pixel gap for the destination.
            srcRightRect.X += sw + transitionWidth / 2;
            srcRightRect.Width = sw - transitionWidth / 2;
            TargetGgraphics.DrawImage(srcBitmap, srcRightRect,
                sw + transitionWidth / 2, 0, srcRightRect.Width, srcBitmap.Height, GraphicsUnit.Pixel);
        }
    }
}
