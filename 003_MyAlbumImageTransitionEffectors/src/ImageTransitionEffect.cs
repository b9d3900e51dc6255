/*
 * Runs timed transitions that turn one image into another on an off-screen bitmap. The constructor
 * insets the client rectangle, scales the destination image (and the source image when asked) to
 * fit it, sizes a target bitmap to hold both and sets up a WinForms timer. ApplyTransition starts
 * the timer; each tick stops it, lets the subclass draw one frame into the target bitmap through
 * GenerateResultImage, then raises the static RefreshImageEvent, so the next frame needs another
 * ApplyTransition call. A subclass finishes by calling EndTransition, which disposes every bitmap
 * and nulls the target, and IsTransitionComplete reports that null; an exception during a frame
 * ends the transition the same way.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;

namespace MyAlbum.ImageTransitionEffectors
{
	public abstract class ImageTransitionEffect
	{
		/// <summary>
		/// Signature of RefreshImageEvent; the argument is the effect whose TargetImage has just
		/// been redrawn or released.
		/// </summary>
		public delegate void RefreshImageHandler(ImageTransitionEffect imageMaker);

		/// <summary>
		/// Scaled copy of the source image; it stays null when the constructor is told not to
		/// create it, so subclasses built that way get a null srcBitmap in GenerateResultImage.
		/// </summary>
		private Bitmap srcBitmap = null;
		private Bitmap dstBitmap = null;
		/// <summary>
		/// Every frame is drawn on this canvas. EndTransition disposes it and sets it to null, and
		/// that null also serves as the completion flag.
		/// </summary>
		private Bitmap targetBitmap = null;
		private Graphics targetGgraphics = null;
		private Rectangle targetImageRect;

		private Timer transitionTimer;

		private bool isTranformingImage;

		protected const int DEFAULT_TRANSITION_TIMES = 6;
		protected const int DEFAULT_TRANSITION_WIDTH = 50;
		protected static Random s_random;

		/// <summary>
		/// Static, so one subscriber hears every effect instance; handlers tell instances apart by
		/// the argument.
		/// </summary>
		public static event RefreshImageHandler RefreshImageEvent;

		/// <summary>
		/// Each constructor reads this, so a new value only affects effects created afterwards.
		/// </summary>
		private static int TIMER_INTERVAL;

		//============================================================
		/// <summary>
		/// Since C# doesn't statically guarantee a type initializer (its
		/// the constructor :-) is run before any static fields are initialized
		/// or used, we must use our own technique to guarantee that 'new Random'
		/// is only run when it's the first time this class is used.
		/// </summary>
		//============================================================ 
		static ImageTransitionEffect()
		{
			// The tick count is truncated to int to form the seed. Every random pick reuses this
			// one shared generator.
			s_random = new Random((int)DateTime.Now.Ticks);

			// Adds a private no-op handler that outside code cannot remove, so the tick can raise
			// the event without a null check.
			RefreshImageEvent += new RefreshImageHandler(NullRefreshImageHandler);

			TIMER_INTERVAL = 10;
		}

		//============================================================
		/// <summary>
		/// random select the Transition Effect 
		/// </summary>
		//============================================================        
		public static ImageTransitionEffect GetNextTransitionEffect(Rectangle clientRectangle, Image srcImage, Image dstImage)
		{
			const int TRANSFORM_TYPE_COUNT = 38;

			// Random.Next excludes its upper bound, so this yields 1 to 38, and every value has a
			// case below.
			int transformType = s_random.Next(1, 1 + TRANSFORM_TYPE_COUNT);
			switch (transformType)
			{
				case 1:
					return (new ImageTransitionEffectFadeColor(clientRectangle, srcImage, dstImage));
				case 2:
					return (new ImageTransitionEffectFade(clientRectangle, srcImage, dstImage));
				case 3:
					return (new ImageTransitionEffectBoxIn(clientRectangle, srcImage, dstImage, true));
				case 4:
					return (new ImageTransitionEffectBoxIn(clientRectangle, srcImage, dstImage, false));
				case 5:
					return (new ImageTransitionEffectBoxOut(clientRectangle, srcImage, dstImage, true));
				case 6:
					return (new ImageTransitionEffectBoxOut(clientRectangle, srcImage, dstImage, false));
				case 7:
					return (new ImageTransitionEffectBoxSrcOutDstIn(clientRectangle, srcImage, dstImage));
				case 8:
					return (new ImageTransitionEffectWipeUp(clientRectangle, srcImage, dstImage, true));
				case 9:
					return (new ImageTransitionEffectWipeUp(clientRectangle, srcImage, dstImage, false));
				case 10:
					return (new ImageTransitionEffectWipeDown(clientRectangle, srcImage, dstImage, true));
				case 11:
					return (new ImageTransitionEffectWipeDown(clientRectangle, srcImage, dstImage, false));
				case 12:
					return (new ImageTransitionEffectWipeLeft(clientRectangle, srcImage, dstImage, true));
				case 13:
					return (new ImageTransitionEffectWipeLeft(clientRectangle, srcImage, dstImage, false));
				case 14:
					return (new ImageTransitionEffectWipeRight(clientRectangle, srcImage, dstImage, true));
				case 15:
					return (new ImageTransitionEffectWipeRight(clientRectangle, srcImage, dstImage, false));
				case 16:
					return (new ImageTransitionEffectCircleIn(clientRectangle, srcImage, dstImage, true));
				case 17:
					return (new ImageTransitionEffectCircleIn(clientRectangle, srcImage, dstImage, false));
				case 18:
					return (new ImageTransitionEffectCircleOut(clientRectangle, srcImage, dstImage, true));
				case 19:
					return (new ImageTransitionEffectCircleOut(clientRectangle, srcImage, dstImage, false));
				case 20:
					return (new ImageTransitionEffectWipeLeftRight(clientRectangle, srcImage, dstImage));
				case 21:
					return (new ImageTransitionEffectWipeUpDown(clientRectangle, srcImage, dstImage));
				case 22:
					return (new ImageTransitionEffectWipeBarn(clientRectangle, srcImage, dstImage));
				case 23:
					return (new ImageTransitionEffectVerticalBars(clientRectangle, srcImage, dstImage));
				case 24:
					return (new ImageTransitionEffectHorizontalBars(clientRectangle, srcImage, dstImage));
				case 25:
					return (new ImageTransitionEffectVerticalCurtains(clientRectangle, srcImage, dstImage));
				case 26:
					return (new ImageTransitionEffectHorizontalCurtains(clientRectangle, srcImage, dstImage));
				case 27:
					return (new ImageTransitionEffectWipeOutSrcImage(clientRectangle, srcImage, dstImage));
				case 28:
					return (new ImageTransitionEffectWipeInDstImage(clientRectangle, srcImage, dstImage));
				case 29:
					return (new ImageTransitionEffectCurtainsLeftRight(clientRectangle, srcImage, dstImage));
				case 30:
					return (new ImageTransitionEffectIrisIn(clientRectangle, srcImage, dstImage));
				case 31:
					return (new ImageTransitionEffectIrisOut(clientRectangle, srcImage, dstImage));
				case 32:
					return (new ImageTransitionEffectRotation(clientRectangle, srcImage, dstImage, ImageTransitionEffectRotation.RotationKind.DST_IMAGE_CLOCKWISE));
				case 33:
					return (new ImageTransitionEffectRotation(clientRectangle, srcImage, dstImage, ImageTransitionEffectRotation.RotationKind.DST_IMAGE_COUNTER_CLOCKWISE));
				case 34:
					return (new ImageTransitionEffectRotation(clientRectangle, srcImage, dstImage, ImageTransitionEffectRotation.RotationKind.SRC_IMAGE_CLOCKWISE));
				case 35:
					return (new ImageTransitionEffectRotation(clientRectangle, srcImage, dstImage, ImageTransitionEffectRotation.RotationKind.SRC_IMAGE_COUNTER_CLOCKWISE));
				case 36:
					// Turn-page effects need the destination to be at least as wide as the source.
					// Otherwise the pick is retried at random, and the recursion stops as soon as
					// any other case is drawn.
					if (ImageTransitionEffectTurnPage.IsTrasitionPossible(srcImage, dstImage))
					{
						return (new ImageTransitionEffectTurnPageLeft(clientRectangle, srcImage, dstImage));
					}
					else
					{
						return (GetNextTransitionEffect(clientRectangle, srcImage, dstImage));
					}
				case 37:
					if (ImageTransitionEffectTurnPage.IsTrasitionPossible(srcImage, dstImage))
					{
						return (new ImageTransitionEffectTurnPageRight(clientRectangle, srcImage, dstImage));
					}
					else
					{
						return (GetNextTransitionEffect(clientRectangle, srcImage, dstImage));
					}
				case 38:
					return new ImageTransitionEffectBoxSkewing(clientRectangle, srcImage, dstImage);
				default:
					{
						return (new ImageTransitionEffectFade(clientRectangle, srcImage, dstImage));
					}
			}
		}

		/// <summary>
		/// Order matters: both scaled bitmaps must exist before CreateInitialTargetBitmap sizes the
		/// canvas from them, and the graphics and rectangle come from that canvas. The timer is
		/// created stopped. Example: a 400x300 client rectangle is inset 2 pixels on each side to
		/// 396x296 before the images are scaled.
		/// </summary>
		public ImageTransitionEffect(Rectangle clientRectangle, Image srcImage, Image dstImage, bool createSrcBitmap)
		{
			clientRectangle.X += 2;
			clientRectangle.Y += 2;
			clientRectangle.Width -= 4;
			clientRectangle.Height -= 4;

			if (createSrcBitmap)
			{
				srcBitmap = ScaleImage(clientRectangle, srcImage);
			}
			dstBitmap = ScaleImage(clientRectangle, dstImage);
			targetBitmap = CreateInitialTargetBitmap();
			targetGgraphics = Graphics.FromImage(targetBitmap);
			targetImageRect = new Rectangle(0, 0, targetBitmap.Width, targetBitmap.Height);

			transitionTimer = new Timer();
			transitionTimer.Interval = TIMER_INTERVAL;
			transitionTimer.Tick += new EventHandler(ImageTransitionTimerTick);

		}

		public static int TimerInterval
		{
			get
			{
				return TIMER_INTERVAL;
			}
			set
			{
				// Values below 10 ms are clamped, so setting 5 stores 10.
				if (value >= 10)
				{
					TIMER_INTERVAL = value;
					return;
				}
				TIMER_INTERVAL = 10;
			}
		}

		/// <summary>
		/// Draws at most one frame. The tick handler stops the timer before drawing, so the caller
		/// must call this again for the next frame.
		/// </summary>
		public void ApplyTransition()
		{
			transitionTimer.Start();
		}

		public bool IsTransformingImage()
		{
			return isTranformingImage;
		}

		public bool IsTransitionComplete()
		{
			return (null == targetBitmap);
		}

		/// <summary>
		/// Each resource is released once and then set to null, so a repeat call only stops the
		/// timer. The graphics is disposed before the bitmap it draws on. Afterwards SrcBitmap,
		/// DstBitmap and TargetImage all return null.
		/// </summary>
		public void EndTransition()
		{
			transitionTimer.Stop();
			if (targetGgraphics != null)
			{
				targetGgraphics.Dispose();
				targetGgraphics = null;
			}

			if (srcBitmap != null)
			{
				srcBitmap.Dispose();
				srcBitmap = null;
			}

			if (dstBitmap != null)
			{
				dstBitmap.Dispose();
				dstBitmap = null;
			}

			if (targetBitmap != null)
			{
				targetBitmap.Dispose();
				targetBitmap = null;
			}

		}

		public Bitmap SrcBitmap
		{
			get { return srcBitmap; }
		}

		public Bitmap DstBitmap
		{
			get { return dstBitmap; }
		}

		public Bitmap TargetImage
		{
			get { return targetBitmap; }
		}

		protected Graphics TargetGgraphics
		{
			get { return targetGgraphics; }
		}

		protected Rectangle TargetImageRect
		{
			get { return targetImageRect; }
		}

		/// <summary>
		/// An image smaller than the area in both dimensions keeps its size and is centered. Any
		/// other image is fitted inside the area with its aspect ratio kept, and centered along the
		/// axis with room to spare. Example: an 800x400 image in a 400x300 area has 800*300 &gt;
		/// 400*400, so the height becomes 400*400/800 = 200 and Y moves down by (300-200)/2 = 50;
		/// integer division truncates.
		/// </summary>
		public static Rectangle ScaleToFit(Image image, Rectangle targetArea)
		{
			Rectangle dstRect;
			if ((image.Width < targetArea.Width) && (image.Height < targetArea.Height))
			{
				dstRect = new Rectangle(targetArea.Location, image.Size);
				dstRect.X += (targetArea.Width - dstRect.Width) / 2;
				dstRect.Y += (targetArea.Height - dstRect.Height) / 2;
			}
			else
			{
				dstRect = new Rectangle(targetArea.Location, targetArea.Size);
				if (image.Width * dstRect.Height > image.Height * dstRect.Width)
				{
					dstRect.Height = dstRect.Width * image.Height / image.Width;
					dstRect.Y += (targetArea.Height - dstRect.Height) / 2;
				}
				else
				{
					dstRect.Width = dstRect.Height * image.Width / image.Height;
					dstRect.X += (targetArea.Width - dstRect.Width) / 2;
				}
			}
			return (dstRect);
		}

		protected void DrawSrcImage2ResultImage(Bitmap srcBitmap, Bitmap dstBitmap, Bitmap targetBitmap)
		{
			DrawSrcImage2ResultImage(srcBitmap, dstBitmap, targetBitmap, null);
		}

		/// <summary>
		/// Copies a source region sized to the smaller of the source and destination dimensions,
		/// centered in the target, and optionally clipped to clipPath. Example: a 300x200 source
		/// and a 400x300 destination on a 400x300 target give a 300x200 rectangle at (50,50). The
		/// clip is set on a local Graphics that is then disposed, so it does not carry over to
		/// TargetGgraphics.
		/// </summary>
		protected void DrawSrcImage2ResultImage(Bitmap srcBitmap, Bitmap dstBitmap, Bitmap targetBitmap, GraphicsPath clipPath)
		{
			if (srcBitmap == null || targetBitmap == null)
			{
				return;
			}

			Graphics targetG = Graphics.FromImage(targetBitmap);

			int width = Math.Min(srcBitmap.Width, dstBitmap.Width);
			int height = Math.Min(srcBitmap.Height, dstBitmap.Height);
			int srcStartX = 0;
			int srcStartY = 0;
			if (width < targetBitmap.Width)
			{
				srcStartX = (targetBitmap.Width - width) / 2;
			}

			if (height < targetBitmap.Height)
			{
				srcStartY = (targetBitmap.Height - height) / 2;
			}

			Rectangle srcRectInTarget = new Rectangle(srcStartX, srcStartY, width, height);

			int clipWidth = width;
			int clipHeight = height;

			int dstStartX = 0;
			int dstStartY = 0;

			if (clipWidth > targetBitmap.Width)
			{
				dstStartX = (clipWidth - targetBitmap.Width) / 2;
			}

			if (clipHeight > targetBitmap.Height)
			{
				dstStartY = (clipHeight - targetBitmap.Height) / 2;
			}

			if (null != clipPath)
			{
				targetG.SetClip(clipPath);
			}
			targetG.DrawImage(srcBitmap,
							   srcRectInTarget,
							   dstStartX,
							   dstStartY,
							   clipWidth,
							   clipHeight,
							   GraphicsUnit.Pixel);
			targetG.Dispose();
		}

		/// <summary>
		/// Takes only the size from ScaleToFit. The position is zeroed so the new bitmap holds
		/// exactly the scaled image with no margin. A null image yields null.
		/// </summary>
		private Bitmap ScaleImage(Rectangle dstArea, Image img)
		{
			if (null != img)
			{
				Rectangle dstRect = ScaleToFit(img, dstArea);
				dstRect.X = 0;
				dstRect.Y = 0;
				Bitmap scaledBitmap = new Bitmap(dstRect.Width, dstRect.Height);
				Graphics graphics = Graphics.FromImage(scaledBitmap);
				graphics.DrawImage(img,
								   dstRect,
								   0,
								   0,
								   img.Width,
								   img.Height,
								   GraphicsUnit.Pixel);
				graphics.Dispose();

				return (scaledBitmap);
			}

			return (null);
		}

		/// <summary>
		/// The canvas takes the larger width and height of the two scaled images so either one
		/// fits; without a source bitmap it matches the destination. Returns null when there is no
		/// destination.
		/// </summary>
		private Bitmap CreateInitialTargetBitmap()
		{
			if (dstBitmap == null)
			{
				return null;
			}
			int width;
			int height;
			if (srcBitmap != null)
			{
				width = Math.Max(srcBitmap.Width, dstBitmap.Width);
				height = Math.Max(srcBitmap.Height, dstBitmap.Height);
			}
			else
			{
				width = dstBitmap.Width;
				height = dstBitmap.Height;
			}

			Bitmap bitMap = new Bitmap(width, height);
			return bitMap;
		}

		private static void NullRefreshImageHandler(ImageTransitionEffect imageMaker)
		{
		}

		/// <summary>
		/// The timer is stopped before drawing so the next tick cannot re-enter a slow frame. With
		/// a null target the transition has already ended, and EndTransition only stops the timer
		/// again. Any exception from a frame also ends the transition. The event is raised after
		/// the finally block, even on the final tick, so handlers see isTranformingImage false and
		/// can check IsTransitionComplete.
		/// </summary>
		private void ImageTransitionTimerTick(object sender, EventArgs e)
		{
			try
			{
				isTranformingImage = true;
				transitionTimer.Stop();
				if (targetBitmap != null)
				{
					GenerateResultImage(srcBitmap, dstBitmap);
				}
				else
				{
					EndTransition();
				}
			}
			catch
			{
				EndTransition();
			}
			finally
			{
				isTranformingImage = false;
			}

			RefreshImageEvent(this);
		}

		/// <summary>
		/// Subclasses draw one frame per call into TargetGgraphics and call EndTransition after
		/// their last frame; srcBitmap is null for effects built without a source bitmap.
		/// </summary>
		protected abstract void GenerateResultImage(Bitmap srcBitmap, Bitmap dstBitmap);
	}
}
