/*
 * Adjusts a photo's colours. Each public method builds a 5×5 colour matrix from 0..100 slider
 * values, and ApplyColorMatrix applies it to a copy of the pixels, clamping each channel to
 * 0..255. It then draws that copy into a new bitmap, with a gamma set on ImageAttributes.
 * TransformImage chains brightness, contrast and optional grayscale into one matrix through
 * MultiplyMatrix, so a single pixel pass does them all. The caller's bitmap is not written, and
 * each call returns a new bitmap that the caller must dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;


namespace MyAlbum
{
	public static class ImageTransformer
	{
		// contrast, brightness and gamma: normal range [0..100]
		public static Bitmap TransformImage(Bitmap srcBitmap,
											int contrast,
                                            int brightness,
                                            int gamma,
											bool grayscale)
		{
			ColorMatrix colorMatrix =  CombinedColorMatrix(contrast, brightness, grayscale);
			// The slider maps to a gamma: 50 gives 1.0. Above 50 the excess over 1 is quadrupled,
			// so 75 gives 1.5+1.5 = 3.0 and 100 gives 5.0. Below 50 it falls linearly to a floor
			// of 0.1, reached at 5 and below.
			float gammaCorrection = (float)gamma / 50;
			if (gammaCorrection > 1)
				gammaCorrection = gammaCorrection + 3*(gammaCorrection -1);
			else if (gammaCorrection < 0.1f)
				gammaCorrection = 0.1f;

			return ApplyColorMatrix(srcBitmap, colorMatrix, gammaCorrection);
		}
 
		/// <summary>
		/// Pixels are treated as row vectors [R G B A 1] multiplied by the matrix, so row 4 adds an
		/// offset and column k gives output channel k. Returns a new bitmap of the source's size
		/// and disposes the copy, graphics and attributes it made.
		/// </summary>
		private static Bitmap ApplyColorMatrix(Bitmap srcBitmap,
												ColorMatrix colorMatrix,
												float gamma)
		{
			ImageAttributes imageAttributes = new ImageAttributes();
			Bitmap bmRet = new Bitmap(srcBitmap.Width, srcBitmap.Height);
			Graphics grRet = Graphics.FromImage(bmRet);
			// libgdiplus wraps a channel that the matrix takes below 0 or above 255 round instead
			// of clamping it, so the matrix is applied here pixel by pixel and clamped; only the
			// gamma is left to DrawImage.
			Bitmap matrixed = srcBitmap = new Bitmap(srcBitmap);
			// Locking as 32bppArgb gives 4 bytes per pixel in rows a multiple of 4 bytes wide, so
			// stepping by 4 through Stride×Height bytes visits every pixel. ReadWrite lets
			// UnlockBits put the edited bytes back into the copy.
			BitmapData data = matrixed.LockBits(new Rectangle(0, 0, matrixed.Width, matrixed.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			byte[] bytes = new byte[data.Stride * data.Height];
			Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
			// Mono's ColorMatrix indexer is slow, so the matrix is read once, before the pixel loop.
			float[,] matrix = new float[5, 5];
			for (int row = 0; row < 5; row++)
				for (int column = 0; column < 5; column++)
					matrix[row, column] = colorMatrix[row, column];
			float[] bgra = new float[4];
			for (int i = 0; i < bytes.Length; i += 4)
			{
				for (int c = 0; c < 4; c++)
					bgra[c] = bytes[i + c] / 255f;
				// The matrix's rows and columns are R, G, B, A and the added row; the bytes are B, G, R, A.
				for (int c = 0; c < 4; c++)
				{
					// Maps byte position to matrix column: B (0) → 2, G (1) → 1, R (2) → 0, A (3)
					// → 3. The sum below reads the input the same way, taking R from bgra[2] and B
					// from bgra[0].
					int column = c == 3 ? 3 : 2 - c;
					float value = bgra[2] * matrix[0, column] + bgra[1] * matrix[1, column] + bgra[0] * matrix[2, column]
						+ bgra[3] * matrix[3, column] + matrix[4, column];
					// Clamped to 0..1 and rounded to nearest: a value of 1.2 becomes 255, −0.3
					// becomes 0, and 0.5 becomes 127.5+0.5 = 128.
					bytes[i + c] = (byte)(Math.Max(0f, Math.Min(1f, value)) * 255 + 0.5f);
				}
			}
			// Copied back before UnlockBits; without it the copy keeps its unmatrixed pixels.
			Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
			matrixed.UnlockBits(data);
        
			imageAttributes.SetGamma(gamma);
			// srcBitmap now refers to the matrixed copy, so this draws the adjusted pixels 1:1 in
			// pixel units, with only the gamma from imageAttributes applied.
			grRet.DrawImage(srcBitmap,
							new Rectangle(0, 0, srcBitmap.Width, srcBitmap.Height),
							0, 0, srcBitmap.Width, srcBitmap.Height,
							GraphicsUnit.Pixel, imageAttributes);
			
			grRet.Dispose();
			imageAttributes.Dispose();
			matrixed.Dispose();

			return bmRet;
		}

		/// <summary>
		/// Brightness maps to an offset of (b−50)/50 added to R, G and B, so 50 adds nothing while
		/// 0 and 100 give −1 and +1. Contrast maps to a scale of c/50, so 50 is 1.0.
		/// </summary>
		private static ColorMatrix CombinedColorMatrix(int contrast, int brightness, bool grayscale)
		{
			//the brightness transform
			float fBright = (float)(brightness - 50) / 50;
			ColorMatrix matBrightness = new ColorMatrix(
				new float[][]
				{
					new float[] { 1, 0, 0, 0, 0 },
					new float[] { 0, 1, 0, 0, 0 },
					new float[] { 0, 0, 1, 0, 0 },
					new float[] { 0, 0, 0, 1, 0 },
					new float[] { fBright, fBright, fBright, 0, 1 },
				}
				);

			//the contrast transform
			float fCont = (float)contrast / 50;
			ColorMatrix matContrast =  new ColorMatrix(
				new float[][]
				{
					new float[] { fCont, 0, 0, 0, 0 },
					new float[] { 0, fCont, 0, 0, 0 },
					new float[] { 0, 0, fCont, 0, 0 },
					new float[] { 0, 0, 0, 1, 0 },
					new float[] { 0.0001f, 0.0001f, 0.0001f, 0, 1 }
				}
				);

			// With row vectors, v·(B·C) applies brightness first and then contrast, so contrast
			// also scales the brightness offset. For example, red 0.5 with brightness 75 (+0.5)
			// and contrast 75 (×1.5) gives (0.5+0.5)·1.5 + 0.0001 ≈ 1.5, which is clamped to 255.
			ColorMatrix matResult = MultiplyMatrix(matBrightness, matContrast);

			if (grayscale)
			{
				ColorMatrix matGrayscale = new ColorMatrix(
					new float[][]
					{
						new float[] { 0.309f,  0.309f,  0.309f,  0,  0 },
						new float[] { 0.609f,  0.609f,  0.609f,  0,  0 },
						new float[] { 0.082f,  0.082f,  0.082f,  0,  0 },
						new float[] { 0,	  0,       0,       1, 0 },
						new float[] { 0,	  0,       0,       0, 1 }
					}
					);
				// Grayscale is applied last, after brightness and contrast. Its weights for each
				// output channel sum to 1, so white stays white and R, G and B come out equal.
				matResult = MultiplyMatrix(matResult, matGrayscale);
			}

			return matResult;
		}

		/// <summary>
		/// Standard product: matRet[i,j] is row i of matrix1 dotted with column j of matrix2.
		/// </summary>
		private static ColorMatrix MultiplyMatrix(ColorMatrix matrix1, ColorMatrix matrix2)
		{
			ColorMatrix matRet = new ColorMatrix();
			// One column of matrix2 is copied out first; matRet is a separate matrix, so the
			// inputs are never written.
			float[] aCol = new float[5];
        
			for(int j = 0; j <= 4; j++)
			{
				int i;
				for(i = 0; i <= 4; i++)
					aCol[i] = matrix2[i,j];
				for(i = 0; i <= 4; i++)
				{
					float fRes = 0;
					for(int k = 0; k <= 4; k++)
						fRes += matrix1[i,k]*aCol[k];
					matRet[i,j] = fRes;
				}
			}
			return matRet;

		}


		public static Bitmap ApplyGrayScale(Bitmap srcBitmap)
		{
			ColorMatrix colorMatrix = new ColorMatrix(
				new float[][]
				{
					new float[] { 0.309f,  0.309f,  0.309f,  0,  0 },
					new float[] { 0.609f,  0.609f,  0.609f,  0,  0 },
					new float[] { 0.082f,  0.082f,  0.082f,  0,  0 },
					new float[] { 0,	  0,       0,       1, 0 },
					new float[] { 0,	  0,       0,       0, 1 }
				}
				);
            
			return ApplyColorMatrix(srcBitmap, colorMatrix, 1);
		}

		public static Bitmap ApplyGrayScale2(Bitmap srcBitmap)
		{
			// Equal weights of 0.333 sum to 0.999, so white comes out at 0.999·255+0.5 ≈ 255.2 and
			// is stored as 255.
			ColorMatrix colorMatrix = new ColorMatrix(
				new float[][]
				{
					new float[] { 0.333f,  0.333f,  0.333f,  0,  0 },
					new float[] { 0.333f,  0.333f,  0.333f,  0,  0 },
					new float[] { 0.333f,  0.333f,  0.333f,  0,  0 },
					new float[] { 0,	  0,       0,       1, 0 },
					new float[] { 0,	  0,       0,       0, 1 }
				}
				);
            
			return ApplyColorMatrix(srcBitmap, colorMatrix, 1);
		}

		public static Bitmap ApplyContrast(Bitmap srcBitmap, int contrast)
		{
			// Same contrast scale as in TransformImage, applied alone with gamma 1.
			float fCont = (float)contrast / 50;
			ColorMatrix matContrast =  new ColorMatrix(
				new float[][]
				{
					new float[] { fCont, 0, 0, 0, 0 },
					new float[] { 0, fCont, 0, 0, 0 },
					new float[] { 0, 0, fCont, 0, 0 },
					new float[] { 0, 0, 0, 1, 0 },
					new float[] { 0.0001f, 0.0001f, 0.0001f, 0, 1 }
				}
				);
			return ApplyColorMatrix(srcBitmap, matContrast, 1);
		}

		public static Bitmap ApplyBrightness(Bitmap srcBitmap, int brightness)
		{
			//the brightness transform
			float fBright = (float)(brightness - 50) / 50;
			ColorMatrix matBrightness = new ColorMatrix(
				new float[][]
				{
					new float[] { 1, 0, 0, 0, 0 },
					new float[] { 0, 1, 0, 0, 0 },
					new float[] { 0, 0, 1, 0, 0 },
					new float[] { 0, 0, 0, 1, 0 },
					new float[] { fBright, fBright, fBright, 0, 1 }
				}
				);
			return ApplyColorMatrix(srcBitmap, matBrightness, 1);
		}

		public static Bitmap ApplyGamma(Bitmap srcBitmap, int gamma)
		{
			float fGamma = (float)gamma / 50;
			if (fGamma > 1)
				fGamma = fGamma + 3*(fGamma -1);
			else if (fGamma < 0.1f)
				fGamma = 0.1f;

			// With the identity matrix each byte b goes through b/255·255+0.5 and truncates back
			// to b, so only the gamma changes the pixels.
			ColorMatrix matEmpty = new ColorMatrix(
				new float[][]
				{
					new float[] { 1, 0, 0, 0, 0 },
					new float[] { 0, 1, 0, 0, 0 },
					new float[] { 0, 0, 1, 0, 0 },
					new float[] { 0, 0, 0, 1, 0 },
					new float[] { 0, 0, 0, 0, 1 }
				}
				);

			return ApplyColorMatrix(srcBitmap, matEmpty, fGamma);
		}
	}
}
