/*
 * Cross-fades from the source image to the destination by raising the destination's opacity on
 * each call. GenerateResultImage adds 0.2 to the alpha. It ends the transition when there is no
 * source bitmap or the alpha passes 1.0. Otherwise it calls GenerateResultImageFaster, which
 * redraws the source through DrawSrcImage2ResultImage and then overlays the scaled destination
 * through a color matrix that scales only alpha. GenerateResultImageSlower instead draws both
 * images with complementary alphas. GenerateResultImage does not call it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    public class ImageTransitionEffectFade : ImageTransitionEffect
    {
        const float ALPHA_VALUE_DELTA = 0.2f;
        /// <summary>
        /// Starts at the float default of 0, so the first frame draws the destination at 0.2.
        /// </summary>
        float dstImageAlphaValue;

        public ImageTransitionEffectFade(Rectangle clientRectangle, Image srcImage, Image dstImage)
            : base(clientRectangle, srcImage, dstImage, true)
        {
        }

        protected override void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            // The steps run 0.2, 0.4, 0.6, 0.8 and about 1.0. Float rounding decides whether the
            // fifth sum lands just above 1.0 and ends the transition instead of drawing.
            dstImageAlphaValue += ALPHA_VALUE_DELTA;

            if ((srcBitmap == null) || (dstImageAlphaValue > 1.0))
            {
                EndTransition();
                return;
            }

            // there are two ways to generage the fade src to dst, default to be the faster
            GenerateResultImageFaster(srcBitmap, dstBitmap);
        }

        // Draw src image to result image, and draw dst image to result image with alpha channel
        protected void GenerateResultImageFaster(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            // Draw the src image first
            DrawSrcImage2ResultImage(srcBitmap, dstBitmap, TargetImage);

            // Draw the dst image with alpha channel
            ColorMatrix myColorMatrix = new ColorMatrix(new float[][]{ 
                                   new float[]{1,0f,0f,0f,0f}, 
                                   new float[]{0,1,0f,0f,0f}, 
                                   new float[]{0f,0f,1,0f,0f}, 
                                   new float[]{0f,0f,0f,dstImageAlphaValue,0f}, 
                                   new float[]{0,0f,0f,0f,1}}); 
            // The matrix is the identity except for the alpha diagonal entry. That entry
            // multiplies each destination pixel's alpha by dstImageAlphaValue and leaves the color
            // channels unchanged.
            ImageAttributes myIA = new ImageAttributes();
            myIA.SetColorMatrix(myColorMatrix);
            // The destination is fitted to the target with the same helper as the source, so both
            // layers line up when the images share an aspect ratio.
            Rectangle destRect = ImageTransitionEffect.ScaleToFit(dstBitmap, TargetImageRect);
            TargetGgraphics.DrawImage(dstBitmap, destRect, 0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel, myIA);
            // The attributes are used by this one draw only, so they are released right after it.
            myIA.Dispose();
        }

        // src image is drawn with (1 - alpha), dst image is drawn with alpha
        protected void GenerateResultImageSlower(Bitmap srcBitmap, Bitmap dstBitmap)
        {
            // SourceOver blends each draw with what is already on the target instead of replacing
            // it. The two passes below depend on this.
            TargetGgraphics.CompositingMode = CompositingMode.SourceOver;
            ImageAttributes myIA = new ImageAttributes();

            // draw src image
            ColorMatrix myColorMatrix = new ColorMatrix(new float[][]{ 
                                   new float[]{1,0f,0f,0f,0f}, 
                                   new float[]{0,1,0f,0f,0f}, 
                                   new float[]{0f,0f,1,0f,0f}, 
                                   new float[]{0f,0f,0f,1f - dstImageAlphaValue,0f}, 
                                   new float[]{0,0f,0f,0f,1}}); 
            myIA.SetColorMatrix(myColorMatrix);

            Rectangle srcRect = ImageTransitionEffect.ScaleToFit(srcBitmap, TargetImageRect);
            // The source goes down at 1 - alpha: at alpha 0.4 it is drawn 60% opaque before the
            // destination is laid over it at 40%.
            TargetGgraphics.DrawImage(srcBitmap, srcRect, 0, 0, srcBitmap.Width, srcBitmap.Height, GraphicsUnit.Pixel, myIA);

            // draw dst image
            myColorMatrix = new ColorMatrix(new float[][]{ 
                                   new float[]{1,0f,0f,0f,0f}, 
                                   new float[]{0,1,0f,0f,0f}, 
                                   new float[]{0f,0f,1,0f,0f}, 
                                   new float[]{0f,0f,0f,dstImageAlphaValue,0f}, 
                                   new float[]{0,0f,0f,0f,1}}); 
            // The same ImageAttributes object is reused with the new matrix, so the second draw
            // picks up the destination's alpha rather than the source's.
            myIA.SetColorMatrix(myColorMatrix);
            Rectangle destRect = ImageTransitionEffect.ScaleToFit(dstBitmap, TargetImageRect);
            TargetGgraphics.DrawImage(dstBitmap, destRect, 0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel, myIA);
            myIA.Dispose();
        }
    }
}
