/*
 * Shows the destination image under thin horizontal stripes on every other row. The stripes first
 * turn from gray to white in thirds, then stay all white, then disappear from the bottom up. Each
 * GenerateResultImage call draws the scaled destination, chooses the phase from the frame counter,
 * fills the stripes, and advances the counter. The transition ends once the counter passes
 * TOTAL_TRANSITION_TIMES.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectVerticalCurtains : ImageTransitionEffect
    {
        const int CURTAIN_HEIGHT = 1;
        const int TRANSITION_TIMES = 3;
        const int STAY_CURTAIN_TIMES = 2;
        /// <summary>
        /// This sums to 8, so frames 0 to 8 are drawn and the tenth call ends the transition.
        /// </summary>
        const int TOTAL_TRANSITION_TIMES = TRANSITION_TIMES + TRANSITION_TIMES + STAY_CURTAIN_TIMES;
        Brush firstBrush;
        Brush secondBrush;
        int currentTransition;

        public ImageTransitionEffectVerticalCurtains(Rectangle clientRectangle, Image srcImage, Image dstImage)
            : base(clientRectangle, srcImage, dstImage, false)
        {
            // Alpha 180 keeps both stripe colors partly see-through over the destination image.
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

            Rectangle destRect = ImageTransitionEffect.ScaleToFit(dstBitmap, TargetImageRect);
            TargetGgraphics.DrawImage(dstBitmap, destRect, 0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel);

            // The stripe count comes from the bitmap height, not the fitted rectangle: a 600-pixel
            // height gives 300 stripes, and 100 of them change per phase step.
            int totalCurtains = (dstBitmap.Height / 2) / CURTAIN_HEIGHT;
            int curtainsPerTransition = totalCurtains / TRANSITION_TIMES;
            if (currentTransition <= TRANSITION_TIMES)
            {
                for (int curtainIndex = 0; curtainIndex < totalCurtains; ++curtainIndex)
                {
                    Brush brushToUse;
                    // Frame 0 leaves every stripe gray. Frame 1 whitens the first 100 and frame 3
                    // whitens all 300, when the count divides evenly.
                    if (curtainIndex < (curtainsPerTransition * currentTransition))
                    {
                        brushToUse = secondBrush;
                    }
                    else
                    {
                        brushToUse = firstBrush;
                    }

                    TargetGgraphics.FillRectangle(brushToUse, destRect.X, destRect.Y + (CURTAIN_HEIGHT * curtainIndex * 2), 
                        destRect.Width, CURTAIN_HEIGHT);
                }
            }
            else if (currentTransition > TRANSITION_TIMES && currentTransition <= (TRANSITION_TIMES + STAY_CURTAIN_TIMES))
            {
                // Frames 4 and 5 hold every stripe white.
                for (int curtainIndex = 0; curtainIndex < totalCurtains; ++curtainIndex)
                {
                    TargetGgraphics.FillRectangle(secondBrush, destRect.X, destRect.Y + (CURTAIN_HEIGHT * curtainIndex * 2),
                        destRect.Width, CURTAIN_HEIGHT);
                }
            }
            else            
            {
                // Frames 6, 7 and 8 draw 200, 100 and 0 white stripes. The bottom stripes go first
                // because drawing always starts at index 0.
                int curtainCountToDraw = (int)curtainsPerTransition * (TOTAL_TRANSITION_TIMES - currentTransition);
                for (int curtainIndex = 0; curtainIndex < curtainCountToDraw; ++curtainIndex)
                {
                    TargetGgraphics.FillRectangle(secondBrush, destRect.X, destRect.Y + (CURTAIN_HEIGHT * curtainIndex * 2),
                        destRect.Width, CURTAIN_HEIGHT);
                }
            }

            ++currentTransition;
        }
    }
}
