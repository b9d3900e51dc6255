/*
 * Turns one image about the target's top-left corner while the other image stays in place behind
 * it. The constructor sets a starting angle of -90 or 90 and a step of one eighth of it. Each
 * GenerateResultImage call subtracts the step and ends the transition once the angle crosses zero.
 * Otherwise it clears to black, draws the still image, rotates the shared target graphics, draws
 * the moving image, and resets the transform. The destination swings in to upright, or the source
 * swings out from upright, depending on the RotationKind.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyAlbum.ImageTransitionEffectors
{
    class ImageTransitionEffectRotation : ImageTransitionEffect
    {
        public enum RotationKind
        {
            DST_IMAGE_CLOCKWISE, 
            DST_IMAGE_COUNTER_CLOCKWISE,
            SRC_IMAGE_CLOCKWISE,
            SRC_IMAGE_COUNTER_CLOCKWISE,
        }
        RotationKind rotationKind;
        float rotateAngle = 90;
        float ANGLE_INTERVAL = 10;

        public ImageTransitionEffectRotation(Rectangle clientRectangle, Image srcImage, Image dstImage, RotationKind rotationKind)
            :  base(clientRectangle, srcImage, dstImage, true) 
        {
            this.rotationKind = rotationKind;
            // Clockwise: the angle is -90 and the step -11.25, so the angle runs -78.75, -67.5 and
            // so on up to 0 over eight drawn frames. The ninth call reaches 11.25 and ends.
            // Counter-clockwise mirrors this from 90.
            rotateAngle = IsClockwise() ? -90 : 90;
            ANGLE_INTERVAL = rotateAngle / 8;
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            rotateAngle -= ANGLE_INTERVAL;

            bool shouldEndTransition = IsClockwise() ? (rotateAngle > 0 ) : (rotateAngle < 0);
            if ((srcBitmap == null) || shouldEndTransition)
            {
                EndTransition();
            }
            else
            {
                // Rotated drawing leaves parts of the target uncovered, so the previous frame is
                // wiped to black first.
                TargetGgraphics.FillRectangle(Brushes.Black, 0,0,TargetImageRect.Width, TargetImageRect.Height);

                if (RotateDstImage())
                {
                
                    Rectangle srcRect = ImageTransitionEffect.ScaleToFit(srcBitmap, TargetImageRect);
                    TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);
                    // RotateTransform turns about the graphics origin, the target's top-left
                    // corner, not the image center.
                    TargetGgraphics.RotateTransform(rotateAngle);

                    Rectangle destRect = ImageTransitionEffect.ScaleToFit(dstBitmap, TargetImageRect);
                    TargetGgraphics.DrawImage(dstBitmap, destRect, 0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel);

                    // Without this reset the rotation would carry into the next frame and into
                    // later drawing on the shared graphics.
                    TargetGgraphics.ResetTransform();
                }
                else
                {
                    Rectangle destRect = ImageTransitionEffect.ScaleToFit(dstBitmap, TargetImageRect);
                    TargetGgraphics.DrawImage(dstBitmap, destRect, 0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel);

                    // Clockwise gives 90 + (-78.75) = 11.25 on the first frame and 90 on the last.
                    // The source therefore starts near upright and swings out to a right angle.
                    // Counter-clockwise runs from -11.25 to -90.
                    float currentRotateAngle = (IsClockwise() ? 90 : -90) + rotateAngle;
                    TargetGgraphics.RotateTransform(currentRotateAngle);

                    Rectangle srcRect = ImageTransitionEffect.ScaleToFit(srcBitmap, TargetImageRect);
                    TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel);

                    TargetGgraphics.ResetTransform();
                }
            }
        }

        // Handle clockwise and counter-clockwise
        bool IsClockwise()
        {
            // Both clockwise kinds count, so the direction test is independent of which image
            // rotates.
            return ((rotationKind == RotationKind.DST_IMAGE_CLOCKWISE) || 
                (rotationKind == RotationKind.SRC_IMAGE_CLOCKWISE));
        }

        // Handle dst and src images
        bool RotateDstImage()
        {
            // True when the destination is the moving image and the source stays still behind it.
            return ((rotationKind == RotationKind.DST_IMAGE_CLOCKWISE) ||
                    (rotationKind == RotationKind.DST_IMAGE_COUNTER_CLOCKWISE));
        }
    }
}
