/*
 * Reveals the destination through vertical bars every 48 pixels that widen by 8 pixels per frame.
 * Each frame first draws the source clipped to the fitted destination area, then the destination
 * clipped to the bars. transitionWidth goes 40, 32 and so on down to 0, giving bars 8 to 48 pixels
 * wide over six frames; reaching -8 ends the effect.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
	class ImageTransitionEffectVerticalBars : ImageTransitionEffect
	{
		const int INIT_WIDTH = 48;
		const int WIDTH_INTERVAL = 8;

		int transitionWidth = INIT_WIDTH;

		public ImageTransitionEffectVerticalBars(Rectangle clientRectangle, Image srcImage, Image dstImage)
			: base(clientRectangle, srcImage, dstImage, true)
		{
		}

		protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
		{
			transitionWidth -= WIDTH_INTERVAL;

			if ((null == srcBitmap) || ((transitionWidth) < 0))
			{
				EndTransition();
				return;
			}

			Rectangle targetImageRect = ScaleToFit(dstBitmap, TargetImageRect);
			Rectangle srcRect = ScaleToFit(srcBitmap, TargetImageRect);

			GraphicsPath path1 = new GraphicsPath();
			path1.AddRectangle(targetImageRect);
			TargetGgraphics.SetClip(path1);
			TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);

			GraphicsPath path2 = new GraphicsPath();
			int i = 0;
			// One extra bar covers the partial strip at the right edge. Bars start at the left
			// edge of the canvas, not of the fitted image.
			while (i < TargetImageRect.Width / INIT_WIDTH + 1)
			{
				Rectangle rect = new Rectangle(INIT_WIDTH * i, 0, INIT_WIDTH - transitionWidth, TargetImageRect.Height);
				path2.AddRectangle(rect);
				i++;
			}

			TargetGgraphics.SetClip(path2);
			TargetGgraphics.DrawImage(dstBitmap, targetImageRect, 0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel);
			path1.Dispose();
			path2.Dispose();
		}
	}
}
