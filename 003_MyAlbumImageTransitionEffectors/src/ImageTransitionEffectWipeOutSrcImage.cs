/*
 * Wipes the source image away one quarter at a time, exposing the destination drawn behind it. The
 * shared counters come from ImageTransitionEffectWipeImageParts. transitionSeq orders the
 * quarters, transitionParts indexes the quarter now shrinking, and transitionWidth says how far it
 * has shrunk. Each call clears to black, draws the destination, draws the current quarter narrowed
 * by transitionWidth and the later quarters in full. Quarters already wiped are left out. The
 * transition ends after the fourth quarter.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectWipeOutSrcImage : ImageTransitionEffectWipeImageParts
    {
        public ImageTransitionEffectWipeOutSrcImage(Rectangle clientRectangle, Image srcImage, Image dstImage)
            : base(clientRectangle, srcImage, dstImage, TransitionImageKind.SRC_IMAGE)
        {
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            // Without a source there is nothing to wipe, so the transition ends at once.
            if (srcBitmap == null)
            {
                EndTransition();
                return;
            }

            transitionWidth += WIDTH_INTERVAL;
            // Half the source width is a full quarter: with a width of 800, the counter resets and
            // the next quarter starts after it reaches 400.
            if (transitionWidth >= (srcBitmap.Width / 2))
            {
                transitionParts++;
                transitionWidth = 0;
            }

            // Also keeps transitionParts within transitionSeq's four entries before it is used as
            // an index below.
            if ((transitionParts > 3) ||
                (transitionParts == 3) && (transitionWidth >= (srcBitmap.Width / 2)))
            {
                EndTransition();
            }
            else
            {
                // The fitted images need not fill the target, so the previous frame is cleared
                // first.
                TargetGgraphics.FillRectangle(Brushes.Black, TargetImageRect);

                Rectangle destRect = ImageTransitionEffect.ScaleToFit(dstBitmap, TargetImageRect);
                // Using destRect's size as the source size copies destination pixels one to one
                // from the top-left corner rather than scaling the whole image.
                TargetGgraphics.DrawImage(dstBitmap, destRect, 0, 0, destRect.Width, destRect.Height, GraphicsUnit.Pixel);
   
                Rectangle srcRect = ImageTransitionEffect.ScaleToFit(srcBitmap, TargetImageRect);
                TransitionSrcImagePart(srcBitmap, transitionSeq[transitionParts], srcRect, transitionWidth);
                // Quarters after the current one are drawn whole, with a width reduction of 0.
                for (int partIndex = transitionParts + 1; partIndex < 4; ++partIndex)
                {
                    TransitionSrcImagePart(srcBitmap, transitionSeq[partIndex], srcRect, 0);
                }
            }
        }

        /// <summary>
        /// Left quarters keep their left edge and lose width from the right. Right quarters move
        /// their left edge right by partWidth. Each quarter therefore retreats toward its outer
        /// side. With a srcRect width of 800 and a partWidth of 100, each quarter is 300 wide, and
        /// the right ones start 500 in.
        /// </summary>
        private void TransitionSrcImagePart(Bitmap srcBitmap, TransitionPart part, Rectangle srcRect, int partWidth)
        {
            Rectangle destRect;
            switch (part)
            {
                case TransitionPart.TOP_LEFT:
                    destRect = new Rectangle(srcRect.X, srcRect.Y, 
                        srcRect.Width/2- partWidth, srcRect.Height / 2);
                    TargetGgraphics.DrawImage(srcBitmap, destRect, 0, 0, destRect.Width, destRect.Height, GraphicsUnit.Pixel);
                    break;
                case TransitionPart.TOP_RIGHT:
                    destRect = new Rectangle(srcRect.X + srcRect.Width / 2 + partWidth, srcRect.Y,
                        srcRect.Width / 2 - partWidth, srcRect.Height / 2);
                    // The source offset uses srcRect's size as bitmap pixel coordinates, so the
                    // quarter is copied unscaled from the matching position.
                    TargetGgraphics.DrawImage(srcBitmap, destRect, srcRect.Width/2+partWidth, 0,
                        destRect.Width, destRect.Height, GraphicsUnit.Pixel);
                    break;
                case TransitionPart.BOTTOM_LEFT:
                    destRect = new Rectangle(srcRect.X, srcRect.Y + srcRect.Height / 2,
                        srcRect.Width / 2 - partWidth, srcRect.Height / 2);
                    TargetGgraphics.DrawImage(srcBitmap, destRect, 0, srcRect.Height/2,
                        destRect.Width, destRect.Height, GraphicsUnit.Pixel);
                    break;
                case TransitionPart.BOTTOM_RIGHT:
                    destRect = new Rectangle(srcRect.X + srcRect.Width / 2 + partWidth, srcRect.Y + srcRect.Height / 2,
                        srcRect.Width / 2 - partWidth, srcRect.Height / 2);
                    TargetGgraphics.DrawImage(srcBitmap, destRect, srcRect.Width/2+partWidth, srcRect.Height/2,
                        destRect.Width, destRect.Height, GraphicsUnit.Pixel);
                    break;
            }
        }
    }
}
