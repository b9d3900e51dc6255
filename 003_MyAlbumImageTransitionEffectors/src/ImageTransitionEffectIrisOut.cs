/*
 * Reveals the destination through a centered rectangular hole that grows each frame. The
 * destination is drawn whole, then the four corners of the source are drawn around a hole of
 * transitionWidth by transitionHeight. The hole grows by a sixth of the source size per frame, and
 * the effect ends once the hole exceeds the source in either dimension.
 */
using System.Drawing;

namespace MyAlbum.ImageTransitionEffectors
{
	class ImageTransitionEffectIrisOut : ImageTransitionEffect
	{
		private int WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
		private int HEIGHT_INTERVAL = DEFAULT_TRANSITION_WIDTH;

		private int transitionWidth = DEFAULT_TRANSITION_WIDTH;
		private int transitionHeight = DEFAULT_TRANSITION_WIDTH;

		public ImageTransitionEffectIrisOut(Rectangle clientRectangle, Image srcImage, Image dstImage)
			: base(clientRectangle, srcImage, dstImage, true)
		{
			// Example: a 600x400 source gives steps of 100 and 66, so the hole grows from 50x50 to
			// 550x380 over six frames and the seventh tick ends the effect.
			WIDTH_INTERVAL = SrcBitmap.Width / DEFAULT_TRANSITION_TIMES;
			HEIGHT_INTERVAL = SrcBitmap.Height / DEFAULT_TRANSITION_TIMES;
		}

		protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
		{
			if ((transitionWidth > srcBitmap.Width)
				|| (transitionHeight > srcBitmap.Height))
			{
				EndTransition();
				return;
			}
			Rectangle targetImageRect = ScaleToFit(dstBitmap, TargetImageRect);
			TargetGgraphics.DrawImage(dstBitmap, targetImageRect, 0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel);
			Rectangle srcRect = ScaleToFit(srcBitmap, TargetImageRect);

			int centerX = srcRect.Width / 2;
			int centerY = srcRect.Height / 2;

			int halfWidth = transitionWidth / 2;
			int halfHeight = transitionHeight / 2;

			// Each corner spans from the image edge to the hole. It is copied from the same
			// position in the source, so the visible parts stay still.
			int width = centerX - halfWidth;
			int height = centerY - halfHeight;

			Rectangle leftUpRect = new Rectangle(srcRect.X, srcRect.Y, width, height);
			TargetGgraphics.DrawImage(srcBitmap, leftUpRect, 0, 0, width, height, GraphicsUnit.Pixel);

			Rectangle rightUpRect = new Rectangle(srcRect.X + centerX + halfWidth, srcRect.Y, width, height);
			TargetGgraphics.DrawImage(srcBitmap, rightUpRect, centerX + halfWidth, 0, width, height, GraphicsUnit.Pixel);

			Rectangle leftDownRect = new Rectangle(srcRect.X, srcRect.Y + centerY + halfHeight, width, height);
			TargetGgraphics.DrawImage(srcBitmap, leftDownRect, 0, centerY + halfHeight, width, height, GraphicsUnit.Pixel);

			Rectangle rightDownRect = new Rectangle(srcRect.X + centerX + halfWidth, srcRect.Y + centerY + halfHeight, width, height);
			TargetGgraphics.DrawImage(srcBitmap, rightDownRect, centerX + halfWidth, centerY + halfHeight, width, height, GraphicsUnit.Pixel);

			transitionWidth = transitionWidth + WIDTH_INTERVAL;
			transitionHeight = transitionHeight + HEIGHT_INTERVAL;
		}
	}
}
