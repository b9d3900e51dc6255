/*
 * Shows the destination image under a colored veil that thins each frame. The constructor picks
 * one of six colors at random. Each GenerateResultImage call draws the scaled destination, fills
 * the same rectangle with that color at a falling alpha, and advances a frame counter. The
 * transition ends once the counter passes TOTAL_TRANSITION_TIMES, after nine drawn frames.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectFadeColor : ImageTransitionEffect
    {
        const int BASE_ALPHA = 100;
        const int ALPHA_STEPS = 18;
        const int TOTAL_TRANSITION_TIMES = 8;

        const int COLOR_NUM = 6;
        Color[] colors = new Color[COLOR_NUM] { Color.White, Color.Yellow, Color.Green, Color.Blue ,Color.Pink , Color.Cyan };
        Color currentColor;
        int currentTransition;

        public ImageTransitionEffectFadeColor(Rectangle clientRectangle, Image srcImage, Image dstImage)
            : base(clientRectangle, srcImage, dstImage, false)
        {
            // Random.Next treats its upper bound as exclusive, so the index stays within 0 to 5.
            currentColor = colors[s_random.Next(0, COLOR_NUM)];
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

            // Frame 0 gives 100 + 18 * 8 = 244 and frame 8 gives 100. The alpha stays within
            // Color.FromArgb's 0 to 255 range, and the tint is still present on the last frame.
            int curAlpha = BASE_ALPHA + ALPHA_STEPS * (TOTAL_TRANSITION_TIMES - currentTransition);
            Color curColor = Color.FromArgb(curAlpha, currentColor);
            Brush curBrush = new SolidBrush(curColor);
            TargetGgraphics.FillRectangle(curBrush, destRect);
            curBrush.Dispose();

            ++currentTransition;
        }
    }
}
