/*
 * Keeps a full-size working copy of the photo and a scaled preview of it. Each slider or check box
 * change rebuilds the preview from the working copy, and Crop replaces the working copy with the
 * selected part. Only on OK is the full-size copy transformed with the current settings and
 * written to the photo. The dialog must be opened through EditPhoto, which loads the working copy
 * before showing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MyAlbum.Controls;
using MyAlbum.Document;

namespace MyAlbum.UI
{
	/// <summary>
	/// Edits a photo of an album: brightness, contrast and gamma (50 leaves them as they are),
	/// grey scale, and cropping to the rectangle drawn with the tracker. OK writes the picture
	/// back to the photo's file (encrypted again in a locked album) and its thumbnail.
	/// </summary>
	public class EditPhotoDialog : System.Windows.Forms.Form
	{
		private Form ownerForm;
		private Thumbnail thumbnail;
		private Photo photo;
		private Bitmap workingImage;
		private Bitmap previewImage;
		private Image editedPicture;
		private Rectangle imageBounds;
		private SelectTracker selectTracker;

		private System.Windows.Forms.Panel picturePanel;
		private System.Windows.Forms.TrackBar brightnessTrackBar;
		private System.Windows.Forms.TrackBar contrastTrackBar;
		private System.Windows.Forms.TrackBar gammaTrackBar;
		private System.Windows.Forms.CheckBox grayScaleCheckBox;
		private System.Windows.Forms.Button cropButton;
		private MyAlbum.Controls.ButtonXP okButtonXP;
		private MyAlbum.Controls.ButtonXP cancelButtonXP;

		public EditPhotoDialog(Form owner)
		{
			this.ownerForm = owner;
			InitializeComponent();
			this.Text = UILocalization.GetConfigString("editPhotoButton.Text");
			this.okButtonXP.Text = UILocalization.GetConfigString("okButton.Text");
			this.cancelButtonXP.Text = UILocalization.GetConfigString("cancelButton.Text");
			this.grayScaleCheckBox.Text = UILocalization.GetConfigString("EditPhotoDialog.grayScaleCheckBox.Text");
			this.cropButton.Text = UILocalization.GetConfigString("EditPhotoDialog.cropButton.Text");
			// The tracker draws on picturePanel. Its repaint request invalidates the whole panel,
			// so the preview and the selection are redrawn together.
			this.selectTracker = new SelectTracker(this.picturePanel);
			this.selectTracker.NeedPaintTracker += delegate { this.picturePanel.Invalidate(); };
		}

		private void InitializeComponent()
		{
			this.picturePanel = new System.Windows.Forms.Panel();
			this.brightnessTrackBar = new System.Windows.Forms.TrackBar();
			this.contrastTrackBar = new System.Windows.Forms.TrackBar();
			this.gammaTrackBar = new System.Windows.Forms.TrackBar();
			this.grayScaleCheckBox = new System.Windows.Forms.CheckBox();
			this.cropButton = new System.Windows.Forms.Button();
			this.okButtonXP = new MyAlbum.Controls.ButtonXP();
			this.cancelButtonXP = new MyAlbum.Controls.ButtonXP();
			this.SuspendLayout();
			this.picturePanel.SetBounds(8, 8, 480, 360);
			this.picturePanel.BackColor = Color.Black;
			this.picturePanel.Paint += new PaintEventHandler(this.picturePanel_Paint);
			int y = 8;
			foreach (TrackBar trackBar in new TrackBar[] { this.brightnessTrackBar, this.contrastTrackBar, this.gammaTrackBar })
			{
				Label label = new Label();
				label.SetBounds(496, y, 180, 18);
				label.Text = UILocalization.GetConfigString(trackBar == this.brightnessTrackBar ? "EditPhotoDialog.brightnessLabel.Text"
					: trackBar == this.contrastTrackBar ? "EditPhotoDialog.contrastLabel.Text" : "EditPhotoDialog.gammaLabel.Text");
				trackBar.SetBounds(496, y + 18, 180, 40);
				trackBar.Minimum = 0;
				trackBar.Maximum = 100;
				trackBar.TickFrequency = 10;
				trackBar.Value = 50;
				trackBar.ValueChanged += new EventHandler(this.OnAdjustmentChanged);
				this.Controls.Add(label);
				y += 64;
			}
			this.brightnessTrackBar.Name = "brightnessTrackBar";
			this.contrastTrackBar.Name = "contrastTrackBar";
			this.gammaTrackBar.Name = "gammaTrackBar";
			this.grayScaleCheckBox.Name = "grayScaleCheckBox";
			this.grayScaleCheckBox.SetBounds(496, y, 180, 24);
			this.grayScaleCheckBox.Text = "Grey scale";
			this.grayScaleCheckBox.CheckedChanged += new EventHandler(this.OnAdjustmentChanged);
			this.cropButton.Name = "cropButton";
			this.cropButton.SetBounds(496, y + 32, 100, 26);
			this.cropButton.Text = "Crop";
			this.cropButton.Click += new EventHandler(this.cropButton_Click);
			this.okButtonXP.Name = "okButtonXP";
			this.okButtonXP.SetBounds(496, 342, 86, 26);
			this.okButtonXP.DialogResult = DialogResult.OK;
			this.cancelButtonXP.Name = "cancelButtonXP";
			this.cancelButtonXP.SetBounds(590, 342, 86, 26);
			this.cancelButtonXP.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.okButtonXP;
			this.CancelButton = this.cancelButtonXP;
			this.ClientSize = new System.Drawing.Size(684, 376);
			this.Controls.AddRange(new Control[] { this.picturePanel, this.brightnessTrackBar, this.contrastTrackBar, this.gammaTrackBar, this.grayScaleCheckBox, this.cropButton, this.okButtonXP, this.cancelButtonXP });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the dialog for the thumbnail's photo; on OK the photo has been rewritten.
		/// </summary>
		public DialogResult EditPhoto(Thumbnail thumbnail)
		{
			this.thumbnail = thumbnail;
			// If PhotoModel is not a Photo, or it has no picture, the dialog is never shown and
			// Cancel is returned.
			this.photo = thumbnail.PhotoModel as Photo;
			Image picture = this.photo == null ? null : this.photo.Picture;
			if (picture == null)
				return DialogResult.Cancel;
			// Copying lets the loaded picture be disposed at once, while later crops work only on
			// this copy.
			this.workingImage = new Bitmap(picture);
			picture.Dispose();
			// libgdiplus reports a resolution of 0, which Util.CropImage cannot copy.
			if (this.workingImage.HorizontalResolution <= 0 || this.workingImage.VerticalResolution <= 0)
				this.workingImage.SetResolution(96, 96);
			// Built before ShowDialog, so the first paint already has a preview and the tracker
			// has its bounds.
			UpdatePreview();
			DialogResult result = ShowDialog(this.ownerForm);
			if (result == DialogResult.OK)
			{
				// The adjustments are applied once, to the full-size and possibly cropped image.
				// Earlier previews never change the working copy.
				Bitmap edited = ImageTransformer.TransformImage(this.workingImage, this.contrastTrackBar.Value,
					this.brightnessTrackBar.Value, this.gammaTrackBar.Value, this.grayScaleCheckBox.Checked);
				this.photo.Picture = edited;
				this.photo.Thumbnail = Util.CreateThumbnail(edited);
				// Kept so that GetEditedPicture can hand out copies of it later.
				this.editedPicture = edited;
				thumbnail.Invalidate();
			}
			return result;
		}

		/// <summary>
		/// A new copy of the edited picture, owned by the caller.
		/// </summary>
		public Image GetEditedPicture()
		{
			return this.editedPicture == null ? null : new Bitmap(this.editedPicture);
		}

		private void UpdatePreview()
		{
			this.imageBounds = MyAlbum.Controls.General.GDIUtil.ScaleToFit(this.workingImage, this.picturePanel.ClientRectangle, false);
			// Math.Max keeps both sides at least one pixel, because a Bitmap of width or height 0
			// throws.
			using (Bitmap small = new Bitmap(this.workingImage, Math.Max(1, this.imageBounds.Width), Math.Max(1, this.imageBounds.Height)))
			{
				// The previous preview is released only after the new scaled copy is made, just
				// before it is replaced.
				if (this.previewImage != null)
					this.previewImage.Dispose();
				this.previewImage = ImageTransformer.TransformImage(small, this.contrastTrackBar.Value,
					this.brightnessTrackBar.Value, this.gammaTrackBar.Value, this.grayScaleCheckBox.Checked);
			}
			this.selectTracker.BoundRectangle = this.imageBounds;
			this.selectTracker.IsActive = true;
			this.picturePanel.Invalidate();
		}

		private void OnAdjustmentChanged(object sender, EventArgs e)
		{
			// The selection is saved and restored around UpdatePreview, so a slider or check box
			// change keeps the user's rectangle.
			Rectangle tracker = this.selectTracker.TrackerRectangle;
			UpdatePreview();
			this.selectTracker.TrackerRectangle = tracker;
		}

		private void cropButton_Click(object sender, EventArgs e)
		{
			Rectangle crop = this.selectTracker.TrackerRectangle;
			// The selection is clipped to the drawn image; an empty result or the whole image
			// means there is nothing to crop. Example: with imageBounds (40,0,400,360) and a
			// tracker at (20,10,100,100), the clip is (40,10,80,100), and after the offset it is
			// (0,10,80,100).
			crop.Intersect(this.imageBounds);
			if (crop.Width < 1 || crop.Height < 1 || crop == this.imageBounds)
				return;
			crop.Offset(-this.imageBounds.X, -this.imageBounds.Y);
			// The crop is passed in preview coordinates, together with the preview size it is
			// measured against.
			Bitmap cropped = (Bitmap)Util.CropImage(this.workingImage, crop, new Rectangle(Point.Empty, this.imageBounds.Size));
			// The old image is disposed only after the cropped copy exists; UpdatePreview then
			// refits the smaller image.
			this.workingImage.Dispose();
			this.workingImage = cropped;
			UpdatePreview();
		}

		private void picturePanel_Paint(object sender, PaintEventArgs e)
		{
			// The preview is drawn first so the tracker appears on top of it.
			if (this.previewImage != null)
				e.Graphics.DrawImage(this.previewImage, this.imageBounds);
			this.selectTracker.PaintTracker(e.Graphics);
		}
	}
}
