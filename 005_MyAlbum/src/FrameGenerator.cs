/*
 * Draws a frame band of the given thickness around the edge of a new w×h bitmap and shades it with
 * a 45-degree gradient from frameColor to a darker copy of it. The inner rectangle is cut out of
 * the fill region, so the interior keeps the new bitmap's initial pixels. The caller owns and must
 * dispose the returned bitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using MyAlbum;

namespace MyAlbum
{
	public class FrameGenerator
	{
        public static Bitmap GenGradientFrame(int w, int h, int frameThickness, Color frameColor)
        {
            Bitmap bitmap = new Bitmap(w, h);
            Graphics g    = Graphics.FromImage(bitmap);

            Rectangle outerRect = new Rectangle(0, 0, w, h);
            // The inner rectangle is the outer one shrunk by frameThickness on every side; for
            // example w=100, h=80 and thickness 10 give (10,10,80,60).
            Rectangle innerRect = new Rectangle(outerRect.X + frameThickness,
                                                outerRect.Y + frameThickness,
                                                outerRect.Width - (frameThickness*2),
                                                outerRect.Height - (frameThickness*2));

            // The fill region is the outer rectangle minus the inner one, so only the border band
            // is painted.
            Region frameRegion = new Region(outerRect);
            frameRegion.Exclude(innerRect);

            // This is the darker end of the gradient: each channel is scaled to 70% and truncated,
            // so R=200 becomes 140 and 255 becomes 178. Its alpha is forced to 255, while the
            // other end keeps frameColor's alpha.
            byte subR = (byte)(frameColor.R*0.7f);
            byte subG = (byte)(frameColor.G*0.7f);
            byte subB = (byte)(frameColor.B*0.7f);
            Color subColor = Color.FromArgb(255, (int)subR, (int)subG, (int)subB);
            // The gradient spans only a frameThickness square, and LinearGradientBrush tiles by
            // default, so the shading repeats along the band instead of running once across the
            // whole bitmap.
            LinearGradientBrush gradBrush  = new LinearGradientBrush(new Rectangle(0, 0, frameThickness, frameThickness), 
                                                                    frameColor, 
                                                                    subColor, 
                                                                    (float)(45));
            g.FillRegion(gradBrush, frameRegion);
            g.FillRectangle(Brushes.Transparent, innerRect);

            gradBrush.Dispose();
            frameRegion.Dispose();
            g.Dispose();
            return bitmap;
        }
    }
}
