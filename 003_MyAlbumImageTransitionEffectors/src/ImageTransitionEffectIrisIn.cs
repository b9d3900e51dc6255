/*
 * Draws the source fitted to the target, then four corner pieces of the destination that grow
 * inward from the corners of the destination's fitted rectangle. transitionWidth and
 * transitionHeight start at DEFAULT_TRANSITION_WIDTH and grow by one step per call. The transition
 * ends on the call where either exceeds the destination bitmap's size.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectIrisIn : ImageTransitionEffect
    {
        private int WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int HEIGHT_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int transitionWidth = DEFAULT_TRANSITION_WIDTH;
        private int transitionHeight = DEFAULT_TRANSITION_WIDTH;

        public ImageTransitionEffectIrisIn(Rectangle clientRectangle, Image srcImage, Image dstImage)
            : base(clientRectangle, srcImage, dstImage, true)
        {
            // The step is the destination bitmap size divided by DEFAULT_TRANSITION_TIMES. A 600
            // by 400 destination with ten steps gives steps of 60 and 40.
            WIDTH_INTERVAL = DstBitmap.Width / DEFAULT_TRANSITION_TIMES;
            HEIGHT_INTERVAL = DstBitmap.Height / DEFAULT_TRANSITION_TIMES;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            transitionWidth += WIDTH_INTERVAL;
            transitionHeight += HEIGHT_INTERVAL;
            // Each corner is half the transition size, so the pieces meet once the transition size
            // reaches the bitmap size. The first call that passes it ends without drawing.
            if (transitionWidth > dstBitmap.Width || transitionHeight > dstBitmap.Height)
            {
                EndTransition();
                return;
            }

            Rectangle srcRect = ScaleToFit(srcBitmap, this.TargetImageRect);
            TargetGgraphics.DrawImage(srcBitmap, srcRect,
                0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);

            Rectangle dstRect = ScaleToFit(dstBitmap, this.TargetImageRect);
            // Destination pieces are copied 1:1, so sw by sh pixels of the bitmap fill sw by sh
            // pixels of the target.
            int sw = transitionWidth / 2;
            int sh = transitionHeight / 2;
            Rectangle upperLeftRect = new Rectangle(dstRect.X, dstRect.Y, sw, sh);
            TargetGgraphics.DrawImage(dstBitmap, upperLeftRect,
                0, 0, sw, sh, GraphicsUnit.Pixel);
            // The top-right piece is taken from columns that start sw pixels short of the fitted
            // width.
            Rectangle upperRightRect = new Rectangle(dstRect.X + dstRect.Width - sw, dstRect.Y, sw, sh);
            TargetGgraphics.DrawImage(dstBitmap, upperRightRect,
                dstRect.Width - sw, 0, sw, sh, GraphicsUnit.Pixel);
            // The bottom pieces are taken from rows that start sh pixels short of the fitted
            // height.
            Rectangle lowerLeftRect = new Rectangle(dstRect.X, dstRect.Y + dstRect.Height - sh, sw, sh);
            TargetGgraphics.DrawImage(dstBitmap, lowerLeftRect,
                0, dstRect.Height - sh, sw, sh, GraphicsUnit.Pixel);
            Rectangle lowerRightRect = new Rectangle(dstRect.X + dstRect.Width - sw, dstRect.Y + dstRect.Height - sh, sw, sh);
            TargetGgraphics.DrawImage(dstBitmap, lowerRightRect,
                 dstRect.Width - sw, dstRect.Height - sh, sw, sh, GraphicsUnit.Pixel);
        }
    }
}
