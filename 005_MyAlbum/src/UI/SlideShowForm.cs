using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using MyAlbum.Controls;
using MyAlbum.Document;
using MyAlbum.ImageTransitionEffectors;

namespace MyAlbum.UI
{
	/// <summary>
	/// A full-screen slide show of album photos or of thumbnails (searched photos or image
	/// files), from a start index on, with the slide show settings: seconds per picture,
	/// repeat, title, picture information and transition effects. A key or a click ends it.
	/// </summary>
	public class SlideShowForm : System.Windows.Forms.Form
	{
		private ArrayList items = new ArrayList();
		private string albumTitle;
		private int currentIndex = -1;
		private Image currentImage;
		private Image previousImage;
		private string currentTitle;
		private ImageTransitionEffect effect;
		private ImageTransitionEffect.RefreshImageHandler refreshImageHandler;
		private Timer slideTimer = new Timer();
		private SystemSettings settings = SystemSettings.Instance();

		public SlideShowForm()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			// Maximized needs a window manager under Mono's X11 driver, so the form takes its
			// screen's bounds, as 006's ScreenSaverForm does.
			this.StartPosition = FormStartPosition.Manual;
			this.Bounds = Screen.PrimaryScreen.Bounds;
			this.BackColor = Color.Black;
			this.ForeColor = Color.White;
			this.Font = new Font(FontFamily.GenericSansSerif, 14);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.ShowInTaskbar = false;
			this.slideTimer.Interval = Math.Max(1, settings.SlideShowTimeInterval) * 1000;
			this.slideTimer.Tick += new EventHandler(OnSlideTimerTick);
			this.refreshImageHandler = new ImageTransitionEffect.RefreshImageHandler(OnRefreshImage);
			ImageTransitionEffect.RefreshImageEvent += this.refreshImageHandler;
		}

		/// <summary>
		/// The photos of the selected album (Document.Photo), from startIndex; below 0 starts at
		/// the first.
		/// </summary>
		public void SetAlbums(AlbumListControl albums, ArrayList photoes, int startIndex)
		{
			this.albumTitle = (albums != null && albums.SelectedAlbum != null) ? albums.SelectedAlbum.Title : null;
			this.items = photoes;
			this.currentIndex = Math.Max(0, startIndex) - 1;
		}

		/// <summary>
		/// Thumbnails of searched photos or of image files, from startIndex.
		/// </summary>
		public void SetThumbnailList(ArrayList thumbnails, int startIndex)
		{
			this.items = thumbnails;
			this.currentIndex = Math.Max(0, startIndex) - 1;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			ShowNextPicture();
			this.slideTimer.Start();
		}

		private void OnSlideTimerTick(object sender, EventArgs e)
		{
			ShowNextPicture();
		}

		/// <summary>
		/// Steps to the next picture that can be read; at the end it starts again when repeat is
		/// on, else the show stops on the last picture.
		/// </summary>
		private void ShowNextPicture()
		{
			for (int tried = 0; tried < items.Count; tried++)
			{
				int next = this.currentIndex + 1;
				if (next >= items.Count)
				{
					if (!settings.SlideShowRepeat)
					{
						this.slideTimer.Stop();
						return;
					}
					next = 0;
				}
				this.currentIndex = next;
				string title;
				Image picture = ReadPicture(items[next], out title);
				if (picture != null)
				{
					ChangePicture(picture, title);
					return;
				}
			}
		}

		private Image ReadPicture(object item, out string title)
		{
			Photo photo = item as Photo;
			Thumbnail thumbnail = item as Thumbnail;
			if (photo == null && thumbnail != null)
				photo = thumbnail.PhotoModel as Photo;
			title = photo != null ? photo.Title : thumbnail.Text;
			try
			{
				return photo != null ? photo.Picture : thumbnail.GetFullImageFromFile();
			}
			catch (Exception)
			{
				return null;
			}
		}

		private void ChangePicture(Image picture, string title)
		{
			if (this.effect != null)
				this.effect.EndTransition();
			this.effect = null;
			if (this.previousImage != null)
				this.previousImage.Dispose();
			this.previousImage = null;
			// The first picture comes without an effect; the effect keeps its own copies.
			if (this.currentImage != null && settings.UseTransitionEffectSlideShowForm)
			{
				ImageTransitionEffect.TimerInterval = settings.SlideShowTransitionTimerInterval;
				this.effect = ImageTransitionEffect.GetNextTransitionEffect(this.ClientRectangle, this.currentImage, picture);
				this.effect.ApplyTransition();
			}
			// The old picture stays on show until the effect's first tick has drawn into its target.
			if (this.effect != null)
				this.previousImage = this.currentImage;
			else if (this.currentImage != null)
				this.currentImage.Dispose();
			this.currentImage = picture;
			this.currentTitle = title;
			Invalidate();
		}

		private void OnRefreshImage(ImageTransitionEffect imageMaker)
		{
			if (imageMaker != this.effect)
				return;
			if (this.previousImage != null)
				this.previousImage.Dispose();
			this.previousImage = null;
			if (imageMaker.IsTransitionComplete())
				this.effect = null;
			else
				imageMaker.ApplyTransition();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.effect != null && this.effect.TargetImage != null)
			{
				Image shown = this.previousImage ?? this.effect.TargetImage;
				e.Graphics.DrawImage(shown, ImageTransitionEffect.ScaleToFit(shown, this.ClientRectangle));
				return;
			}
			if (this.currentImage == null)
				return;
			e.Graphics.DrawImage(this.currentImage, ImageTransitionEffect.ScaleToFit(this.currentImage, this.ClientRectangle));
			string text = "";
			if (settings.SlideShowShowTitle)
				text = (this.albumTitle != null ? this.albumTitle + " - " : "") + this.currentTitle;
			if (settings.ShowImageInformationSlideShowForm)
				text += (text.Length > 0 ? "\n" : "") + string.Format("{0}/{1}  {2} x {3}", this.currentIndex + 1, items.Count, this.currentImage.Width, this.currentImage.Height);
			if (text.Length > 0)
			{
				SizeF size = e.Graphics.MeasureString(text, this.Font);
				e.Graphics.DrawString(text, this.Font, Brushes.White, 20, this.ClientSize.Height - size.Height - 20);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			Close();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			Close();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			ImageTransitionEffect.RefreshImageEvent -= this.refreshImageHandler;
			this.slideTimer.Stop();
			if (this.effect != null)
				this.effect.EndTransition();
			if (this.currentImage != null)
				this.currentImage.Dispose();
			if (this.previousImage != null)
				this.previousImage.Dispose();
			base.OnFormClosed(e);
		}
	}
}
