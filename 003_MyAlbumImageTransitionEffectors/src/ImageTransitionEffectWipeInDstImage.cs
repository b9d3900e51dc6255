/*
 * Reveals the four quadrants of the destination one at a time over the source, in the order held
 * in transitionSeq. Each call repaints black, then the fitted source. It then draws the part in
 * progress at transitionWidth and every finished part at half the fitted width. The transition
 * ends on the call that advances past the fourth part.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectWipeInDstImage : ImageTransitionEffectWipeImageParts
    {
        public ImageTransitionEffectWipeInDstImage(
            Rectangle clientRectangle,
            Image srcImage, Image dstImage)
            : base(clientRectangle, srcImage, dstImage, TransitionImageKind.DST_IMAGE)
        { }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            transitionWidth += WIDTH_INTERVAL;
            // A part is finished when its width reaches half the destination bitmap's width. It
            // then hands over to the next part at width 0. With width 600 and step 120, a part is
            // drawn at 120 and 240, and then the next part starts at 0.
            if (transitionWidth >= dstBitmap.Width / 2)
            {
                transitionParts++;
                transitionWidth = 0;
            }
            if (transitionParts > TOTAL_PARTS - 1 ||
                (transitionParts == TOTAL_PARTS - 1 &&
                    transitionWidth >= dstBitmap.Width / 2)
                )
            {
                EndTransition();
                return;
            }

            // Clears the whole target before each call's drawing.
            TargetGgraphics.FillRectangle(Brushes.Black, this.TargetImageRect);

            Rectangle srcRect = ScaleToFit(srcBitmap, this.TargetImageRect);
            // Copies a region the size of the fitted rectangle from the source's top-left at 1:1.
            TargetGgraphics.DrawImage(srcBitmap, srcRect,
                0, 0, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel);

            Rectangle dstRect = ScaleToFit(dstBitmap, this.TargetImageRect);
            TransitionDstImagePart(dstBitmap, transitionSeq[transitionParts], dstRect, transitionWidth);
            for (int i = 0; i < transitionParts; i++)
            {
                TransitionDstImagePart(dstBitmap, transitionSeq[i], dstRect, dstRect.Width / 2);
            }
        }

        private void TransitionDstImagePart(Bitmap dstBitmap, TransitionPart part, Rectangle dstRect, int partWidth)
        {
            // The hrw and hrh values carry the extra pixel of an odd size. A width of 601 gives
            // 300 and 301.
            int hw = dstRect.Width / 2, hrw = dstRect.Width - hw;
            int hh = dstRect.Height / 2, hrh = dstRect.Height - hh;
            Rectangle showRect;
            switch (part)
            {
                case TransitionPart.TOP_LEFT:
                    // Left parts grow from the left edge and show the columns just left of the
                    // centre. With width 600 and partWidth 120, columns 180 to 299 are drawn at x
                    // 0 to 119.
                    showRect = new Rectangle(dstRect.X, dstRect.Y, partWidth, hh);
                    TargetGgraphics.DrawImage(dstBitmap, showRect,
                        hw - partWidth, 0, showRect.Width, hh, GraphicsUnit.Pixel);
                    break;
                case TransitionPart.TOP_RIGHT:
                    // Right parts grow from the right edge and show the columns starting at the
                    // centre. With width 600 and partWidth 120, columns 300 to 419 start at x 479.
                    showRect = new Rectangle(dstRect.X + dstRect.Width - partWidth - 1, dstRect.Y, partWidth, hh);
                    TargetGgraphics.DrawImage(dstBitmap, showRect,
                        hrw, 0, showRect.Width, hh, GraphicsUnit.Pixel);
                    break;
                case TransitionPart.BOTTOM_LEFT:
                    // Bottom-left is placed one pixel above the halfway row.
                    showRect = new Rectangle(dstRect.X, dstRect.Y + hh - 1, partWidth, hrh);
                    TargetGgraphics.DrawImage(dstBitmap, showRect, 
                        hw - partWidth, hrh, showRect.Width, hrh, GraphicsUnit.Pixel);
                    break;
                case TransitionPart.BOTTOM_RIGHT:
                    // Bottom-right is placed using hrh, where the other parts use hh.
                    showRect = new Rectangle(dstRect.X + dstRect.Width - partWidth - 1, dstRect.Y + hrh - 1, partWidth, hrh);
                    TargetGgraphics.DrawImage(dstBitmap, showRect,
                        hrw, hrh, showRect.Width, hrh, GraphicsUnit.Pixel);
                    break;
            }
        }
    }
}
