/*
 * Grows a centered box showing the destination image over the source image, one step per call.
 * Each call to GenerateResultImage widens the box by a fixed interval and ends the transition once
 * either side reaches the destination bitmap's size. Otherwise it redraws the scaled source and
 * paints the destination into the box, either scaled whole or cropped from its center. The
 * constructor sets the interval as a fraction of the destination size, so the frame count does not
 * depend on the image size.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectBoxOut : ImageTransitionEffect
    {
        int boxWidth = 0;
        int boxHeight = 0;
        /// <summary>
        /// These initializers hold only until the constructor replaces them with size-based steps.
        /// </summary>
        int BOX_WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        int BOX_HEIGHT_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        bool showFullDestinationImage = true;

        public ImageTransitionEffectBoxOut(Rectangle clientRectangle, Image srcImage, Image dstImage, bool showFullDstImg)
            : base(clientRectangle, srcImage, dstImage, true)
        {
            this.showFullDestinationImage = showFullDstImg;
            // Integer division: with a divisor of 10, a 1000 by 600 destination grows the box by
            // 100 by 60 per frame.
            BOX_WIDTH_INTERVAL = this.DstBitmap.Width / DEFAULT_TRANSITION_TIMES;
            BOX_HEIGHT_INTERVAL = this.DstBitmap.Height / DEFAULT_TRANSITION_TIMES;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            // calculate new size of box
            boxWidth += BOX_WIDTH_INTERVAL;
            boxHeight += BOX_HEIGHT_INTERVAL;

            // end trancition is |boxWidth| or |boxHeight| is larger than image size
            if ((boxWidth >= dstBitmap.Width) || (boxHeight >= dstBitmap.Height))
            {
                EndTransition();
                return;
            }

            // draw the src image at first
            Rectangle srcRect = ImageTransitionEffect.ScaleToFit(srcBitmap, TargetImageRect);
            TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);

            // draw the dst image inside the box
            int xOrigin = (TargetImageRect.Width - boxWidth) / 2;
            int yOrigin = (TargetImageRect.Height - boxHeight) / 2;
            Rectangle boxRectangle = new Rectangle(xOrigin, yOrigin, boxWidth, boxHeight);
            if (showFullDestinationImage)
            {
                TargetGgraphics.DrawImage(dstBitmap, boxRectangle);
            }
            else
            {
                // for simplicity, truncate dst image from center
                int xImgPart = (dstBitmap.Width - boxWidth) / 2;
                int yImgPart = (dstBitmap.Height - boxHeight) / 2;
                TargetGgraphics.DrawImage(dstBitmap, boxRectangle, xImgPart, yImgPart, boxWidth, boxHeight, GraphicsUnit.Pixel);
            }
        }
    }
}
