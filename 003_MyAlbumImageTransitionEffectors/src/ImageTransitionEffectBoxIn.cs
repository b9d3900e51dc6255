/*
 * Shrinks a centred box that shows the source picture over the destination picture, one step per
 * call to GenerateResultImage. The constructor starts the box at the source bitmap's size and sets
 * each step to that size divided by DEFAULT_TRANSITION_TIMES. Each call shrinks the box first,
 * then draws a black backing, the destination, and finally the source into the box.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectBoxIn : ImageTransitionEffect
    {
        private int BOX_WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int BOX_HEIGHT_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int boxWidth;
        private int boxHeight;
        private bool showFullSourceImage = true;

        public ImageTransitionEffectBoxIn(Rectangle clientRectangle, Image srcImage,
            Image dstImage, bool showFullSrcImg)
            : base(clientRectangle, srcImage, dstImage, true)
        {
            showFullSourceImage = showFullSrcImg;
            boxWidth = SrcBitmap.Width;
            boxHeight = SrcBitmap.Height;
            // Integer division: with a 600-pixel-wide source and ten steps, the width step is 60.
            BOX_WIDTH_INTERVAL = SrcBitmap.Width / DEFAULT_TRANSITION_TIMES;
            BOX_HEIGHT_INTERVAL = SrcBitmap.Height / DEFAULT_TRANSITION_TIMES;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            // The box shrinks before it is drawn, so the first box drawn is already one step
            // smaller than the source.
            boxWidth -= BOX_WIDTH_INTERVAL;
            boxHeight -= BOX_HEIGHT_INTERVAL;
            // With width 600 and step 60, boxes 540 down to 60 are drawn, and the call that
            // reaches 0 ends the transition.
            if ((srcBitmap == null) ||  boxWidth < BOX_WIDTH_INTERVAL ||  boxHeight < BOX_HEIGHT_INTERVAL)
            {
                EndTransition();
                return;
            }

            // Blacks out the source's fitted area, so parts of it that a smaller destination does
            // not cover are black.
            if (srcBitmap.Width > dstBitmap.Width
                || srcBitmap.Height > dstBitmap.Height)
            { 
                Rectangle scaledRect = ScaleToFit(srcBitmap, this.TargetImageRect);
                TargetGgraphics.FillRectangle(Brushes.Black, scaledRect);
            }

            if (dstBitmap.Width > boxWidth
                || dstBitmap.Height > boxHeight) 
            {
                Rectangle srcScaledRect = ScaleToFit(dstBitmap, this.TargetImageRect);
                TargetGgraphics.DrawImage(dstBitmap, srcScaledRect,
                    0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel);
            }

            // The box size is in source pixels, centred on TargetImageRect: a target 800 wide and
            // a box 540 wide give startX 130.
            int startX = (this.TargetImageRect.Width - boxWidth) / 2;
            int startY = (this.TargetImageRect.Height - boxHeight) / 2;
            Rectangle destRect = new Rectangle(startX, startY, boxWidth, boxHeight);
            // True stretches the whole source into the box; false copies the centre box-sized
            // region of the source at 1:1.
            if (showFullSourceImage)
            {
                TargetGgraphics.DrawImage(srcBitmap, destRect);
            }
            else
            {
                // A 600-wide source and a 540-wide box give imgX 30.
                int imgX = (srcBitmap.Width - boxWidth) / 2;
                int imgY = (srcBitmap.Height - boxHeight) / 2;
                TargetGgraphics.DrawImage(srcBitmap, destRect,
                    imgX, imgY, boxWidth, boxHeight, GraphicsUnit.Pixel);
            }
        }
    }
}
