/*
 * Runs two phases in turn, switched by trasitionSrcImage. First the source box shrinks in the
 * centre: each call blacks out the previous box and draws a smaller one. When it cannot shrink
 * further, the flag flips, and in that same call the destination box starts growing from zero
 * (dstWidth and dstHeight default to 0). Growth stops near the destination bitmap's size. Box
 * sizes are bitmap pixels centred in TargetImageRect, and each image is stretched into its box.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectBoxSrcOutDstIn : ImageTransitionEffect
    {
        private int SRC_WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int SRC_HEIGHT_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int DST_WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int DST_HEIGHT_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int srcWidth;
        private int srcHeight;
        private int dstWidth;
        private int dstHeight;
        private bool trasitionSrcImage = true;

        public ImageTransitionEffectBoxSrcOutDstIn(Rectangle clientRectangle, Image srcImage,
            Image dstImage)
            : base(clientRectangle, srcImage, dstImage, true)
        {
            SRC_WIDTH_INTERVAL = SrcBitmap.Width / DEFAULT_TRANSITION_TIMES;
            SRC_HEIGHT_INTERVAL = SrcBitmap.Height / DEFAULT_TRANSITION_TIMES;
            DST_WIDTH_INTERVAL = DstBitmap.Width / DEFAULT_TRANSITION_TIMES;
            DST_HEIGHT_INTERVAL = DstBitmap.Height / DEFAULT_TRANSITION_TIMES;
            srcWidth = SrcBitmap.Width;
            srcHeight = SrcBitmap.Height;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            if (trasitionSrcImage)
            {
                // Erases the box drawn by the previous call, at its current size, before shrinking
                // it. On the first call this is the full source size.
                int startX = (this.TargetImageRect.Width - srcWidth) / 2;
                int startY = (this.TargetImageRect.Height - srcHeight) / 2;
                Rectangle stageRect = new Rectangle(startX, startY, srcWidth, srcHeight);
                TargetGgraphics.FillRectangle(Brushes.Black, stageRect);
                srcWidth -= SRC_WIDTH_INTERVAL;
                srcHeight -= SRC_HEIGHT_INTERVAL;

                // When a step overshoots below zero, half a step is added back to give a smaller
                // final box. Both sides are adjusted even if only one went negative. Width 50 with
                // step 60 gives -10, then 20.
                if (srcWidth < 0 || srcHeight < 0)
                {
                    srcWidth += SRC_WIDTH_INTERVAL / 2;
                    srcHeight += SRC_HEIGHT_INTERVAL / 2;
                }

                // Still negative, as when width 20 gives -40 and then -10: the phase ends with the
                // area left black, and control falls through to the destination phase in this same
                // call.
                if (srcWidth < 0 || srcHeight < 0)
                {
                    trasitionSrcImage = false;
                }
                else
                {
                    int startSrcX = (this.TargetImageRect.Width - srcWidth) / 2;
                    int startSrcy = (this.TargetImageRect.Height - srcHeight) / 2;
                    Rectangle srcRect = new Rectangle(startSrcX, startSrcy, srcWidth, srcHeight);
                    TargetGgraphics.DrawImage(srcBitmap, srcRect);
                }
            } 
            
            if (trasitionSrcImage == false)
            {
                // Grows the destination box by one step per call.
                dstWidth += DST_WIDTH_INTERVAL;
                dstHeight += DST_HEIGHT_INTERVAL;
                // Backs off half a step when either side would come within 20 pixels of the
                // bitmap. With width 600 and step 60, the box at 540 is followed by 600, which
                // backs off to 570 and is drawn.
                if (dstWidth + 20 > dstBitmap.Width || dstHeight + 20 > dstBitmap.Height)
                {
                    dstWidth -= DST_WIDTH_INTERVAL / 2;
                    dstHeight -= DST_HEIGHT_INTERVAL / 2;
                }
                // After 570, the next call gives 630, which backs off to 600 and is still too
                // close, so the transition ends without drawing.
                if (dstWidth + 20 > dstBitmap.Width || dstHeight + 20 > dstBitmap.Height)
                {
                    EndTransition();
                    return;
                }

                int startX = (this.TargetImageRect.Width - dstWidth) / 2;
                int startY = (this.TargetImageRect.Height - dstHeight) / 2;
                Rectangle destRect = new Rectangle(startX, startY, dstWidth, dstHeight);
                TargetGgraphics.DrawImage(dstBitmap, destRect);
            }
        }
    }
}
