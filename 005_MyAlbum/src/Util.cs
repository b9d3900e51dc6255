/*
 * Static helpers for an image album: scaling thumbnails, mapping a selection drawn on a displayed
 * image back to image pixels, saving JPEGs, moving folders through the shell, setting the desktop
 * wallpaper, and encrypting or decrypting files. Setting the wallpaper chains
 * GenerateWallPaperImage, ClipToFit, CropImage and CreateThumbnail, then writes a bitmap, sets a
 * registry value and calls the Win32 function. The three encryption methods share the key from
 * GetPrivateKey, which is also passed as the IV, so a file written by EncryptFile can be read back
 * by DecryptFile or ImageFromEncryptedFile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;


namespace MyAlbum
{
	/// Summary description for Util.
	public class Util
	{


		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern bool SystemParametersInfo(
				int uAction, 
				int uParam, 
				string lpvParam, 
				int fuWinIni);



		// Callback for the function 
		// GetThumbnailImage() 
		// Here we will return alayws true
		private static bool ThumbnailCallback()
		{
			return true;
		}

		public static System.Drawing.Image CreateThumbnail(System.Drawing.Image originalImage)
		{
			// Uses a default thumbnail height of 80 pixels.
			return CreateThumbnail(originalImage, 80);

		}

		// Another implementation
		public static System.Drawing.Image CreateThumbnail(System.Drawing.Image originalImage, 
			int imageHeight)
		{

			// Width follows the source aspect ratio: a 400x300 image at height 80 gives a ratio of
			// 1.333 and a width of (int)106.67 = 106.
			float imageRatio = (float) originalImage.Width / (float) originalImage.Height;
			int imageWidth = (int) (imageHeight * imageRatio);


			System.Drawing.Image thumbnailImage = 
				originalImage.GetThumbnailImage(imageWidth, imageHeight, 
				new System.Drawing.Image.GetThumbnailImageAbort(MyAlbum.Util.ThumbnailCallback), 
				IntPtr.Zero);

			return thumbnailImage;
		}

		/// <summary>
		/// Linear search over the installed encoders by exact MIME string. Returns the first match,
		/// or null when nothing matches.
		/// </summary>
		private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(String mimeType)
		{
			int j;
			System.Drawing.Imaging.ImageCodecInfo[]encoders;
			encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			for(j = 0; j < encoders.Length; ++j)
			{
				if(encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			return null;
		}

		public static void WriteImageLossless(System.Drawing.Image picture, string filename)
		{

			// One slot, filled below with the quality setting; the image is saved as JPEG, not in
			// a lossless format.
			System.Drawing.Imaging.EncoderParameters encoderParams = 
				new System.Drawing.Imaging.EncoderParameters(1); 

			System.Drawing.Imaging.Encoder _encoder; 
			System.Drawing.Imaging.EncoderParameter _encoderParam;
			_encoder = System.Drawing.Imaging.Encoder.Quality;

			// Use 98 level => almost identical images
			_encoderParam = new System.Drawing.Imaging.EncoderParameter(_encoder, 98L);  
			encoderParams.Param[0] = _encoderParam;

			// Get the appropriate image encoder
			System.Drawing.Imaging.ImageCodecInfo jpegEncoderInfo = GetEncoderInfo("image/jpeg");

			// Save the image
			picture.Save(filename, jpegEncoderInfo, encoderParams); 
		}

		public static System.Drawing.Image CropImage(System.Drawing.Image image,
			System.Drawing.Rectangle cropRect,
			System.Drawing.Rectangle boundRect)
		{

			// boundRect is the size the image is shown at, and cropRect is in those display
			// coordinates. Dividing by these ratios maps it to image pixels: a 2000-wide image
			// shown 500 wide gives ratio_w 0.25, so a crop X of 100 becomes 400.
			float ratio_w = (float) boundRect.Width / (float) image.Width;
			float ratio_h = (float) boundRect.Height / (float) image.Height;

			System.Drawing.Rectangle sourceRect = new System.Drawing.Rectangle(
				(int) (cropRect.X / ratio_w), 
				(int) (cropRect.Y / ratio_h), 
				(int) (cropRect.Width / ratio_w), 
				(int) (cropRect.Height / ratio_h));

			// The destination has the same size as the source, placed at the origin, so DrawImage
			// copies pixels 1:1 without scaling.
			System.Drawing.Rectangle destRect = sourceRect;
			destRect.Location = new System.Drawing.Point(0, 0);

			System.Drawing.Bitmap cropBitMap = new Bitmap(
				destRect.Width, destRect.Height, 
				System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			// Copying the source DPI keeps the crop's physical size the same as the original's.
			cropBitMap.SetResolution(image.HorizontalResolution, image.VerticalResolution);

			Graphics graphics = Graphics.FromImage(cropBitMap);
			graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			graphics.DrawImage(image, destRect, sourceRect, GraphicsUnit.Pixel);

			// Only the Graphics is released here; the caller owns the returned bitmap.
			graphics.Dispose();

			return cropBitMap;
		}

		public static void MoveDirectory(IWin32Window ownerWindow,string sourceDirectory, string destinationDirectory)
		{
			ShellLib.ShellFileOperation fo = new ShellLib.ShellFileOperation();
			
			// One-element arrays pair the single source path with its destination.
			string[] f = new string[1];
			string[] t = new string[1];

			f[0] = sourceDirectory;
			t[0] = destinationDirectory;

			fo.Operation = ShellLib.ShellFileOperation.FileOperations.FO_MOVE;
			fo.OwnerWindow = ownerWindow.Handle;
			fo.SourceFiles = f;
			fo.DestFiles = t;

			fo.DoOperation();
		}

		public static System.Drawing.Rectangle ClipToFit(System.Drawing.Image image, System.Drawing.Rectangle targetArea)
		{
			// Comparing aspect ratios picks which side to trim. For a 1000x1000 image and a
			// 1920x1080 target, 1.778 > 1, so the height becomes (int)(1000/1.778) = 562 and the
			// band starts at y = (1000-562)/2 = 219.
			float targetRatio = (float) targetArea.Width / (float) targetArea.Height;
			float imageRatio = (float) image.Width / (float) image.Height;

			System.Drawing.Rectangle cropArea;

			if (targetRatio > imageRatio)
			{
				int imageNewHeight = (int) (image.Width / targetRatio);
				cropArea = new System.Drawing.Rectangle(0, (image.Height - imageNewHeight) / 2, image.Width, imageNewHeight);
			}
			else
			{
				int imageNewWidth = (int) (image.Height * targetRatio);
				cropArea = new System.Drawing.Rectangle((image.Width - imageNewWidth) / 2, 0, imageNewWidth, image.Height);
			}

			return cropArea;
		}

		private static Bitmap GenerateWallPaperImage(System.Drawing.Image image)
		{
			Rectangle screenSize = Screen.PrimaryScreen.Bounds;



			// If the image is smaller than the screen in either dimension, it is copied at its own
			// size, with no cropping or scaling.
			if (image.Width < screenSize.Width || image.Height < screenSize.Height)
			{
				Bitmap wallpaperImage = new Bitmap(image.Width, image.Height);

				using (Graphics gfx = Graphics.FromImage(wallpaperImage))
				{
					gfx.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
				}

				return wallpaperImage;
			}
			else
			{
				// Otherwise the image is cut to the screen's aspect ratio, centred, and scaled to
				// the screen height. The bound rectangle equals the image size, so CropImage's
				// ratios are 1. The temporary crop is disposed once the scaled copy exists.
				Rectangle cropArea = ClipToFit(image, screenSize);
				Image cropImage = CropImage(image, cropArea, new Rectangle(0, 0, image.Width, image.Height));
				Bitmap wallpaperImage = (Bitmap) CreateThumbnail(cropImage, screenSize.Height);
				cropImage.Dispose();
				return wallpaperImage; 
			}



		}

		/// <summary>
		/// If the image is smaller than the screen resolution, it will 
		/// be drawn onto a new image of its own size.
		/// Otherwise, it will simple generate a cropped image to full screen resolution
		/// </summary>
		/// <param name="wallpaperImage"></param>
		public static void SetWallpaper(System.Drawing.Image wallpaperImage)
		{
			Bitmap generatedWallPaper = GenerateWallPaperImage(wallpaperImage);

	
			// The bitmap is written to the parent folder of the system directory.
			DirectoryInfo winRoot = new 
				DirectoryInfo(System.Environment.SystemDirectory).Parent;

			string wallpaperfilename = winRoot.FullName + "\\WallPaper.bmp";

			generatedWallPaper.Save(wallpaperfilename, System.Drawing.Imaging.ImageFormat.Bmp);
			generatedWallPaper.Dispose();

			// Opened writable, because a value is set on it. TileWallpaper is set to 0 before the
			// call below applies the file.
			Microsoft.Win32.RegistryKey key = 
				Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop",true);
			key.SetValue("TileWallpaper", 0);
			key.Close();

			SystemParametersInfo(20, 0, wallpaperfilename, 0x1|0x2);
		}


		#region  Encryption/Decryption functions




		// Get a pseudo-unique private key
		// which will be used for both encryption and decryption
		static byte[] GetPrivateKey() 
		{
			// For more simplicity, just use a simple-to-remember phase
			string Key = "albumMgr";

			// The literal has exactly 8 characters, so neither branch runs. Padding would append
			// the digits 0, 1, 2… until the length reaches 8.
			if (Key.Length > 8)
			{
			
				// Cut the string to 8 chars
				Key = Key.Substring(0, 8);
			}
			else if (Key.Length < 8)
			{
				// Pad to 8 chars by adding some numbers

				int NumPadding = 8 - Key.Length;

				for (int i = 0; i < NumPadding; i++)
				{
					Key = Key + i;
				}


			}

			//Convert to a specified number of bytes
			UnicodeEncoding uEncode = new UnicodeEncoding();
			// UTF-16 gives two bytes per character, so 8 characters yield 16 bytes. These serve as
			// both the 128-bit key and the IV.
			byte[] bytKey = uEncode.GetBytes(Key);

			return bytKey;
		}


		public static void EncryptFile(string srcFileName, string 
			dstFileName)
		{
			FileStream Out = null;
			CryptoStream Encryptor = null; 
			FileStream In = null;

			try
			{
				byte[] bytKey = GetPrivateKey();
				string outFile = dstFileName;


				Out = new FileStream(outFile, FileMode.Create);
				// Default Rijndael settings are used. The decrypting methods must create theirs
				// the same way to read the output.
				RijndaelManaged rijndael = new RijndaelManaged();
				Encryptor = new CryptoStream(Out, 
					rijndael.CreateEncryptor(bytKey, bytKey), 
					CryptoStreamMode.Write);
				In = new FileStream(srcFileName, FileMode.Open, FileAccess.Read);

				int byRead;
				// Copies one byte at a time until ReadByte returns -1 at end of file.
				while((byRead = In.ReadByte()) != - 1)
				{
					Encryptor.WriteByte((byte) byRead);
				}


			}
			catch(Exception ex)
			{
				throw ex;            
			}
			finally
			{
				if (In != null) 
				{
					In.Close();
				}

				// The encryptor is closed before Out so that its final padded block is written
				// into the file.
				if (Encryptor != null)
				{
					Encryptor.Close();
				}
				
				if (Out != null)
				{
					Out.Close();
				} 
			}

		}

		public static void DecryptFile(string srcFileName, string
			dstFileName)
		{

			FileStream In = null;
			CryptoStream Decryptor = null;
			FileStream Out = null;


			try
			{
				byte[] bytKey = GetPrivateKey();


				In = new FileStream(srcFileName, FileMode.Open, FileAccess.Read);
				RijndaelManaged rijndael = new RijndaelManaged();
				Decryptor = new CryptoStream(In, 
					rijndael.CreateDecryptor(bytKey, bytKey),
					CryptoStreamMode.Read);
				Out = new FileStream(dstFileName, FileMode.Create);

				int byRead;
				// ReadByte returns -1 once the last block has been decrypted and its padding
				// removed.
				while((byRead = Decryptor.ReadByte()) != - 1)
				{
					Out.WriteByte((byte) byRead);
				}

			}
			catch(Exception ex)
			{
				throw ex;            
			}
			finally
			{
				if (Out != null)
				{
					Out.Close();
				}
				
				if (Decryptor != null) 
				{
					Decryptor.Close();
				}
				
				if (In != null)
				{
					In.Close();
				}
			}


		}

		public static Image ImageFromEncryptedFile(string encryptedFileName)
		{

			FileStream fileStream = null;
			CryptoStream cryptoStream = null;

			try
			{
				
				byte[] bytKey = GetPrivateKey();

				
				// Unlike DecryptFile, this opens the file without an explicit read-only access
				// argument.
				fileStream = new FileStream(encryptedFileName, FileMode.Open);
				
				RijndaelManaged rijndael = new RijndaelManaged();

				cryptoStream = new CryptoStream(fileStream, 
												rijndael.CreateDecryptor(bytKey, bytKey), 
												CryptoStreamMode.Read);

				// The image is read from a copy in memory, which stays open for as long as the image
				// lives; the file and decrypting streams are closed below.
				MemoryStream memoryStream = new MemoryStream();
				cryptoStream.CopyTo(memoryStream);
				return Image.FromStream(memoryStream);

			}
			catch(Exception ex)
			{
				throw ex;        
			}
			finally
			{
				if (cryptoStream != null)
				{
					cryptoStream.Close();
				}
				
				if (fileStream != null)
				{
					fileStream.Close();
				}
			}


		}
		#endregion

        
    }
}
