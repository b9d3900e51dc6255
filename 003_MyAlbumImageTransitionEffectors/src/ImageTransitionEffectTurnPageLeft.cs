/*
 * Turns the left page of the book. Each frame redraws the source and shows the left half of the
 * destination in the bottom-left corner the fold uncovers. It then draws the back of the turning
 * page, cut from the right half of the destination and rotated about a hot spot that moves right
 * with the fold.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
	class ImageTransitionEffectTurnPageLeft : ImageTransitionEffectTurnPage
	{
		public ImageTransitionEffectTurnPageLeft(Rectangle clientRectangle, Image srcImage, Image dstImage)
			: base(clientRectangle, srcImage, dstImage)
		{

			Rectangle dstRect = ScaleToFit(DstBitmap, TargetImageRect);
			// The hot spot starts at the bottom-left corner of the fitted destination and moves
			// MOVE_X_BY per frame, the same step as the fold distance.
			hotSpot = new Circle(new Point(dstRect.X, dstRect.Y + dstRect.Height), 6);
			// Left half of the destination, shown under the fold.
			nextUnderBitmap = new Bitmap(DstBitmap.Width / 2, DstBitmap.Height);
			Graphics g = Graphics.FromImage(nextUnderBitmap);
			Rectangle rect = new Rectangle(0, 0, dstRect.Width / 2, dstRect.Height);
			g.DrawImage(DstBitmap, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel);
			g.Dispose();

			// Right half of the destination, used as the back of the turning page.
			undersideBitmap = new Bitmap(DstBitmap.Width / 2, DstBitmap.Height);
			g = Graphics.FromImage(undersideBitmap);
			g.DrawImage(DstBitmap, rect, rect.Width, 0, rect.Width, rect.Height, GraphicsUnit.Pixel);
			g.Dispose();
		}

		protected override void GenerateResultImage4LeftOrRightTurn(Bitmap srcBitmap, Bitmap dstBitmap)
		{
			Rectangle srcRect = ScaleToFit(srcBitmap, TargetImageRect);
			TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);

			double angle;
			double underSideAngle = 0;
			GraphicsPath path;
			RectangleF bounds;
			Bitmap turnPage = null;

			turnPage = new Bitmap(PAGE_WIDTH, PAGE_HEIGHT);

			hotSpot.translateOrigin(MOVE_X_BY, 0);
			path = GetPageUnderGraphicsPath(currentXdistanceFromEdge, ref underSideAngle, PAGE_HEIGHT, PAGE_WIDTH, false, TurnType.LeftPageTurn);
			// The page is rotated by minus (180 - 2a) degrees, so a = 56 gives -68.
			angle = -(180 - 2 * underSideAngle);
			// The clip is saved and restored so that only this draw is limited to the fold region.
			Region savedClip = TargetGgraphics.Clip;
			TargetGgraphics.Clip = new Region(path);
			TargetGgraphics.DrawImage(this.nextUnderBitmap, 0, 0, nextUnderBitmap.Width, nextUnderBitmap.Height);
			TargetGgraphics.Clip = savedClip;

			//创建纸张的背面
			path = GetPageUnderGraphicsPath(currentXdistanceFromEdge, ref underSideAngle, PAGE_HEIGHT, PAGE_WIDTH, true, TurnType.LeftPageTurn);
			bounds = path.GetBounds();

			if (bounds.Width > 0)
			{//通过这个判断以免掉出错
				Graphics g2 = Graphics.FromImage(turnPage);
				g2.Clip = new Region(path);
				g2.DrawImage(undersideBitmap, 0, 0, undersideBitmap.Width, undersideBitmap.Height);
				g2.Dispose();
				Matrix rotationMatrix = new Matrix();
				rotationMatrix.Translate(hotSpot.Origin.X - 1, hotSpot.Origin.Y);
				rotationMatrix.Rotate((float)angle);
				// The transform is swapped only for this draw. Drawing at y from -PAGE_HEIGHT to 0
				// puts the page's bottom edge on the rotated axis through the hot spot.
				Matrix saveMatrix = TargetGgraphics.Transform;
				TargetGgraphics.Transform = rotationMatrix;
				TargetGgraphics.DrawImage(turnPage, hotSpot.Origin.X - PAGE_WIDTH, -PAGE_HEIGHT, turnPage.Width, turnPage.Height);
				TargetGgraphics.Transform = saveMatrix;
			}

			if (turnPage != null)
			{
				turnPage.Dispose();
			}
		}

	}
}
