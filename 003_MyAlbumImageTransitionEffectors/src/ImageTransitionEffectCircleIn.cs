/*
 * Uses the same shrinking schedule as the box-in effect, but shows the source through an
 * elliptical clip. The box starts at the source size and shrinks by one step before each draw; the
 * transition ends when either side falls below one step. Each call blacks out the source's fitted
 * area if the source is larger, draws the destination, then clips to an ellipse centred in
 * TargetImageRect and draws the source inside it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectCircleIn : ImageTransitionEffect
    {
        private int BOX_WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int BOX_HEIGHT_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        private int boxWidth;
        private int boxHeight;
        private bool showFullSourceImage = true;

        public ImageTransitionEffectCircleIn(Rectangle clientRectangle, Image srcImage,
            Image dstImage, bool showFullSrcImg) 
            : base(clientRectangle, srcImage, dstImage, true)
        {
            showFullSourceImage = showFullSrcImg;
            boxWidth = SrcBitmap.Width;
            boxHeight = SrcBitmap.Height;
            BOX_WIDTH_INTERVAL = SrcBitmap.Width / DEFAULT_TRANSITION_TIMES;
            BOX_HEIGHT_INTERVAL = SrcBitmap.Height / DEFAULT_TRANSITION_TIMES;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            // A 600-wide source with a step of 60 draws ellipses from 540 down to 60 wide.
            boxWidth -= BOX_WIDTH_INTERVAL;
            boxHeight -= BOX_HEIGHT_INTERVAL;
            if ((srcBitmap == null) || boxWidth < BOX_WIDTH_INTERVAL || boxHeight < BOX_HEIGHT_INTERVAL)
            {
                EndTransition();
                return;
            }

            if (srcBitmap.Width > dstBitmap.Width || srcBitmap.Height > dstBitmap.Height)
            {
                Rectangle srcScaled = ScaleToFit(srcBitmap, this.TargetImageRect);
                TargetGgraphics.FillRectangle(Brushes.Black, srcScaled);
            }

            // Draws the destination whenever it is wider or taller than the current box.
            if (dstBitmap.Width > boxWidth || dstBitmap.Height > boxHeight)
            {
                Rectangle srcRect = ScaleToFit(dstBitmap, this.TargetImageRect);
                TargetGgraphics.DrawImage(dstBitmap, srcRect,
                    0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel);
            }

            // The box is in source pixels, centred on TargetImageRect rather than on a fitted
            // rectangle.
            int startX = (this.TargetImageRect.Width - boxWidth) / 2;
            int startY = (this.TargetImageRect.Height - boxHeight) / 2;
            Rectangle destRect = new Rectangle(startX, startY, boxWidth, boxHeight);
            GraphicsPath path = new GraphicsPath();
            if (showFullSourceImage)
            {
                path.AddEllipse(startX, startY, boxWidth, boxHeight);
                // The ellipse replaces the clip on TargetGgraphics, and this method does not reset
                // it before returning.
                TargetGgraphics.SetClip(path);
                TargetGgraphics.DrawImage(srcBitmap, destRect);
            }
            else
            {
                // A circle whose diameter is the mean of the box sides: a 540 by 360 box gives
                // 450.
                int circleDex = (boxWidth + boxHeight) / 2;
                startX = (this.TargetImageRect.Width - circleDex) / 2;
                startY = (this.TargetImageRect.Height - circleDex) / 2;

                path.AddEllipse(startX, startY, circleDex, circleDex);
                TargetGgraphics.SetClip(path);

                // Hands the drawing of the source to DrawSrcImage2ResultImage, with the same
                // circular path that now clips TargetGgraphics.
                DrawSrcImage2ResultImage(srcBitmap, dstBitmap, TargetImage, path);
            }
            // Disposed only after whichever branch ran has finished with it.
            path.Dispose();
        }
    }
}
