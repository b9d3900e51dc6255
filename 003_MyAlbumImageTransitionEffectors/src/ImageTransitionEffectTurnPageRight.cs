using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
    /// <summary>
    /// Turns the right-hand half of the page over toward the left, revealing the new picture's
    /// right half underneath and its left half on the back of the turning page.
    /// </summary>
    class ImageTransitionEffectTurnPageRight : ImageTransitionEffectTurnPage
    {
        public ImageTransitionEffectTurnPageRight(Rectangle clientRectangle, Image srcImage, Image dstImage)
            :
            base(clientRectangle, srcImage, dstImage)
       {
           Rectangle destRect = ImageTransitionEffect.ScaleToFit(this.DstBitmap, TargetImageRect);
           // The hot spot starts BOOK_WIDTH right of the fitted picture's left edge at its bottom,
           // the corner the page is lifted by.
           hotSpot = new Circle (new Point (destRect.X + BOOK_WIDTH, destRect.Y + destRect.Height ),6);
            // create background Image for drawing using right side of new image
            nextUnderBitmap = new Bitmap(DstBitmap.Width / 2, DstBitmap.Height );
            Graphics grp = Graphics.FromImage(nextUnderBitmap);
            Rectangle subRect = new Rectangle(0, 0, destRect.Width / 2, destRect.Height);

            // Source x of subRect.Width takes the right half; with the left-half copy below, both
            // rely on destRect being half the bitmap width.
            grp.DrawImage(DstBitmap, subRect, subRect.Width, 0, subRect.Width, subRect.Height, GraphicsUnit.Pixel);
            grp.Dispose();

            //create underside image using left hand page of new image
            undersideBitmap = new Bitmap(DstBitmap.Width / 2, DstBitmap.Height);
            grp = Graphics.FromImage(undersideBitmap);

            grp.DrawImage(DstBitmap, subRect, 0, 0, subRect.Width, subRect.Height, GraphicsUnit.Pixel);
            grp.Dispose();
        }

        /// <summary>
        /// Each frame moves the hot spot MOVE_X_BY to the left and redraws the old picture, the
        /// revealed area, and the back of the turning page.
        /// </summary>
        protected override void GenerateResultImage4LeftOrRightTurn(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            double angle = 0; // in degrees
            double pageCurveAngleRadians = 0;

            // draw the src image on the background
            Rectangle srcRect = ImageTransitionEffect.ScaleToFit(srcBitmap, TargetImageRect);
            TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);

            Bitmap undersideBlock = new Bitmap(PAGE_WIDTH, PAGE_HEIGHT);

            // Draw area under the curl (this includes the hotSpot for drawing)
            hotSpot.translateOrigin(-MOVE_X_BY, 0);
            GraphicsPath pageUnderGraphicsPath = GetPageUnderGraphicsPath(currentXdistanceFromEdge, ref pageCurveAngleRadians, PAGE_HEIGHT, PAGE_WIDTH,false, TurnType. RightPageTurn);
            // The returned angle is named radians but is used here as degrees for the rotation
            // below.
            angle = 180 - 2 * pageCurveAngleRadians;

            // Move to top half of curled right hand page
            Matrix matrix = new Matrix();
            matrix.Translate(PAGE_SPINE, 0);// gap between LHS and RHS
            pageUnderGraphicsPath.Transform(matrix);

            // The caller's clip is kept so only this draw is limited to the revealed area.
            Region currentClip = TargetGgraphics.Clip;
            TargetGgraphics.Clip = new Region(pageUnderGraphicsPath);// limit draw to the graphics path of the LHS page
            TargetGgraphics.DrawImage(nextUnderBitmap, PAGE_SPINE, 0, nextUnderBitmap.Width, nextUnderBitmap.Height); // add RHS image
            TargetGgraphics.Clip = currentClip;  // restore clip

            matrix.Dispose();

            // second curved page - Right hand page (Active page)

            // first create a graphics path using the same pageCurveAngle as for the curled page to the left
            pageUnderGraphicsPath = GetPageUnderGraphicsPath(currentXdistanceFromEdge, ref pageCurveAngleRadians, PAGE_HEIGHT, PAGE_WIDTH, true, TurnType.RightPageTurn);

            // Draw the underside of this new hand page - ensure it don't try to draw it if it not visible
            RectangleF bounds = pageUnderGraphicsPath.GetBounds();
            // An empty path means the back of the page is not visible yet, so nothing is drawn for
            // it.
            if (bounds.Width > 0)
            {
                Graphics g = Graphics.FromImage(undersideBlock);
                g.Clip = new Region(pageUnderGraphicsPath);
                g.DrawImage(undersideBitmap, 0, 0, undersideBitmap.Width, undersideBitmap.Height);
                g.Dispose();

                matrix = new Matrix();
               
                // Translating before rotating pivots the page back about the hot spot; the +1
                // shifts it one pixel right.
                matrix.Translate(hotSpot.Origin.X+1, hotSpot.Origin.Y);
                matrix.Rotate((float)angle);

                Matrix curMatrix = TargetGgraphics.Transform;
                TargetGgraphics.Transform = matrix;// matrix order=append pr prepend doesn't seem to work as expected
                // so first translate before rotating so the hot spot is in the right place
                TargetGgraphics.DrawImage(undersideBlock, -currentXdistanceFromEdge, - PAGE_HEIGHT , undersideBlock.Width, undersideBlock.Height);
                TargetGgraphics.Transform = curMatrix;
    
            }
            if (undersideBlock != null)
            {
                undersideBlock.Dispose();
            }     
        }
    }
}
