/*
 * Refreshes every caption, tooltip and setting-driven checkbox on the album form from localized
 * strings, and manages which album photo is current and shown. SetCurrentPhoto is the entry point
 * for changing the photo. It records the previous thumbnail, stores the new one in
 * currentAlbumThumbnail, and loads its picture through the CurrentPhoto setter. That setter
 * disposes the old image, enables or disables the photo buttons and feeds the scrollable picture
 * box. SetCurrentPhoto then calls BindingCurrentPhoto, which writes pending edits back into the
 * previous photo model and binds the title, date and description editors to the new one.
 * photoTitleTextBox_TextChanged separately pushes title edits straight into the current photo
 * model, and currentAlbumThumbnail must be updated before CurrentPhoto is assigned, because the
 * setter reads it.
 */
namespace MyAlbum.UI
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using System.Drawing.Printing;
	using System.IO;
using MyAlbum.Controls;
	using MyAlbum.Document;
	
	public partial class AlbumForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sets the text of every menu item, tab, label, button, grid header and tooltip from
		/// UILocalization by key, so running it again after the language changes relabels the form
		/// in place. Several controls share a key, such as the album, searched and folder variants
		/// of the slide show, print and wallpaper buttons, so one translation covers each group.
		/// </summary>
		private void UpdateUI()
		{
			// Menu
			toolStripMenuItemSystem.Text = UILocalization.GetConfigString("AlbumForm.Menu.Main.Text");
			toolStripMenuItemSystemExit.Text = UILocalization.GetConfigString("AlbumForm.Menu.Main.Exit.Text");
			toolStripMenuItemSystemPhotoDir.Text = UILocalization.GetConfigString("SystemSetting.movePhotoesButtonXP.Text");
			toolStripMenuItemSystemChangePassword.Text = UILocalization.GetConfigString("SystemSetting.changePasswdButtonXP.Text");
			toolStripMenuItemSystemLogout.Text = UILocalization.GetConfigString("SystemSetting.logOutButtonXP.Text");
			toolStripMenuItemSystemScreenSaver.Text = UILocalization.GetConfigString("SystemSetting.setupScreenSaverAndSoundButtonXP.Text");
			toolStripMenuItemSystemCompressDB.Text = UILocalization.GetConfigString("SystemSetting.compressDBButtonXP.Text");

			toolStripMenuItemSystemLanguage.Text = UILocalization.GetConfigString("SystemSetting.languageSelectLabel.Text");
			toolStripMenuItemLangJP.Text = UILocalization.GetConfigString("AlbumForm.Menu.Main.LanguageJP.Text");
			toolStripMenuItemLangCN.Text = UILocalization.GetConfigString("AlbumForm.Menu.Main.LanguageCN.Text");
			toolStripMenuItemLangEN.Text = UILocalization.GetConfigString("AlbumForm.Menu.Main.LanguageEN.Text");
			toolStripMenuItemLangKR.Text = UILocalization.GetConfigString("AlbumForm.Menu.Main.LanguageKR.Text");
			// At most one language item is checked, the one whose culture code equals
			// CurrentLanguage. If CurrentLanguage holds any code other than these four, all four
			// items are left unchecked.
			toolStripMenuItemLangJP.Checked = UILocalization.CurrentLanguage == "ja-JP";
			toolStripMenuItemLangCN.Checked = UILocalization.CurrentLanguage == "zh-CN";
			toolStripMenuItemLangEN.Checked = UILocalization.CurrentLanguage == "en-US";
			toolStripMenuItemLangKR.Checked = UILocalization.CurrentLanguage == "ko-KR";


			toolStripMenuItemCategory.Text = UILocalization.GetConfigString("AlbumForm.Menu.Category.Text");
			toolStripMenuItemCategoryAdd.Text = UILocalization.GetConfigString("addCategoryButton.Text");
			toolStripMenuItemCategoryDelete.Text = UILocalization.GetConfigString("deleteCategoryButton.Text");

			toolStripMenuItemAlbum.Text = UILocalization.GetConfigString("AlbumForm.Menu.Album.Text");
			toolStripMenuItemAlbumAdd.Text = UILocalization.GetConfigString("addAlbumButton.Text");
			toolStripMenuItemAlbumDelete.Text = UILocalization.GetConfigString("deleteAlbumButton.Text");
			// The caption follows the selected album's Locked flag: a locked album shows the
			// unlock text, and an unlocked one or no selection at all shows the lock text. The
			// caption is only computed when this method runs.
			toolStripMenuItemAlbumLock.Text = UILocalization.GetConfigString(albumList.SelectedAlbum != null && albumList.SelectedAlbum.Locked ? "lockUnlockAlbumButton.unlock.Text" : "lockUnlockAlbumButton.lock.Text");

			toolStripMenuItemPhoto.Text = UILocalization.GetConfigString("AlbumForm.Menu.Photo.Text");
			toolStripMenuItemPhotoAdd.Text = UILocalization.GetConfigString("addPhotoButton.Text");
			toolStripMenuItemPhotoSliderShow.Text = UILocalization.GetConfigString("showSlideButton.Text");
			toolStripMenuItemPhotoEdit.Text = UILocalization.GetConfigString("editPhotoButton.Text");
			toolStripMenuItemPhotoDelete.Text = UILocalization.GetConfigString("deletePhotoButton.Text");
			toolStripMenuItemPhotoPrint.Text = UILocalization.GetConfigString("printButton.Text");
			toolStripMenuItemPhotoWallPaper.Text = UILocalization.GetConfigString("setWallPaperButton.Text");
			
			toolStripMenuItemHelp.Text = UILocalization.GetConfigString("AlbumForm.Menu.Help.Text");
			toolStripMenuItemHelpHelp.Text = UILocalization.GetConfigString("AlbumForm.Menu.Help.Help.Text");
			toolStripMenuItemHelpVersion.Text = UILocalization.GetConfigString("AlbumForm.Menu.Help.Version.Text");
			toolStripMenuItemHelpNewVersion.Text = UILocalization.GetConfigString("AlbumForm.Menu.Help.NewVersion.Text");
			toolStripMenuItemHelpGotoHomePage.Text = UILocalization.GetConfigString("AlbumForm.Menu.Help.GotoHomePage.Text");
			

			exifTabPage.Text = UILocalization.GetConfigString("AlbumForm.exifTabPage.Text");
			// The full EXIF list takes three headers (index, name, value) and the simple list
			// takes two (name, value). Both use the same name and value keys, so the two lists
			// always show matching column titles.
			exifInfoControl.SetColumHeaderText(
				UILocalization.GetConfigString("AlbumForm.exifIndexColumnHeader.Text"),
				UILocalization.GetConfigString("AlbumForm.exifNameColumnHeader.Text"),
				UILocalization.GetConfigString("AlbumForm.exifValueColumnHeader.Text"));
			exifInfoSimpleControl.SetColumHeaderText(
				UILocalization.GetConfigString("AlbumForm.exifNameColumnHeader.Text"),
				UILocalization.GetConfigString("AlbumForm.exifValueColumnHeader.Text"));

			// Options
			languageSelectLabel.Text = UILocalization.GetConfigString("SystemSetting.languageSelectLabel.Text");
			photoCompressLevelLabel.Text = UILocalization.GetConfigString("SystemSetting.photoCompressLevelLabel.Text");
			currentPhtoDirLabel.Text = UILocalization.GetConfigString("SystemSetting.currentPhtoDirLabel.Text");
			movePhotoesButtonXP.Text = UILocalization.GetConfigString("SystemSetting.movePhotoesButtonXP.Text");
			changePasswdButtonXP.Text = UILocalization.GetConfigString("SystemSetting.changePasswdButtonXP.Text");
			logOutButtonXP.Text = UILocalization.GetConfigString("SystemSetting.logOutButtonXP.Text");
			setupScreenSaverAndSoundButtonXP.Text = UILocalization.GetConfigString("SystemSetting.setupScreenSaverAndSoundButtonXP.Text");
			compressDBButtonXP.Text = UILocalization.GetConfigString("SystemSetting.compressDBButtonXP.Text");
			// Tag Pages
			this.Text = UILocalization.GetConfigString("AlbumForm.Text");
			albumTabPage.Text =  UILocalization.GetConfigString( "albumTabPage.Text" );
			optionsTabPage.Text =  UILocalization.GetConfigString( "optionsTabPage.Text" );

			// Category Part
			this.categoryDataGrid.CaptionText = UILocalization.GetConfigString("AlbumForm.categoryDataGrid.CaptionText");
			this.categorySeqNoGridTextBoxColumn.HeaderText = UILocalization.GetConfigString("AlbumForm.categorySeqNoDataGridTextBoxColumn.HeaderText");
			this.categoryTopicDataGridTextBoxColumn.HeaderText = UILocalization.GetConfigString("AlbumForm.categoryTopicDataGridTextBoxColumn.HeaderText");
			this.categoryAlbumCountDataGridTextBoxColumn.HeaderText = UILocalization.GetConfigString("AlbumForm.categoryAlbumCountDataGridTextBoxColumn.HeaderText");
			this.categoryGroupBox.Text = UILocalization.GetConfigString("categoryGroupBox.Text");
			addCategoryButton.Text = UILocalization.GetConfigString("addCategoryButton.Text");
			deleteCategoryButton.Text = UILocalization.GetConfigString("deleteCategoryButton.Text");

			// Album Part
			this.albumGroupBox.Text = UILocalization.GetConfigString("albumGroupBox.Text");
			this.albumTitleLabel.Text = UILocalization.GetConfigString("albumTitleLabel.Text");
			this.showAtScreenSaverCheckBox.Text = UILocalization.GetConfigString("showAtScreenSaverCheckBox.Text");
			setAlbumImageButton.Text = UILocalization.GetConfigString("setAlbumImageButton.Text");
			addAlbumButton.Text = UILocalization.GetConfigString("addAlbumButton.Text");
			deleteAlbumButton.Text = UILocalization.GetConfigString("deleteAlbumButton.Text");
			// The button uses the same locked or unlocked choice as the menu item above, so the
			// two always agree after this method runs.
			lockUnlockAlbumButtonXP.Text = UILocalization.GetConfigString(albumList.SelectedAlbum != null && albumList.SelectedAlbum.Locked ? "lockUnlockAlbumButton.unlock.Text" : "lockUnlockAlbumButton.lock.Text");


			// Album Detail(Photo) Part
			albumDetailTabPage.Text = UILocalization.GetConfigString("AlbumForm.albumDetailTabPage.Text");
			folderTabPage.Text = UILocalization.GetConfigString("AlbumForm.folderTabPage.Text");
			addPhotoButton.Text = UILocalization.GetConfigString("addPhotoButton.Text");
			showSlideButton.Text = UILocalization.GetConfigString("showSlideButton.Text");
			editPhotoButton.Text = UILocalization.GetConfigString("editPhotoButton.Text");
			deletePhotoButton.Text = UILocalization.GetConfigString("deletePhotoButton.Text");
			setWallPaperButtonXP.Text = UILocalization.GetConfigString("setWallPaperButton.Text");
			printButtonXP.Text = UILocalization.GetConfigString("printButton.Text");
			
			photoTitleLabel.Text = UILocalization.GetConfigString("photoTitleLabel.Text");
			photoTakenDateLabel.Text = UILocalization.GetConfigString("photoTakenDateLabel.Text");
			// The date display pattern comes from the localization table, so the picker's date
			// layout can differ by language, not just its label.
			photoTakenDateTimePicker.CustomFormat = UILocalization.GetConfigString("photoTakenDateTimePicker.CustomFormat");
			photoDescLabel.Text = UILocalization.GetConfigString("photoDescLabel.Text");

			this.showImageInfoCheckBox.Text = UILocalization.GetConfigString("AlbumForm.showImageInfoCheckBox.Text");
			this.showFolderImageInfoCheckBox.Text = UILocalization.GetConfigString("AlbumForm.showImageInfoCheckBox.Text");
			// The checkbox state is restored from the SystemSettings singleton. If this changes
			// the value, WinForms raises CheckedChanged, so any handler on the box also runs
			// during UpdateUI.
			this.showImageInfoCheckBox.Checked = SystemSettings.Instance().ShowImageInformationAlbumForm;
			
			// Searched Photo Part
			searchedPhotosTabPage.Text = UILocalization.GetConfigString("AlbumForm.searchedPhotosTabPage.Text");
			searchByDateButtonXP.Text = UILocalization.GetConfigString("AlbumForm.searchByDateButtonXP.Text");
			searchByTextButtonXP.Text = UILocalization.GetConfigString("AlbumForm.searchByTextButtonXP.Text");
			searchedPhotoTopicLabel.Text = UILocalization.GetConfigString("AlbumForm.searchedPhotoTopicLabel.Text");
			searchedPhotoAlbumTitleLabel.Text = UILocalization.GetConfigString("AlbumForm.searchedPhotoAlbumTitleLabel.Text");
			slideShowSearchedPhotoesButtonXP.Text = UILocalization.GetConfigString("showSlideButton.Text");
			editSearchedPhotoButtonXP.Text = UILocalization.GetConfigString("editPhotoButton.Text");
			setWallPaperBySearchedPhotoButtonXP.Text = UILocalization.GetConfigString("setWallPaperButton.Text");
			printSearchedPhotoButtonXP.Text = UILocalization.GetConfigString("printButton.Text");
			searchedPhotoTitleLabel.Text = UILocalization.GetConfigString("photoTitleLabel.Text");
			searchedPhotoTakenDateTimeLabel.Text = UILocalization.GetConfigString("photoTakenDateLabel.Text");
			searchedPhotoDateTimePicker.CustomFormat = UILocalization.GetConfigString("photoTakenDateTimePicker.CustomFormat");
			searchedPhotoDescLabel.Text = UILocalization.GetConfigString("photoDescLabel.Text");
			showExif4SearchedPhotoCheckBox.Text = UILocalization.GetConfigString("AlbumForm.showImageInfoCheckBox.Text");
			showExif4SearchedPhotoCheckBox.Checked = SystemSettings.Instance().ShowImageInformationSearchedPhotoForm;

			// Photo in Folder Part
			showSlideFolderButtonXP.Text = UILocalization.GetConfigString("showSlideButton.Text");
			this.thumbnailFileIndexColumnHeader.Text = UILocalization.GetConfigString("AlbumForm.thumbnailFileIndexColumnHeader.Text");
			this.thumbnailTitlecolumnHeader.Text = UILocalization.GetConfigString("AlbumForm.thumbnailTitlecolumnHeader.Text");
			selectAllFolderThumbnailButton.Text = UILocalization.GetConfigString("addPhotoesDialog.selectAllButton.Text");
			unselectAllFolderThumbnailButton.Text = UILocalization.GetConfigString("addPhotoesDialog.deselectAllButton.Text");
			// The label is the localized prefix followed directly by the current thumbnail count.
			// For example, a prefix of "Photos: " with 12 thumbnails gives "Photos: 12". The
			// number is fixed at the moment UpdateUI runs.
			photoesCountInFolderLabel.Text = UILocalization.GetConfigString("AlbumForm.photoesCountInFolderLabel.Text") + folderThumbnailList.ThumbnailCount;

			// Tool Bar
			this.albumPhotoUpToolStripButton.Text = UILocalization.GetConfigString("AlbumForm.photoUpButton.Text");
			this.albumPhotoDownToolStripButton.Text = UILocalization.GetConfigString("AlbumForm.photoDownButton.Text");
			this.sortAlbumPhotoesToolStripDropDownButton.Text = UILocalization.GetConfigString("AlbumForm.sortAlbumPhotoesToolStripDropDownButton.Text");
			this.sortAlbumPhotoesByDateAscendingToolStripMenuItem.Text = UILocalization.GetConfigString("AlbumForm.sortAlbumPhotoesByDateAscendingToolStripMenuItem.Text");
			this.sortAlbumPhotoesByDateDescendingToolStripMenuItem.Text = UILocalization.GetConfigString("AlbumForm.sortAlbumPhotoesByDateDescendingToolStripMenuItem.Text");
			this.sortAlbumPhotoesByTitleAscendingToolStripMenuItem.Text = UILocalization.GetConfigString("AlbumForm.sortAlbumPhotoesByTitleAscendingToolStripMenuItem.Text");
			this.sortAlbumPhotoesByTitleDescendingToolStripMenuItem.Text = UILocalization.GetConfigString("AlbumForm.sortAlbumPhotoesByTitleDescendingToolStripMenuItem.Text");

			this.sortSearchedThumbnailToolStripDropDownButton.Text = UILocalization.GetConfigString("AlbumForm.sortSearchedThumbnailToolStripDropDownButton.Text");
			this.sortByDateSearchedThumbnailToolStripMenuItem.Text = UILocalization.GetConfigString("AlbumForm.sortByDateSearchedThumbnailToolStripMenuItem.Text");
			this.sortByAlbumSearchedThumbnailToolStripMenuItem.Text = UILocalization.GetConfigString("AlbumForm.sortByAlbumSearchedThumbnailToolStripMenuItem.Text");
			this.sortByTitleSearchedThumbnailToolStripMenuItem.Text = UILocalization.GetConfigString("AlbumForm.sortByTitleSearchedThumbnailToolStripMenuItem.Text");
			
			this.sortFolderPhotoesToolStripDropDownButton.Text = UILocalization.GetConfigString("AlbumForm.sortFolderPhotoesToolStripDropDownButton.Text");
			this.sortFolderPhotoesByDateAscendingToolStripMenuItem.Text = UILocalization.GetConfigString("AlbumForm.sortAlbumPhotoesByDateAscendingToolStripMenuItem.Text");
			this.sortFolderPhotoesByDateDescendingToolStripMenuItem.Text = UILocalization.GetConfigString("AlbumForm.sortAlbumPhotoesByDateDescendingToolStripMenuItem.Text");
			this.sortFolderPhotoesByTitleAscendingToolStripMenuItem.Text = UILocalization.GetConfigString("AlbumForm.sortAlbumPhotoesByTitleAscendingToolStripMenuItem.Text");
			this.sortFolderPhotoesByTitleDescendingToolStripMenuItem.Text = UILocalization.GetConfigString("AlbumForm.sortAlbumPhotoesByTitleDescendingToolStripMenuItem.Text");
			
			// tool tip
			// Options
			toolTip.SetToolTip(this.languageSelectComboBox, UILocalization.GetConfigString("AlbumForm.languageSelectComboBox.toolTip"));
			toolTip.SetToolTip(this.photoCompressLevelNumEdit, UILocalization.GetConfigString("AlbumForm.photoCompressLevelNumEdit.toolTip"));
			toolTip.SetToolTip(this.currentPhotoDirectoryTextBox, UILocalization.GetConfigString("AlbumForm.currentPhotoDirectoryTextBox.toolTip"));
			toolTip.SetToolTip(this.movePhotoesButtonXP, UILocalization.GetConfigString("AlbumForm.movePhotoesButtonXP.toolTip"));
			toolTip.SetToolTip(this.changePasswdButtonXP, UILocalization.GetConfigString("AlbumForm.changePasswdButtonXP.toolTip"));
			toolTip.SetToolTip(this.logOutButtonXP, UILocalization.GetConfigString("AlbumForm.logOutButtonXP.toolTip"));
			toolTip.SetToolTip(this.setupScreenSaverAndSoundButtonXP, UILocalization.GetConfigString("AlbumForm.setupScreenSaverAndSoundButtonXP.toolTip"));
			toolTip.SetToolTip(this.compressDBButtonXP, UILocalization.GetConfigString("AlbumForm.compressDBButtonXP.toolTip"));

			// Category Part
			toolTip.SetToolTip(this.addCategoryButton, UILocalization.GetConfigString("AlbumForm.addCategoryButton.toolTip"));
			toolTip.SetToolTip(this.deleteCategoryButton, UILocalization.GetConfigString("AlbumForm.deleteCategoryButton.toolTip"));

			// Album Part
			toolTip.SetToolTip(this.albumTitleTextBox, UILocalization.GetConfigString("AlbumForm.albumTitleTextBox.toolTip"));
			toolTip.SetToolTip(this.showAtScreenSaverCheckBox, UILocalization.GetConfigString("AlbumForm.showAtScreenSaverCheckBox.toolTip"));
			toolTip.SetToolTip(this.addAlbumButton, UILocalization.GetConfigString("AlbumForm.addAlbumButton.toolTip"));
			toolTip.SetToolTip(this.setAlbumImageButton, UILocalization.GetConfigString("AlbumForm.setAlbumImageButton.toolTip"));
			toolTip.SetToolTip(this.deleteAlbumButton, UILocalization.GetConfigString("AlbumForm.deleteAlbumButton.toolTip"));
			toolTip.SetToolTip(this.leftButton, UILocalization.GetConfigString("AlbumForm.leftButton.toolTip"));
			toolTip.SetToolTip(this.rightButton, UILocalization.GetConfigString("AlbumForm.rightButton.toolTip"));
			toolTip.SetToolTip(this.lockUnlockAlbumButtonXP, UILocalization.GetConfigString("AlbumForm.lockUnlockAlbumButtonXP.toolTip"));

			// Photo Part
			toolTip.SetToolTip(this.addPhotoButton, UILocalization.GetConfigString("AlbumForm.addPhotoButton.toolTip"));
			toolTip.SetToolTip(this.showSlideButton, UILocalization.GetConfigString("AlbumForm.showSlideButton.toolTip"));
			toolTip.SetToolTip(this.editPhotoButton, UILocalization.GetConfigString("AlbumForm.editPhotoButton.toolTip"));
			toolTip.SetToolTip(this.deletePhotoButton, UILocalization.GetConfigString("AlbumForm.deletePhotoButton.toolTip"));
			toolTip.SetToolTip(this.setWallPaperButtonXP, UILocalization.GetConfigString("AlbumForm.setWallPaperButtonXP.toolTip"));
			toolTip.SetToolTip(this.printButtonXP, UILocalization.GetConfigString("AlbumForm.printButtonXP.toolTip"));
			toolTip.SetToolTip(this.showImageInfoCheckBox, UILocalization.GetConfigString("AlbumForm.showImageInfoCheckBox.toolTip"));
			toolTip.SetToolTip(this.showFolderImageInfoCheckBox, UILocalization.GetConfigString("AlbumForm.showImageInfoCheckBox.toolTip"));

			toolTip.SetToolTip(this.photoTitleTextBox, UILocalization.GetConfigString("AlbumForm.photoTitleTextBox.toolTip"));
			toolTip.SetToolTip(this.photoTakenDateTimePicker, UILocalization.GetConfigString("AlbumForm.photoTakenDateTimePicker.toolTip"));
			toolTip.SetToolTip(this.photoDescTextBox, UILocalization.GetConfigString("AlbumForm.photoDescTextBox.toolTip"));
			toolTip.SetToolTip(this.showPrevButton, UILocalization.GetConfigString("AlbumForm.showPrevButton.toolTip"));
			toolTip.SetToolTip(this.showNextButton, UILocalization.GetConfigString("AlbumForm.showNextButton.toolTip"));

			toolTip.SetToolTip(this.showPreviousFolderImagebuttonXP, UILocalization.GetConfigString("AlbumForm.showPrevButton.toolTip"));
			toolTip.SetToolTip(this.showNextFolderImagebuttonXP, UILocalization.GetConfigString("AlbumForm.showNextButton.toolTip"));

			// Searched Photo Part
			toolTip.SetToolTip(this.searchByDateButtonXP, UILocalization.GetConfigString("AlbumForm.searchByDateButtonXP.toolTip"));
			toolTip.SetToolTip(this.searchByTextButtonXP, UILocalization.GetConfigString("AlbumForm.searchByTextButtonXP.toolTip"));
			toolTip.SetToolTip(this.slideShowSearchedPhotoesButtonXP, UILocalization.GetConfigString("AlbumForm.showSlideButton.toolTip"));
			toolTip.SetToolTip(this.editSearchedPhotoButtonXP, UILocalization.GetConfigString("AlbumForm.editPhotoButton.toolTip"));
			toolTip.SetToolTip(this.setWallPaperBySearchedPhotoButtonXP, UILocalization.GetConfigString("AlbumForm.setWallPaperButtonXP.toolTip"));
			toolTip.SetToolTip(this.printSearchedPhotoButtonXP, UILocalization.GetConfigString("AlbumForm.printButtonXP.toolTip"));
			toolTip.SetToolTip(this.showExif4SearchedPhotoCheckBox, UILocalization.GetConfigString("AlbumForm.showImageInfoCheckBox.toolTip"));

			toolTip.SetToolTip(this.searchedPhotoTitleTextBox, UILocalization.GetConfigString("AlbumForm.photoTitleTextBox.toolTip"));
			toolTip.SetToolTip(this.searchedPhotoDateTimePicker, UILocalization.GetConfigString("AlbumForm.photoTakenDateTimePicker.toolTip"));
			toolTip.SetToolTip(this.searchedPhotoDescTextBox, UILocalization.GetConfigString("AlbumForm.photoDescTextBox.toolTip"));
			toolTip.SetToolTip(this.showPrevSearchedPhotoButtonXP, UILocalization.GetConfigString("AlbumForm.showPrevButton.toolTip"));
			toolTip.SetToolTip(this.showNextSearchedPhotoButtonXP, UILocalization.GetConfigString("AlbumForm.showNextButton.toolTip"));

			// Searched Photo Tab Page
			slideShowSearchedPhotoesButtonXP.Text = UILocalization.GetConfigString("showSlideButton.Text");
			setWallPaperBySearchedPhotoButtonXP.Text = UILocalization.GetConfigString("setWallPaperButton.Text");
			printSearchedPhotoButtonXP.Text = UILocalization.GetConfigString("printButton.Text");
			searchedPhotoTitleLabel.Text = UILocalization.GetConfigString("photoTitleLabel.Text");
			searchedPhotoTakenDateTimeLabel.Text = UILocalization.GetConfigString("photoTakenDateLabel.Text");
			searchedPhotoDateTimePicker.CustomFormat = UILocalization.GetConfigString("photoTakenDateTimePicker.CustomFormat");
			searchedPhotoDescLabel.Text = UILocalization.GetConfigString("photoDescLabel.Text");
			showExif4SearchedPhotoCheckBox.Text = UILocalization.GetConfigString("AlbumForm.showImageInfoCheckBox.Text");
			showExif4SearchedPhotoCheckBox.Checked = SystemSettings.Instance().ShowImageInformationSearchedPhotoForm;

			// Tool Bar
			this.albumPhotoUpToolStripButton.ToolTipText = UILocalization.GetConfigString("AlbumForm.photoUpButton.toolTip");
			this.albumPhotoDownToolStripButton.ToolTipText = UILocalization.GetConfigString("AlbumForm.photoDownButton.toolTip");
			this.sortAlbumPhotoesToolStripDropDownButton.ToolTipText = UILocalization.GetConfigString("AlbumForm.sortAlbumPhotoesToolStripDropDownButton.toolTip");
			// The folder sort drop-down reuses the album sort tooltip key, in the same way its
			// menu items reuse the album sort captions.
			this.sortFolderPhotoesToolStripDropDownButton.ToolTipText = UILocalization.GetConfigString("AlbumForm.sortAlbumPhotoesToolStripDropDownButton.toolTip");

			// Folder Slide Show Button
			toolTip.SetToolTip(this.showSlideFolderButtonXP, UILocalization.GetConfigString("AlbumForm.showSlideButton.toolTip"));
			
			// Folder Add Photoes Button
			toolTip.SetToolTip(this.addPhotoes2AlbumButtonXP, UILocalization.GetConfigString("AlbumForm.addPhotoes2AlbumButtonXP.toolTip"));

			// Album PhotoTab Slide Show Button
			toolTip.SetToolTip(this.showAlbumDetailTabPageButtonXP, UILocalization.GetConfigString("AlbumForm.showAlbumDetailTabPageButtonXP.tooTip"));
			toolTip.SetToolTip(this.showAlbumDetailTabPageButtonXP, UILocalization.GetConfigString("AlbumForm.showAlbumDetailTabPageButtonXP.tooTip"));

			showFolderImageInfoCheckBox.Checked = SystemSettings.Instance().ShowFolderImageInformationAlbumForm;
			// Passes the stored thumbnail-panel preference to EnableFolderThumbnailList each time
			// the texts are refreshed.
			EnableFolderThumbnailList(SystemSettings.Instance().UseThumbnailPanelInFolderTree);
			// The folder tree control takes three strings in a fixed order: the hidden-files
			// checkbox text, the refresh tooltip and the go-to-folder tooltip. Swapping the
			// arguments would mislabel its controls.
			this.folderExpTreeControl.SetControlTextAndToolTips(
				UILocalization.GetConfigString("ExpTree.showHiddenFilesCheckBox.Text"),
				UILocalization.GetConfigString("ExpTree.refreshButton.toolTip"),
				UILocalization.GetConfigString("ExpTree.goFolderButton.toolTip"));




		}


		/// <summary>
		/// Holds the image shown in the album pane and owns it. Assigning a new value disposes the
		/// previous image first, so no other code should keep using an image after it has been
		/// replaced here. Assigning null clears the view and disables the photo actions.
		/// </summary>
		private System.Drawing.Image CurrentPhoto
		{
			get
			{
				return currentPhoto;
			}
			set
			{
				if (currentPhoto != null)
				{
					currentPhoto.Dispose();
				}

				currentPhoto = value;

				// Whether an image is present decides whether the print, edit, slide show and
				// wallpaper buttons are enabled. A failed or empty load therefore disables all
				// four.
				bool bValidCurrentPhoto = value != null;
				this.printButtonXP.Enabled = bValidCurrentPhoto;
				this.editPhotoButton.Enabled = bValidCurrentPhoto;
				this.showSlideButton.Enabled = bValidCurrentPhoto;
				this.setWallPaperButtonXP.Enabled = bValidCurrentPhoto;

				// Clear Image And File Size When No Image
				if (value == null)
				{
					this.sbpnlImageSize.Text = "";
					this.sbpnFileSize.Text = "";
				}
				// Forces the status bar to repaint so that cleared or changed panel text appears.
				statusBar.Invalidate();
				albumScrollablePictureBox.Image = value;
				// The file path comes from currentAlbumThumbnail, not from the assigned image.
				// currentAlbumThumbnail must already point at the new thumbnail before this setter
				// runs, which SetCurrentPhoto ensures by assigning it first.
				if (currentAlbumThumbnail != null)
				{
					Photo photo = currentAlbumThumbnail.PhotoModel as Photo;
					string fileFullPath = photo.ImageFileFullPath;
					albumScrollablePictureBox.PictureFilePath = fileFullPath;
				}
				else
				{
					albumScrollablePictureBox.PictureFilePath = null;
				}
			}
		}

		/// <summary>
		/// Copies the title text into the current photo model as it changes. The equality check
		/// skips the write when the text already matches, for example when the data binding has
		/// just filled the box from the model itself.
		/// </summary>
		private void photoTitleTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (currentAlbumThumbnail != null)
			{
				MyAlbum.Controls.IPhoto photo = currentAlbumThumbnail.PhotoModel;
				if (photo != null)
				{
					if (photoTitleTextBox.Text != photo.Title)
					{
						photo.Title = photoTitleTextBox.Text;
					}
				}
			}
		}

		/// <summary>
		/// Moves the editor controls from the old thumbnail to the new one in two phases. First the
		/// values still shown in the controls are committed into the old photo model. Then the
		/// bindings are rebuilt on the new model, or the controls are blanked and disabled when
		/// there is no new thumbnail.
		/// </summary>
		private void BindingCurrentPhoto(MyAlbum.Controls.Thumbnail oldSelectedThumbnail, MyAlbum.Controls.Thumbnail currentThumbnail)
		{
			MyAlbum.Controls.IPhoto photo;

			// This runs before the bindings are cleared, while the controls still show the old
			// photo's values. Copying them explicitly commits edits that the binding would
			// otherwise write back only on validation.
			if (oldSelectedThumbnail != null)
			{
				photo = oldSelectedThumbnail.PhotoModel;
				
				// Each field is written only when it differs, which avoids needless setter calls
				// on the model.
				if (photoTitleTextBox.Text != photo.Title)
				{
					photo.Title = photoTitleTextBox.Text;
				}
				if (photoTakenDateTimePicker.Value != photo.TakenDateTime)
				{
					photo.TakenDateTime = photoTakenDateTimePicker.Value;
				}
				if (photoDescTextBox.Text != photo.Description)
				{
					photo.Description = photoDescTextBox.Text;
				}
			}

			if (currentThumbnail != null)
			{
				// The sequence-number handler is registered only for a non-null new thumbnail,
				// before the editors are rebound to it.
				thumbnailList.RegisterThumbnailSeqNoChangedHandler(currentThumbnail);
			}

			// data-binds
			ClearDataBindings(this.photoTitleTextBox);
			ClearDataBindings(this.photoTakenDateTimePicker);
			ClearDataBindings(this.photoDescTextBox);
			// With no thumbnail the editors are emptied and disabled, with the date reset to the
			// current time, and the method returns without binding anything.
			if (currentThumbnail == null)
			{
				photoTitleTextBox.Enabled = false;
				photoTakenDateTimePicker.Enabled = false;
				photoDescTextBox.Enabled = false;
				photoTitleTextBox.Text = "";
				photoTakenDateTimePicker.Value = System.DateTime.Now;
				photoDescTextBox.Text = "";
				return ;
			}
				
			photoTitleTextBox.Enabled = true;
			photoTakenDateTimePicker.Enabled = true;
			photoDescTextBox.Enabled = true;

			// Adding each binding immediately reads the new model's Title, TakenDateTime and
			// Description into the controls. Later control edits flow back to the same model.
			photo = currentThumbnail.PhotoModel;
			photoTitleTextBox.DataBindings.Add("Text", photo, "Title");
			photoTakenDateTimePicker.DataBindings.Add("Value", photo, "TakenDateTime");
			photoDescTextBox.DataBindings.Add("Text", photo, "Description");
		}

		/// <summary>
		/// Makes a thumbnail the current album photo, or clears it when given null. It loads the
		/// picture, refreshes the EXIF list, rebinds the editors and moves focus. Errors while
		/// loading are swallowed, and the method still finishes with a consistent state where no
		/// picture is shown.
		/// </summary>
		private void SetCurrentPhoto(MyAlbum.Controls.Thumbnail thumbnail)
		{
			string imageFileFullPath = null;
			// The previous thumbnail is captured before it is overwritten, so BindingCurrentPhoto
			// can still commit pending edits into its photo.
			MyAlbum.Controls.Thumbnail oldSelectedThumbnail = this.currentAlbumThumbnail;
			try
			{
				// The wait cursor covers the picture load and is always restored in finally.
				this.Cursor = Cursors.WaitCursor;

				// This is assigned before CurrentPhoto so that the setter reads the new
				// thumbnail's file path.
				currentAlbumThumbnail = thumbnail;
				if (thumbnail != null)
				{
					// All thumbnails are deselected first and then this one is selected, leaving a
					// single selected thumbnail.
					thumbnailList.SelectAll = false;
					thumbnail.Selected = true;
					Photo photo = thumbnail.PhotoModel as Photo;

					imageFileFullPath = photo.ImageFileFullPath;
					// Any exception while getting the picture jumps to the catch block. By then
					// imageFileFullPath has already been set, so the EXIF list still receives the
					// path.
					CurrentPhoto = photo.Picture;

				}
				else
				{
					CurrentPhoto = null;
				}
			}
			catch (Exception)
			{
				// After a failure currentAlbumThumbnail stays on the new thumbnail while no image
				// is shown. The photo buttons end up disabled, but the editors are still bound to
				// that thumbnail in finally.
				CurrentPhoto = null;
			}
			finally
			{
				// Everything in finally runs on success, on a null thumbnail and after a load
				// error alike.
				statusBar.Invalidate();
				BindingCurrentPhoto(oldSelectedThumbnail, currentAlbumThumbnail);
				
				// SetExifInfo receives null when there is no thumbnail. Otherwise it receives the
				// path read before the picture load.
				this.exifInfoControl.SetExifInfo(imageFileFullPath);
				this.Cursor = Cursors.Default;
				// Focus moves to the current thumbnail control. When there is none, ActiveControl
				// is set to null.
				this.ActiveControl = this.currentAlbumThumbnail;
			}
        }
    }
}
