/*
 * Base for page-turn effects that treat the destination as an open book split at its middle. The
 * constructor derives page sizes from the scaled destination. Each tick advances the fold by an
 * eighth of the destination width and hands drawing to the subclass, until the fold comes within
 * 30 pixels of the spine. GetPageUnderGraphicsPath builds the corner region the fold uncovers: a
 * triangle that becomes a trapezoid once it reaches the top of the page.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
	abstract class ImageTransitionEffectTurnPage : ImageTransitionEffect
	{
		protected enum TurnType
		{
			LeftPageTurn,
			RightPageTurn,
		}

		/// <summary>
		/// Set to true once the triangle outgrows the page height, and it stays true for all later
		/// frames of this effect.
		/// </summary>
		protected bool isPathTrapezoid = false;
		protected int currentXdistanceFromEdge = 0;
		protected int PAGE_SPINE = 0;
		protected int PAGE_WIDTH;
		protected int PAGE_HEIGHT;
		protected int BOOK_WIDTH;
		protected int PAGE_BOTTOM;

		protected int MOVE_X_BY = 100;

		protected Circle hotSpot = null;

		protected Bitmap nextUnderBitmap = null;
		protected Bitmap undersideBitmap = null;

		public ImageTransitionEffectTurnPage(Rectangle clientRectangle, Image srcImage, Image dstImage): base(clientRectangle, srcImage, dstImage,true)
		{
			
			PAGE_SPINE = DstBitmap.Width / 2;
			PAGE_WIDTH = DstBitmap.Width / 2;
			PAGE_HEIGHT = DstBitmap.Height;
			BOOK_WIDTH = DstBitmap.Width;
			Rectangle dstRect = ScaleToFit(DstBitmap, TargetImageRect);
			PAGE_BOTTOM = dstRect.Y + DstBitmap.Height;

			MOVE_X_BY = DstBitmap.Width / 8;
		}

		public static bool IsTrasitionPossible(Image srcImage, Image dstImage)
		{
			//see from direction of left to right,if the width of srcImage is greater than the dstImage
			//then it is impossibel to make transition, or there may be exception when creating clip rect
			return dstImage.Width >= srcImage.Width;
		}

		protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
		{
			// Example: an 800-pixel-wide destination gives a spine at 400 and steps of 100, so
			// frames are drawn at 100, 200 and 300, and the tick that reaches 400 ends the effect.
			currentXdistanceFromEdge += MOVE_X_BY;
			if ((currentXdistanceFromEdge + 30 >= PAGE_SPINE)
				|| (dstBitmap.Width < srcBitmap.Width))
			{
				//因为这种变换效果完成后必须是恢复到原始状态，不然会导致图像大小发生变化
				EndTransition();
				return;
			}
			GenerateResultImage4LeftOrRightTurn(srcBitmap, dstBitmap);
		}

		protected abstract void GenerateResultImage4LeftOrRightTurn(Bitmap srcBitmap, Bitmap dstBitmap);

		/// <summary>
		/// The fold angle a runs from 45 degrees at x = 0 to 90 degrees at x = width and is passed
		/// back through ref. The expression is evaluated in integers before it is stored, so x =
		/// 100 and width = 400 give 45 + 4500/400 = 56. An offset equal to width puts the region in
		/// the bottom-left corner; a zero offset puts it in the bottom-right corner.
		/// </summary>
		protected GraphicsPath GetPageUnderGraphicsPath(int x, ref double a, int height, int width, bool isUnderSide, TurnType type)
		{
			double u = 0;
			double h2 = 0;
			double h = 0;
			int offset = 0;

			GraphicsPath path = new GraphicsPath();
			if (((TurnType.RightPageTurn == type) && (isUnderSide)) || ((TurnType.LeftPageTurn == type) && !isUnderSide))
			{
				offset = width;
			}

			//a贴近于底部边缘和x轴的角度
			a=45 + 45* x/width;

			u = a * System.Math.PI / 180;

			//判断矩形变为三角形
			if (false == isPathTrapezoid)
			{
				h = x * System.Math.Tan(u);
				if (h > height)
				{
					isPathTrapezoid = true;
				}
			}

			if (isPathTrapezoid)
			{
				path.AddLine(new PointF(System.Math.Abs(width - x - offset), height), new PointF(width - offset, height));
				path.AddLine(new PointF(width - offset, height), new PointF(width - offset, 0));
				h2 = height / System.Math.Tan(u);
				path.AddLine(new Point(width - offset, 0), new PointF(System.Math.Abs(width - (x - (float)h2) - offset), 0));
				path.CloseFigure();
			}
			else
			{
				h = x * System.Math.Tan(u);
				path.AddLine(new PointF(System.Math.Abs(width - x - offset), height), new PointF(width - offset, height));
				path.AddLine(new PointF(width - offset, height), new PointF(width - offset, height - (float)h));
				path.CloseFigure();
			}

			return (path);
		}
	}
}
