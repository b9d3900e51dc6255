/*
 * Event handlers for the album window connect the category grid, the album strip, the thumbnail
 * list and the status bar to the album manager's categories, albums and photos. Selecting a
 * category row fills albumList with one control per album. Selecting an album rebinds the title
 * and screen-saver controls, builds one thumbnail per photo loaded from the album, and passes the
 * first one to SetCurrentPhoto. Most handlers read categoryDataGrid.CurrentRowIndex as the index
 * into albumManager.Categories, and change the on-screen control together with its model so the
 * two keep the same order and contents. The shared fields currentAlbumThumbnail and
 * _loadedPhotoesFromDB carry the current photo and the loaded photo list between handlers. Other
 * handlers cover locking with encryption, the password, the wallpaper, printing, the language,
 * database compression and moving the photo folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Threading;
using System.Configuration;

using MyAlbum.Document;
using MyAlbum.Controls;
using MyAlbum.DBAdapter;

namespace MyAlbum.UI
{
	public partial class AlbumForm : System.Windows.Forms.Form
	{
		// Mono repaints the status bar whenever a panel's text is set, even to the same text, so
		// the owner-draw handler below sets only texts that changed.
		private static void SetPanelText(StatusBarPanel panel, string text)
		{
			if (panel.Text != text)
				panel.Text = text;
		}

		/// <summary>
		/// Owner-draw handler for the status bar: it refreshes the text panels from whichever
		/// picture box belongs to the selected tab, then paints the zoom panel as a bar filled in
		/// proportion to the scale percent.
		/// </summary>
		private void OnStatusBarInvalidated(object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
		{
			System.Drawing.Image image = null;
			string path = null;
			Rectangle rect = new Rectangle(0, 0, 0, 0);

			// Photo details are shown unless the folder tab's picture box is hidden. In that case
			// the size panel is blanked and the zoom shows 0%, but the file name is still
			// reported.
			bool processingPhoto = true;
			ScalablePictureBox spb = null;
			if (detailTabControl.SelectedTab == albumDetailTabPage) {
				spb = albumScrollablePictureBox;
			} else if (detailTabControl.SelectedTab == searchedPhotosTabPage) {
				spb = searchedPhotoesScrollablePictureBox;
			} else if (detailTabControl.SelectedTab == folderTabPage) {
				spb = folderScrollablePictureBox;
				processingPhoto = folderScrollablePictureBox.Visible;
			}
			
			// When no tab matches, image and path stay null and the panels fall through to "No
			// photo selected".
			if (spb != null) {
				image = spb.Image;
				path = spb.PictureFilePath;
				rect = spb.PictureBox.ClientRectangle;
			}

			if (image != null) {
				// ファイルサイズ
				SetPanelText(sbpnlFileName, "Loaded: " + path);
				if (processingPhoto) {
					SetPanelText(sbpnlImageSize, String.Format("{0:#} x {1:#}", image.Width, image.Height ));
				} else {
					SetPanelText(sbpnlImageSize, "");
				}
				FileInfo file = new FileInfo(path);
				if (file.Exists) {
					long fileSize = file.Length;
					// Sizes strictly above one mebibyte are shown in MB with two decimals. For
					// example, 2,621,440 bytes gives "2.50MB". Smaller sizes use integer division
					// by 1024, so 500,000 bytes gives "488kB" and exactly 1,048,576 bytes gives
					// "1024kB".
					if (fileSize > 1024*1024) {
						SetPanelText(sbpnFileSize, String.Format("{0:f2}MB", fileSize/1048576.0f ));
					} else {
						SetPanelText(sbpnFileSize, String.Format("{0:d1}kB", fileSize/1024));
					}
				} else {
					SetPanelText(sbpnFileSize, "");
				}
			} else {
				// A path with no image means the picture box had a file to show but holds no image
				// for it.
				if (path != null)  {
					SetPanelText(sbpnlFileName, "Unable to load: " + path);
					SetPanelText(sbpnlImageSize, "");
					SetPanelText(sbpnFileSize, "");
				} else {
					SetPanelText(sbpnlFileName, "No photo selected");
					SetPanelText(sbpnlImageSize, "");
					SetPanelText(sbpnFileSize, "");
				}
			}

			int scalePercent = 0;
			if (spb != null) {
				if (processingPhoto) {
					scalePercent = spb.ScalePercent;
				}
			}

			Rectangle boundRect = sbdevent.Bounds;
			// Multiplying before dividing keeps integer precision. With bounds 200 pixels wide and
			// a scale of 50, the bar is 10000/100 = 100 pixels wide. A scale of 0 leaves the panel
			// unfilled.
			boundRect.Width =  boundRect.Width * scalePercent / 100;
			sbdevent.Graphics.FillRectangle(Brushes.SlateGray, boundRect);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sbdevent.Graphics.DrawString(scalePercent.ToString() + "%",
				sbdevent.Font, Brushes.Lime, sbdevent.Bounds, sf);
			sf.Dispose();
		}

		/// <summary>
		/// Any thumbnail selection, whatever the flag, makes that thumbnail the current photo.
		/// </summary>
		private void OnThumbnailSelected(MyAlbum.Controls.Thumbnail thumbnail, bool selected)
		{
			SetCurrentPhoto(thumbnail);
		}

		private void showPrevPhoto(object sender, System.EventArgs e)
		{
			// The neighbour is looked up from currentAlbumThumbnail, so it depends on
			// SetCurrentPhoto having kept that field up to date.
			SetCurrentPhoto(thumbnailList.GetPrevThumbnail(this.currentAlbumThumbnail));
		}
		private void showNextPhoto(object sender, System.EventArgs e)
		{
			SetCurrentPhoto(thumbnailList.GetNextThumbnail(this.currentAlbumThumbnail));
		}

		private void showSlideButton_Click(object sender, System.EventArgs e)
		{
			if (this.thumbnailList.ThumbnailCount > 0) {
				SlideShowForm dialog = new SlideShowForm();
				// This local list shadows the thumbnailList field. The slide show gets the photo
				// models in thumbnail order and starts at the index of the current thumbnail,
				// which ArrayList.IndexOf reports as -1 when it is not in the list.
				ArrayList thumbnailList = this.thumbnailList.GetThumbnails();
				ArrayList photohesList = new ArrayList(thumbnailList.Count);
				foreach(object o in thumbnailList) {
					photohesList.Add((o as Controls.Thumbnail).PhotoModel as Document.Photo);
				}
				dialog.SetAlbums(albumList, photohesList, thumbnailList.IndexOf(this.currentAlbumThumbnail));
				dialog.Show();
			}
		}

		private void deletePhotoButton_Click(object sender, System.EventArgs e)
		{
			if (albumList.SelectedAlbum == null || currentAlbumThumbnail == null) {
				return;
			}

			DialogResult result = MessageBox.Show(this,
				UILocalization.GetConfigString("DeletePhotoConfirm.Msg"), 
				UILocalization.GetConfigString("DeletePhotoConfirm.Title"),
				MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes) {
				// The photo is removed from the album model first, then from the list. Whatever
				// thumbnail thumbnailList.Delete returns becomes the current photo.
				Photo photoToDelete = (Photo)currentAlbumThumbnail.PhotoModel;
				Album album = (Album)albumList.SelectedAlbum.AlbumModel;
				album.DeletePhoto(photoToDelete);
				MyAlbum.Controls.Thumbnail newThumbnail = thumbnailList.Delete(currentAlbumThumbnail);
				SetCurrentPhoto(newThumbnail);
			}
		}
		
		/// <summary>
		/// Moves an album dropped onto another category row. A drop is ignored when no row is
		/// current or when the target is the category already shown.
		/// </summary>
		private void OnAlbumDropped(int categoryRow, MyAlbum.Controls.AlbumControl albumControl)
		{
			int currentCategoryRow = categoryDataGrid.CurrentRowIndex;
			if (currentCategoryRow < 0 || categoryRow == currentCategoryRow) {
				return;
			}
			Category oldCategory = albumManager.Categories[currentCategoryRow];
			Category newCategory = albumManager.Categories[categoryRow];
			Album moveAlbum = (Album)albumControl.AlbumModel;
			// The album is told its new category, taken out of the old one, added to the new one,
			// and then its control is removed, because albumList shows only the current category's
			// albums.
			moveAlbum.MoveTo(newCategory);
			oldCategory.DeleteAlbum(moveAlbum, true);
			newCategory.AddAlbum(moveAlbum);
			albumList.DeleteAlbum(albumControl);
		}

		private void addAlbumButton_Click(object sender, System.EventArgs e)
		{
			int categoryIdx = categoryDataGrid.CurrentRowIndex;
			// The ternary avoids indexing Categories with -1 when no row is current.
			Category category = categoryIdx < 0 ? null : albumManager.Categories[categoryIdx];
			if (categoryIdx < 0 || category == null) {
				MessageBox.Show(this,
					UILocalization.GetConfigString("AddAlbum.TopicNotSelected.Msg"), 
					UILocalization.GetConfigString("AddAlbum.TopicNotSelected.Title"),
				    MessageBoxButtons.OK, 
					MessageBoxIcon.Information);
				return;
			}

			string albumTitle =
				OptionPane.ShowDialog(this, 
				UILocalization.GetConfigString("AddAlbum.InputAlbumTitle.Title"), 
				UILocalization.GetConfigString("AddAlbum.InputAlbumTitle.Msg"),
				UILocalization.GetConfigString("AddAlbum.InputAlbumTitle.DefaultTitle"));
				
			// A null title means the input dialog was cancelled, and nothing is created.
			if (albumTitle != null) {
				// The control is created before the model because its default Image becomes the
				// new album's image. FileDropped is hooked so files can be dropped onto the new
				// album at once.
				AlbumControl newAlbumControl = new Controls.AlbumControl();
				    
				newAlbumControl.FileDropped += this.FileDroppedHandler;
				Album newAlbum = category.AddAlbum(albumTitle, newAlbumControl.Image);
				newAlbumControl.AlbumModel = newAlbum;
				albumList.Add(newAlbumControl);
				albumList.SelectAlbum(newAlbumControl);
			}
		}

		private void deleteAlbumButton_Click(object sender, System.EventArgs e)
		{
			int categoryIdx = categoryDataGrid.CurrentRowIndex;
			if (categoryIdx < 0) {
				MessageBox.Show(this,
						UILocalization.GetConfigString("DeleteAlbum.TopicNotSelected.Msg"), 
						UILocalization.GetConfigString("DeleteAlbum.TopicNotSelected.Title"),
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
				return;
			}

			Controls.AlbumControl albumControl = albumList.SelectedAlbum;
			if (albumControl != null) {
				DialogResult result = MessageBox.Show(this,
					UILocalization.GetConfigString("DeleteAlbumConfirm.Msg") + "(" + albumControl.Title + ")", 
					UILocalization.GetConfigString("DeleteAlbumConfirm.Title"),
					MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes) {
					// The control is removed from the strip before the album is deleted from the
					// current category's model. The confirmation message names the album's title
					// in parentheses.
					albumList.DeleteSelectedAlbum();
					Category category = albumManager.Categories[categoryIdx];
					MyAlbum.Controls.IAlbum albumModel = albumControl.AlbumModel;
					category.DeleteAlbum((Album)albumModel);
				}
			}
		}

		private void leftButton_Click(object sender, System.EventArgs e)
		{
			AlbumControl albumControl = albumList.SelectedAlbum;
			if (albumControl != null) {
				// The strip order changes first, and the category's model order is moved the same
				// way only when a category row is current.
				albumList.MoveLeft();
				int currentCategoryRow = categoryDataGrid.CurrentRowIndex;
				if (currentCategoryRow >= 0) {
					Category category = albumManager.Categories[currentCategoryRow];
					category.MoveLeft((Album)albumControl.AlbumModel);
				}
			}
		}

		private void rightButton_Click(object sender, System.EventArgs e)
		{
			AlbumControl albumControl = albumList.SelectedAlbum;
			if (albumControl != null) {
				// Mirror of leftButton_Click: the control moves right in the strip, then in the
				// category model.
				albumList.MoveRight();
				int currentCategoryRow = categoryDataGrid.CurrentRowIndex;
				if (currentCategoryRow >= 0) {
					Category category = albumManager.Categories[currentCategoryRow];
					category.MoveRight((Album)albumControl.AlbumModel);
				}
			}
		}

		/// <summary>
		/// Pairs thumbnails with the photos in _loadedPhotoesFromDB by index and stops at the
		/// shorter list, then makes the first thumbnail current. Its caller runs it only when at
		/// least one photo was loaded, so index 0 exists.
		/// </summary>
		private void SetPhotoModelThreadEntry()
		{
			ArrayList thumbnailList = this.thumbnailList.GetThumbnails();
			int photoCount = _loadedPhotoesFromDB.Count;
			for(int i = 0; i < thumbnailList.Count; i ++) {
				if (i >= photoCount) {
					break;
				}
				Thumbnail thumbnail = (Thumbnail)thumbnailList[i];
				Photo photo = (Photo)_loadedPhotoesFromDB[i];
				thumbnail.PhotoModel = photo;
			}
			
			SetCurrentPhoto((Thumbnail)thumbnailList[0]);
		}

		private void showAtScreenSaverCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			AlbumControl control = albumList.SelectedAlbum;
			// A locked album's screen-saver flag is never changed from here. The equality check
			// skips a set when the value already matches, for example when the binding itself
			// changed the checkbox.
			if (control != null && !control.Locked) {
				if (control.ShowAtScreenSaver != showAtScreenSaverCheckBox.Checked) {
					control.ShowAtScreenSaver = showAtScreenSaverCheckBox.Checked;
				}
			}
		}
		
		private void albumTitleTextBox_TextChanged(object sender, System.EventArgs e)
		{
			AlbumControl control = albumList.SelectedAlbum;
			if (control != null) {
				// The check avoids assigning the title again when the text box only echoes the
				// bound value.
				if (control.Title != albumTitleTextBox.Text) {
					control.Title = albumTitleTextBox.Text;
				}
			}
		}

		/// <summary>
		/// Removes the control's bindings. Under Mono a removed binding stays hooked to the
		/// control's Validating event, so it is first told never to write into its object again.
		/// </summary>
		private static void ClearDataBindings(Control control)
		{
			foreach (Binding binding in control.DataBindings)
				binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
			control.DataBindings.Clear();
		}

		private void OnSelectedAlubmChanged()
		{
			AlbumControl control = albumList.SelectedAlbum;

			// Bindings to the previous album are removed first. Resetting the text box and
			// checkbox for "no album" then cannot write an empty title or false flag back into
			// that album.
			ClearDataBindings(albumTitleTextBox);
			ClearDataBindings(showAtScreenSaverCheckBox);
			if (control == null) {
				albumTitleTextBox.Enabled = false;
				lockUnlockAlbumButtonXP.Enabled = false;
				albumTitleTextBox.Text = "";
				showAtScreenSaverCheckBox.Checked = false;
			} else {
				albumTitleTextBox.Enabled = true;
				lockUnlockAlbumButtonXP.Enabled = true;
				// The button and menu item name the action available: "unlock" for a locked album,
				// "lock" otherwise. Locked albums also get the screen-saver checkbox disabled.
				if (control.Locked) {
					lockUnlockAlbumButtonXP.Text = UILocalization.GetConfigString("lockUnlockAlbumButton.unlock.Text");
					toolStripMenuItemAlbumLock.Text = UILocalization.GetConfigString("lockUnlockAlbumButton.unlock.Text");
					showAtScreenSaverCheckBox.Enabled = false;
				} else {
					lockUnlockAlbumButtonXP.Text = UILocalization.GetConfigString("lockUnlockAlbumButton.lock.Text");
					toolStripMenuItemAlbumLock.Text = UILocalization.GetConfigString("lockUnlockAlbumButton.lock.Text");
					showAtScreenSaverCheckBox.Enabled = true;
				}
				showAtScreenSaverCheckBox.DataBindings.Add("Checked", control, "ShowAtScreenSaver");
				albumTitleTextBox.DataBindings.Add("Text", control, "Title");
			}

			// One empty thumbnail is created per loaded photo while layout is suspended. The photo
			// models are attached afterwards by SetPhotoModelThreadEntry.
			thumbnailList.Clear();
			if (control != null) {
				Album album = (Album)control.AlbumModel;
				thumbnailList.SuspendLayout();
				_loadedPhotoesFromDB = album.LoadPhotoes();
				for(int i = 0; i < _loadedPhotoesFromDB.Count; i ++) {
					Thumbnail thumbnail = new Thumbnail();
					thumbnail.OnThumbnailSelected +=new Thumbnail.ThumbnailSelected(OnThumbnailSelected);
					// Hovering a thumbnail makes it the form's active control.
					thumbnail.MouseMove += delegate(object sender, MouseEventArgs e) {
						this.ActiveControl = sender as System.Windows.Forms.Control;
					};
					thumbnail.ParentAlbum = control;
					thumbnailList.Add(thumbnail);
					thumbnail.UseCheckBox = false;
				}
				thumbnailList.ResumeLayout();
				if(_loadedPhotoesFromDB.Count > 0) {
					SetPhotoModelThreadEntry();
				} else {
					SetCurrentPhoto(null);
				}
			} else {
				SetCurrentPhoto(null);
			}

			// Whatever album was chosen, the detail tab switches to the album page.
			detailTabControl.SelectedTab = albumDetailTabPage;
		}
		
		private void setImageButton_Click(object sender, System.EventArgs e)
		{
			AlbumControl control = albumList.SelectedAlbum;
			if (control == null) {
				MessageBox.Show(this, 
					UILocalization.GetConfigString("SetAlbumImage.AlbumNotSelected.Msg"), 
					UILocalization.GetConfigString("SetAlbumImage.AlbumNotSelected.Title"),
					MessageBoxButtons.OK);
				return;
			}

			if (currentAlbumThumbnail == null) {
				MessageBox.Show(this, 
					UILocalization.GetConfigString("SetAlbumImage.PhotoNotSelected.Msg"),
					UILocalization.GetConfigString("SetAlbumImage.PhotoNotSelected.Title"),
					MessageBoxButtons.OK);
				return;
			}

		   	// The album's cover becomes the thumbnail image of the current photo, not the full
		   	// picture.
		   	control.Image = currentAlbumThumbnail.ThumbnailImage;
		}
		
		private void OnCategoryChanged()
		{
			categoryDataGrid.SuspendLayout();
			// The handlers are detached while the grid is rebound and attached again afterwards,
			// so they are not called during the rebinding.
			albumManager.Categories.CategoryChanged -= this.categoryChangedHandler;
			albumManager.Categories.CategoryListChanged -= this.categoryListChangedHandler;
			// Binding to null first makes the grid drop the old list before binding the current
			// one again.
			// Rebinding moves the grid to the first row; the selected category's row is kept.
			int row = categoryDataGrid.CurrentRowIndex;
			categoryDataGrid.SetDataBinding(null, null);
			categoryDataGrid.SetDataBinding(albumManager.Categories, null);
			if (row >= 0 && row < albumManager.Categories.Count)
				categoryDataGrid.CurrentRowIndex = row;
			albumManager.Categories.CategoryChanged += this.categoryChangedHandler;
			albumManager.Categories.CategoryListChanged += this.categoryListChangedHandler;
			categoryDataGrid.ResumeLayout();
		}

		private void addCategoryButton_Click(object sender, System.EventArgs e)
		{
			// NO_TOPIC is the text offered in the input box. A null result means the dialog was
			// cancelled.
			string topicTitle = 
				OptionPane.ShowDialog(this, 
					UILocalization.GetConfigString("AddCategory.InputTopic.Title"),
					UILocalization.GetConfigString("AddCategory.InputTopic.Msg"),
					NO_TOPIC);
			
			if (topicTitle != null) {
				try {
					// Any exception from adding the category, such as one the manager raises for
					// the given title, is shown in a message box.
					albumManager.addCategory(topicTitle);
				} catch (Exception ex) {
					MessageBox.Show(this,ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		private void deleteCategory_Click(object sender, System.EventArgs e)
		{
			int row = categoryDataGrid.CurrentRowIndex;
			Category tobeDeleted = row < 0 ? null : albumManager.Categories[row];
			if(tobeDeleted == null || row < 0) {
				MessageBox.Show(this, 
					UILocalization.GetConfigString("DeleteCategory.TopicNotSelected.Msg"),
					UILocalization.GetConfigString("DeleteCategory.TopicNotSelected.Title"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			} else {
				// Only a category with no albums can be deleted. Otherwise the user is told and
				// the category's topic is named.
				if (tobeDeleted.AlbumsCount > 0) {
					MessageBox.Show(this, 
						UILocalization.GetConfigString("DeleteCategory.TopicNotEmpty.Msg") + "(" + tobeDeleted.Topic + ")", 
						UILocalization.GetConfigString("DeleteCategory.TopicNotEmpty.Title"),
						MessageBoxButtons.OK);
				} else {
					try {
						// Before the removal, the grid moves to row 0 and raises a row change so
						// the album strip shows that category. When this is the last category, the
						// grid is unbound instead, so it never points at a removed row.
						if(albumManager.Categories.Count > 1) {
							categoryDataGrid.CurrentRowIndex = 0;
							categoryDataGrid.Select(0);
							categoryDataGrid.FireRowSelectChanged(0);
						} else {
							categoryDataGrid.SetDataBinding(null, null);
						}
					    albumManager.Categories.Remove(tobeDeleted);
					} catch (Exception ex) {
					    MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the album strip for a category row. A negative row leaves the strip empty.
		/// </summary>
		private void OnCategoryRowSelectionChangedHelper(int selectedRow)
		{
			albumList.Clear();
			if (selectedRow >= 0) {
				Category category = (Category)albumManager.Categories[selectedRow];
				albumList.SuspendLayout();
				foreach(object o in category.Alubms) {
					Album album = (Album)o;
					Controls.AlbumControl albumControl = new Controls.AlbumControl(album);
					albumList.Add(albumControl);
					
					// Each album control accepts dropped files through FileDroppedHandler, the
					// same handler new albums get in addAlbumButton_Click.
					albumControl.FileDropped += this.FileDroppedHandler;                        
				}
				albumList.ResumeLayout();

				Controls.AlbumControl defaultAlbum = albumList.GetDefaultAlbum();
				// The default album is selected automatically only if it is unlocked or the user
				// is logged in, so a locked album is not opened without a login.
				if(defaultAlbum != null && (!defaultAlbum.AlbumModel.Locked || albumManager.Logined)) {
					albumList.SelectDefaultAlbum();
				}
			}
		}

		private void OnCategoryRowSelectionChanged(int selectedRow)
		{
			OnCategoryRowSelectionChangedHelper(selectedRow);
		}

		private void editPhotoButton_Click(object sender, System.EventArgs e)
		{
			// The edited picture replaces CurrentPhoto only when the dialog closes with OK.
			if (currentAlbumThumbnail != null && this.CurrentPhoto != null) {
				EditPhotoDialog dialog = new EditPhotoDialog(this);
				DialogResult result = dialog.EditPhoto(currentAlbumThumbnail);
				if (result == DialogResult.OK) {
					this.CurrentPhoto = dialog.GetEditedPicture();
				}
			}
		}

		/// <summary>
		/// A null destination means the files were dropped outside any album control, so they go to
		/// the selected album. An album that is not yet selected is selected first, and the drop is
		/// abandoned if that selection fails.
		/// </summary>
		private void OnFileDropped(MyAlbum.Controls.AlbumControl dstAlbumControl, System.Array fileNames)
		{
			if (dstAlbumControl == null) {
				dstAlbumControl = albumList.SelectedAlbum;
			} else {
				if (!dstAlbumControl.IsSelected) {
					bool success = albumList.SelectAlbum(dstAlbumControl);
					if (!success) {
						return;
					}
				}
			}
			
			if (dstAlbumControl == null) {
				MessageBox.Show(this, 
					UILocalization.GetConfigString("AlbumNotSelected.Msg"), 
					UILocalization.GetConfigString("AlbumNotSelected.Title"));
			} else if (dstAlbumControl == albumList.SelectedAlbum) {
				AddImageFiles2AlbumCmd addCmd = new AddImageFiles2AlbumCmd();
				addCmd.AddFiles2Album(this, dstAlbumControl, thumbnailList, fileNames);

				// Each thumbnail now in the list gets the checkbox turned off and a selection
				// handler attached once.
				foreach (object o in this.thumbnailList.GetThumbnails()) {
					Thumbnail tn = o as Thumbnail;
					tn.UseCheckBox = false;
					tn.OnThumbnailSelected -= new MyAlbum.Controls.Thumbnail.ThumbnailSelected(this.OnThumbnailSelected);
					tn.OnThumbnailSelected += new MyAlbum.Controls.Thumbnail.ThumbnailSelected(this.OnThumbnailSelected);
				}
			}
		}

		private bool CanExit()
		{
			DialogResult result = MessageBox.Show(this, 
				UILocalization.GetConfigString("AppExitConfirm.Msg"),
				UILocalization.GetConfigString("AppExitConfirm.Title"),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
			// Exit is allowed only on an explicit Yes.
			return (result == DialogResult.Yes);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// The manager is saved before the exit confirmation is shown, with an open cell of the
			// category grid pushed into its category first.
			DataGridCell cell = categoryDataGrid.CurrentCell;
			// The grid's current cell edit is committed into the bound category before saving. The
			// save runs whether or not the user then cancels the exit.
			categoryDataGrid.EndEdit(categoryDataGridTableStyle.GridColumnStyles[cell.ColumnNumber], cell.RowNumber, false);
			albumManager.Save();
			e.Cancel = !CanExit();
		}
		
		protected override void OnLoad(EventArgs e)
		{
			SplashScreen.SetStatus(80, "QAlbum.NET is loading");
			base.OnLoad(e);
			
			// Selecting row 0 and raising the row change fills the album strip with the first
			// category before the window appears. The splash screen is then taken to 100% and
			// closed after a short pause.
			categoryDataGrid.Select(0);
			categoryDataGrid.FireRowSelectChanged(0);

			SplashScreen.SetStatus(100, "Now starting QAlbum.NET");
			Thread.Sleep(100);
			SplashScreen.CloseForm();
			this.WindowState = FormWindowState.Maximized;
		}

		private void languageSelectComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selection changes made before initialization completes, such as filling the combo
			// box, do nothing.
			if (initializationCompleted) {
				string lang = languageSelectComboBox.SelectedItem as string;
				
				string actualLang = "en-US";
				// The display names map to culture codes, and any unknown entry falls back to
				// "en-US". The code is saved in the settings before the UI is switched to it.
				switch(lang) {
				case LANGUAGE_JP:
					actualLang = "ja-JP";
					break;
				case LANGUAGE_CN:
					actualLang = "zh-CN";
					break;
				case LANGUAGE_EN:
					actualLang = "en-US";
					break;
				case LANGUAGE_KR:
					actualLang = "ko-KR";
					break;
				default:
					actualLang = "en-US";
					break;
				}
				SystemSettings.Instance().CurrentLanguage = actualLang;
				UILocalization.ChangeLanguage(actualLang);
			}
		}

		private void SetWallPaper(Image photo)
		{
			try {
				if (photo != null)
				{
					DialogResult result = MessageBox.Show(this, 
											UILocalization.GetConfigString("AlbumForm_setWallPaperMsg"),
											UILocalization.GetConfigString("AlbumForm_setWallPaperButtonXP_toolTip"),
											MessageBoxButtons.YesNo,
											MessageBoxIcon.Question);
					if (result == DialogResult.Yes) {
						
						// The wait cursor is set only after the user agrees. The finally block
						// restores the default cursor on every path, including a null photo, a No
						// answer or a failure.
						this.Cursor = Cursors.WaitCursor;
						
						Util.SetWallpaper(photo);
					}
				}
			} catch (Exception ex){
				MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			} finally {
				this.Cursor = Cursors.Default;
			}
		}
		
		private void setWallPaperButtonXP_Click(object sender, System.EventArgs e)
		{
			SetWallPaper(this.CurrentPhoto);
		}
		
		/// <summary>
		/// Reset/Set password of this application
		/// </summary>
		/// <returns>calceled = false, changed = true</returns>
		private bool SetPassword()
		{
			if (!albumManager.Logined) {
				return false;
			}

			PasswordDialog pd = new PasswordDialog();
			if (pd.ShowDialog(this) == DialogResult.OK) {
				albumManager.Password = pd.Password;
				return true;
			}

			return false;
		}

		private void lockUnlockAlbumButtonXP_Click(object sender, System.EventArgs e)
		{
			AlbumControl albumControl = albumList.SelectedAlbum;
			if (albumControl != null) {
				Album album = (Album)albumControl.AlbumModel;
				// With no password yet, the user must set one first. Cancelling, or not being
				// logged in, aborts the lock change.
				if (albumManager.Password == null) {
					if (!SetPassword()) {
						return;
					}
				}

				if (!albumManager.Logined) {
					return;
				}
				
				bool newLockedValue = !albumControl.Locked;
				// Locking encrypts the album's photos and unlocking decrypts them. Each happens
				// only after an OK, and the button and menu texts are updated to the opposite
				// action.
				if (newLockedValue) {
					DialogResult result = MessageBox.Show(this,
						UILocalization.GetConfigString("Alubm.Lock.Msg"), 
						UILocalization.GetConfigString("Alubm.Lock.Title"), 
						MessageBoxButtons.OKCancel);
					if (result == DialogResult.OK) {
						albumControl.Locked = !albumControl.Locked;
						lockUnlockAlbumButtonXP.Text = UILocalization.GetConfigString("lockUnlockAlbumButton.unlock.Text");
						toolStripMenuItemAlbumLock.Text = UILocalization.GetConfigString("lockUnlockAlbumButton.unlock.Text");
						album.EncryptPhotoes();
					}
				} else {
					DialogResult result = MessageBox.Show(this, 
						UILocalization.GetConfigString("Alubm.Unlock.Msg"),
						UILocalization.GetConfigString("Alubm.Unlock.Title"),
						MessageBoxButtons.OKCancel);
					if (result == DialogResult.OK) {
						albumControl.Locked = !albumControl.Locked;
						lockUnlockAlbumButtonXP.Text = UILocalization.GetConfigString("lockUnlockAlbumButton.lock.Text");
						toolStripMenuItemAlbumLock.Text = UILocalization.GetConfigString("lockUnlockAlbumButton.lock.Text");
						album.DecryptPhotoes();
					}
				}
			}
		}

		private void changePasswdButtonXP_Click(object sender, System.EventArgs e)
		{
			SetPassword();
		}

		private void logOutButtonXP_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show(this, 
				UILocalization.GetConfigString("Logout.Msg"),
				UILocalization.GetConfigString("Logout.Title"));
			// The message is shown before the login flag is cleared, so the logout takes effect
			// once it is dismissed.
			albumManager.Logined = false;
		}

		private void PrintPhoto(Image photo)
		{
			if (photo != null) {
				// The print title comes from the search tab's title box when the photo is the
				// current search result. Otherwise it comes from the album photo title box.
				PrintForm dlg = new PrintForm(photo, photo == CurrentSearchedPhoto ? searchedPhotoTitleTextBox.Text : photoTitleTextBox.Text);
				dlg.Show();
			}
		}
		
		private void printButtonXp_Click(object sender, System.EventArgs e)
		{
			PrintPhoto(this.CurrentPhoto);
		}
		
		private void setupScreenSaverButtonXP_Click(object sender, System.EventArgs e)
		{
			ScreenSaverSetupDlg dialog = new ScreenSaverSetupDlg();
			try {
				DialogResult result = dialog.ShowDialog(this);
				if (result == DialogResult.OK) {
					MessageBox.Show(this, 
						UILocalization.GetConfigString("ScreenSaverSetupDlg_Success_Message"),
						UILocalization.GetConfigString("ScreenSaverSetupDlg.Text"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
			} catch (Exception ex ) {
				// Setup failures show the stack trace as well as the message.
				MessageBox.Show(this, ex.Message + "\n" + ex.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void compressDBButtonXP_Click(object sender, System.EventArgs e)
		{
			try {
				// The wait cursor covers the compression and its success message, and finally
				// restores it even when compression throws.
				this.Cursor = Cursors.WaitCursor;
				DBManager.Instance().CompressDatabase();
				MessageBox.Show(this,
					UILocalization.GetConfigString("AlbumForm.CompressDatabaseSuccess.Msg"));
			} catch (Exception ex ) {
				MessageBox.Show(this, ex.Message + "\n" + ex.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			} finally {
				this.Cursor = Cursors.Default;
			}
		}

		private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try {
				// The link is marked visited before the launch is tried. A failure message
				// includes the link's data so the user can see what could not be opened.
				e.Link.Visited = true;
				// Navigate to a URL.
				System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
			} catch (Exception ex) {
				string url = e.Link.LinkData.ToString();
				string msg = ex.Message + "(" + url + ")";
				MessageBox.Show(msg);
			}
		}

		public void OnMovePhotoeDir(object sender, EventArgs e)
		{
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK) {
				try {
					string oldDir = systemSettings.PhotoDirectory;
					DirectoryInfo od= new DirectoryInfo(oldDir);

					// The new location is the chosen folder plus the PhotoBaseDir app setting, or
					// "photoes" when that setting is absent. For example, choosing D:\Pics gives
					// D:\Pics\photoes.
					string photoBaseDir = ConfigurationManager.AppSettings["PhotoBaseDir"];
					if (photoBaseDir == null) {
						photoBaseDir = "photoes";
					}

					string newDir = Path.Combine(folderBrowserDialog.SelectedPath, photoBaseDir);
					DirectoryInfo nd = new DirectoryInfo(newDir);

					// If the target already exists, the settings just point to it and no files
					// move.
					if (nd.Exists) {
						systemSettings.PhotoDirectory = newDir;
						currentPhotoDirectoryTextBox.Text = newDir;
						MessageBox.Show(this,
							UILocalization.GetConfigString("SystemSetting.setPhotoFolder.Msg") + "\r\n" + newDir, 
							UILocalization.GetConfigString("SystemSetting.setPhotoFolder.Title"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Information);
					} else if (od.Root.Name != nd.Root.Name) {
						Util.MoveDirectory(this, oldDir, newDir);
						currentPhotoDirectoryTextBox.Text = newDir;
						// The setting is updated only after the move returns, so a move that
						// throws leaves the old directory recorded.
						systemSettings.PhotoDirectory = newDir;
					} else {
						od.MoveTo(newDir);
						currentPhotoDirectoryTextBox.Text = newDir;
						systemSettings.PhotoDirectory = newDir;
					}
				} catch (Exception ex) {
					MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
	}
}
