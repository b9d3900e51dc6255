/*
 * Draws the destination image, then covers it with 1-pixel vertical lines on every second column
 * in translucent white or gray. This runs in three phases over nine frames: gray spreads from the
 * left across the white lines, all lines stay gray, then gray lines are withdrawn from the right
 * until the bare image remains. No source bitmap is created.
 */
using System.Drawing;

namespace MyAlbum.ImageTransitionEffectors
{
	class ImageTransitionEffectHorizontalCurtains : ImageTransitionEffect
	{
		private const int CURTAIN_WIDTH = 1;
		private const int TRANSITION_TIMES = 3;
		private const int STAY_CURTAIN_TIMES = 2;
		/// <summary>
		/// Eight. The currentTransition values 0 to 8 each draw a frame, and the ninth tick ends
		/// the effect.
		/// </summary>
		private const int TOTAL_TRANSITION_TIMES = 2 * TRANSITION_TIMES + STAY_CURTAIN_TIMES;

		private Brush firstBrush = null;
		private Brush sendBrush = null;

		private int currentTransition;

		public ImageTransitionEffectHorizontalCurtains(Rectangle clientRectangle, Image srcImage, Image dstImage)
			: base(clientRectangle, srcImage, dstImage, false)
		{
			firstBrush = new SolidBrush(Color.FromArgb(180, Color.White));
			sendBrush = new SolidBrush(Color.FromArgb(180, Color.Gray));
		}

		protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
		{
			if (currentTransition > TOTAL_TRANSITION_TIMES)
			{
				EndTransition();
				return;
			}

			Rectangle dstRect = ScaleToFit(dstBitmap, TargetImageRect);
			TargetGgraphics.DrawImage(dstBitmap, dstRect, 0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel);

			// One line per two pixels of width; piece is how many lines change per step. Example:
			// a 600-pixel-wide destination gives 300 lines and a piece of 100, so frame 2 grays
			// the first 200 lines, frame 7 keeps 100 gray lines and frame 8 draws none.
			int count = dstBitmap.Width / 2;
			int piece = count / TRANSITION_TIMES;
			if (currentTransition <= TRANSITION_TIMES)
			{
				for (int verticalLineIndex = 0; verticalLineIndex < count; verticalLineIndex++)
				{
					Brush brush;
					if (verticalLineIndex < (piece * currentTransition))
					{
						brush = sendBrush;
					}
					else
					{
						brush = firstBrush;
					}
					TargetGgraphics.FillRectangle(brush, dstRect.X + 2 * verticalLineIndex, dstRect.Y, CURTAIN_WIDTH, dstRect.Height);
				}
			}
			else if ((currentTransition > TRANSITION_TIMES) && (currentTransition <= TOTAL_TRANSITION_TIMES - TRANSITION_TIMES))
			{
				for (int verticalLineIndex = 0; verticalLineIndex < count; verticalLineIndex++)
				{
					TargetGgraphics.FillRectangle(sendBrush, dstRect.X + 2 * verticalLineIndex, dstRect.Y, CURTAIN_WIDTH, dstRect.Height);
				}
			}
			else
			{
				int n = piece * (TOTAL_TRANSITION_TIMES - currentTransition);
				for (int verticalLineIndex = 0; verticalLineIndex < n; verticalLineIndex++)
				{
					TargetGgraphics.FillRectangle(sendBrush, dstRect.X + 2 * verticalLineIndex, dstRect.Y, CURTAIN_WIDTH, dstRect.Height);
				}
			}
			currentTransition++;
		}
	}
}
