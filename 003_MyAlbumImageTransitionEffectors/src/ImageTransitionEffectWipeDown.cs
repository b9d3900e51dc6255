using System.Drawing;

namespace MyAlbum.ImageTransitionEffectors
{
	class ImageTransitionEffectWipeDown : ImageTransitionEffect
	{
		int rectHeight;
		int HEIGHT_INTERVAL = DEFAULT_TRANSITION_WIDTH;
		private bool usingNormalEffect = true;
		//============================================================
		/// <summary>
		/// 
		/// </summary>
		/// <param name="normalEffect"> if the start image is been put into the image</param>
		//============================================================
		public ImageTransitionEffectWipeDown(Rectangle clientRectangle, Image srcImage, Image dstImage, bool normalEffect)
			: base(clientRectangle, srcImage, dstImage, normalEffect)
		{
			// Six steps reveal the full height. The transition ends as soon as rectHeight reaches
			// the height, so the final full frame is never drawn here.
			HEIGHT_INTERVAL = DstBitmap.Height / DEFAULT_TRANSITION_TIMES;
			usingNormalEffect = normalEffect;
		}

		protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
		{
			rectHeight = rectHeight + HEIGHT_INTERVAL;
			// This check must come before drawing. A source row offset of dstBitmap.Height minus
			// rectHeight that goes negative would make the draw fail.
			if (rectHeight >= dstBitmap.Height)
			{//must judge here, or when clientWidth/clientHeight is extraordinary the below judge will crush
			 //because print bound is not same
				EndTransition();
				return;
			}

			Rectangle dstRect = ScaleToFit(dstBitmap, TargetImageRect);
			if (usingNormalEffect)
			{
				Rectangle srcRect = ScaleToFit(srcBitmap, TargetImageRect);
				TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);
				dstRect.Height = rectHeight;
			}

			// Takes the bottom rectHeight rows, so the image appears to slide down from the top
			// edge.
			// libgdiplus ignores the size of a source rectangle given to DrawImage, so the strip is
			// cut out first and drawn into the rectangle.
			using (Bitmap strip = dstBitmap.Clone(new Rectangle(0, dstBitmap.Height - rectHeight, dstBitmap.Width, rectHeight), dstBitmap.PixelFormat))
			{
				TargetGgraphics.DrawImage(strip, dstRect);
			}
		}
	}
}
