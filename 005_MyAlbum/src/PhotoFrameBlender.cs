/*
 * Tints a grayscale frame image and lays it over a photo. MakePhotoFrame repaints every pixel in
 * the frame color and turns its brightness into transparency. BlendPhotoFrame copies the photo and
 * draws that tinted frame over the copy, stretched to the photo's size.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace MyAlbum
{
	public class PhotoFrameBlender
	{
        /// <summary>
        /// Every output pixel gets exactly frameColor's RGB, and only alpha varies, so dark parts
        /// of the frame become opaque color and light parts become see-through. The method needs
        /// the project to allow unsafe code.
        /// </summary>
        public static unsafe Bitmap MakePhotoFrame(Image grayScaleFrame, Color frameColor)
        {
            byte r = frameColor.R;
            byte g = frameColor.G;
            byte b = frameColor.B;

            // Work on a copy, so the caller's frame image is never modified; the caller owns the
            // returned bitmap.
            Bitmap bitmap = new Bitmap(grayScaleFrame);

            // Locking as Format32bppArgb gives 4 bytes per pixel, in blue, green, red, alpha
            // order, whatever the source format is.
            BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                                    ImageLockMode.ReadWrite,
                                                    PixelFormat.Format32bppArgb);
            byte alpha = 0;
            byte* pPixel = (byte*)(void*)bmpData.Scan0;
            for (int y = 0; y < bmpData.Height; y++)
            {
                for (int x = 0; x < bmpData.Width; x++)
                {
                    // The alpha is the inverted average of B, G and R. Black (0,0,0) gives 255,
                    // white gives 0, and (90,120,150) averages 120 and gives 135. The old alpha is
                    // ignored.
                    alpha = (byte)((255 - ((pPixel[0] + pPixel[1] + pPixel[2])/3)));
                    pPixel[0] = b;
                    pPixel[1] = g;
                    pPixel[2] = r;
                    pPixel[3] = alpha;

                    pPixel += 4;
                }

                // This skips any row padding the stride adds beyond Width*4 bytes, so the next row
                // starts at its true address.
                pPixel += bmpData.Stride - (bmpData.Width * 4);
            }

            bitmap.UnlockBits(bmpData);

            return bitmap;
        }

        public static Bitmap BlendPhotoFrame(Image photoImage, Image grayScaleFrame, Color frameColor)
        {                       
            Bitmap bitmap = new Bitmap(photoImage);            

            // Only RGB is tested, so pure black with any alpha counts. In that case, or when there
            // is no frame, the result is a plain copy of the photo.
            bool bBlack = (frameColor.R == 0 && frameColor.G == 0 && frameColor.B == 0);
            if (grayScaleFrame != null && !bBlack )
            {
                Bitmap patternBitmap = PhotoFrameBlender.MakePhotoFrame(grayScaleFrame, frameColor);
                Graphics graph = Graphics.FromImage(bitmap);
                // The frame is scaled to cover the whole photo; for example, a 400x300 frame on an
                // 800x600 photo is drawn at twice its size.
                graph.DrawImage(patternBitmap,
                    new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    0, 0,
                    patternBitmap.Width, patternBitmap.Height,
                    GraphicsUnit.Pixel);

                patternBitmap.Dispose();
                graph.Dispose();
            }
     
            return bitmap;
        }
    }
}
