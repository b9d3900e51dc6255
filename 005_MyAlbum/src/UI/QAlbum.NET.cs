/*
 * Runs the folder-browsing tab of the album window and the window's start-up wiring. A toggle
 * button switches the folder view between a thumbnail list and a single full image, and saves the
 * choice in the shared SystemSettings singleton. The previous and next buttons move the list
 * view's selection, and its ItemSelectionChanged handler updates CurrentFolderThumbnail. The
 * constructor runs InitializeComponent, then PostInitialize to hook paint, selection, category,
 * drop and localization events and data bindings, then ReadConfigStrings to fill the language box
 * and link labels. It then re-expands the last folder used for adding photos, and only after that
 * attaches the tree's node-selected handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.Collections.Generic;


using MyAlbum.Document;
using MyAlbum.Controls;
using MyAlbum.Controls.General;

namespace MyAlbum.UI
{
	public partial class AlbumForm : System.Windows.Forms.Form
	{
		private Dictionary<long, Album> allAbums = new Dictionary<long, Album>();
		System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

		/// <summary>
		/// True puts the thumbnail list in the large area and the thumbnail panel in the small one;
		/// false shows the scrollable picture box with the list view beside it. The button caption
		/// and tooltip name the mode the button will switch to, not the current one.
		/// </summary>
		private void EnableFolderThumbnailList(bool useThumbnailList)
		{
			if (useThumbnailList)
			{
				this.folderImageGhostTabControl.CurrentTabPageName = "folderThumbnailList";
				this.folderImageSmallGhostTabControl.CurrentTabPageName = "folderThumbnailPanel";
				this.showThumbnailListOrFullImageButtonXP.Text = UILocalization.GetConfigString("AlbumForm.showThumbnailListOrFullImageButtonXP.FullImage.Text");
				toolTip.SetToolTip(this.showThumbnailListOrFullImageButtonXP,
									UILocalization.GetConfigString("AlbumForm.showThumbnailListOrFullImageButtonXP.FullImage.tootip"));
			}
			else
			{
				this.folderImageGhostTabControl.CurrentTabPageName = "folderScrollablePictureBox";
				this.folderImageSmallGhostTabControl.CurrentTabPageName = "folderThumbnailListViewPanel";
				this.showThumbnailListOrFullImageButtonXP.Text = UILocalization.GetConfigString("AlbumForm.showThumbnailListOrFullImageButtonXP.Thumnail.Text");
				toolTip.SetToolTip(this.showThumbnailListOrFullImageButtonXP,
									UILocalization.GetConfigString("AlbumForm.showThumbnailListOrFullImageButtonXP.Thumnail.tootip"));
				// The full image is loaded only when switching to the picture-box page.
				SetCurrentFullImage2PictureBox();
			}
		}

		private void showThumbnailListOrFullImageButtonXP_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// Inverts the current mode: if the picture box is showing, the list is chosen, and
			// otherwise the picture box.
			bool useThumbnailList = this.folderImageGhostTabControl.CurrentTabPageName == "folderScrollablePictureBox";
			// Stores the choice in the settings before it is applied.
			MyAlbum.Document.SystemSettings.Instance().UseThumbnailPanelInFolderTree = useThumbnailList;
			EnableFolderThumbnailList(useThumbnailList);
			this.Cursor = Cursors.Default;
		}

		private void folderThumbnailListView_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			if (e.IsSelected)
			{
				// Only the selecting half of a selection change counts, so the deselect event
				// raised for the old item leaves the current thumbnail unchanged.
				this.CurrentFolderThumbnail = e.Item.Tag as Thumbnail;
			}
		}

		private void folderThumbnailListView_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			// suppressItemCheckedEventHandling lets code that sets Checked itself skip writing
			// back into the thumbnails.
			if (!suppressItemCheckedEventHandling)
			{
				Thumbnail thumbnail = e.Item.Tag as Thumbnail;
				// The item's check box is mirrored into the Selected flag of the Thumbnail stored
				// in its Tag.
				thumbnail.Selected = e.Item.Checked;
			}
		}

		private void SelectThumbnailFromThumbnialLisView(int itemIndex)
		{
			// Out-of-range indexes are ignored; on an empty list, index 0 with Count 0 does
			// nothing.
			if ((itemIndex >= 0) && (itemIndex < this.folderThumbnailListView.Items.Count))
			{
				this.folderThumbnailListView.Items[itemIndex].Selected = true;	// this generates ItemSelectionChanged event
				// Moves keyboard focus to the list view after the selection changes.
				folderThumbnailListView.Select();
			}
		}

		private void showPreviousFolderImagebuttonXP_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListView.SelectedIndexCollection selectedIndices = this.folderThumbnailListView.SelectedIndices;
			int index = 0;
			// With nothing selected this goes to item 0; otherwise it steps back from the first
			// selected index and stays at 0 when already there.
			if ( selectedIndices.Count > 0)
			{
				index = selectedIndices[0];
				if (index > 0)
					index--;
			}
			SelectThumbnailFromThumbnialLisView(index);

		}

		private void showNextFolderImagebuttonXP_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListView.SelectedIndexCollection selectedIndices = this.folderThumbnailListView.SelectedIndices;
			int index = 0;
			if ( selectedIndices.Count > 0)
			{
				index = selectedIndices[0];
				// Stops at the last item: with 5 items, index 4 stays 4.
				if (index < folderThumbnailListView.Items.Count -1 )
					index++;
			}
			SelectThumbnailFromThumbnialLisView(index);
		}

		private void showSlideFolderButtonXP_Click(object sender, System.EventArgs e)
		{
			// A slide show opens only when the folder has at least one thumbnail.
			if (this.folderThumbnailList.ThumbnailCount > 0)
			{
				SlideShowForm slideShow = new SlideShowForm();

				ArrayList thumbnailList = this.folderThumbnailList.GetThumbnails();
				this.folderThumbnailList.GetThumbnails();

				// Starts at the current thumbnail's position in the list, or at 0 when no
				// thumbnail is current.
				int startIndex = ( this.currentFolderThumbnail != null) ? thumbnailList.IndexOf(this.currentFolderThumbnail) : 0;

				slideShow.SetThumbnailList(thumbnailList, startIndex);
				slideShow.Show();
			}
		}

		private void showFolderImageInfoCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			bool thisIsChecked = this.showFolderImageInfoCheckBox.Checked;

			// The setting is both saved and applied at once to the EXIF overlay of the folder
			// picture box.
			MyAlbum.Document.SystemSettings.Instance().ShowFolderImageInformationAlbumForm = thisIsChecked;

			this.folderScrollablePictureBox.ShowExifInfo = thisIsChecked;
		}

		private void folderThumbnailListView_MouseEnter(object sender, System.EventArgs e)
		{
			// Hovering gives the list view focus, so keyboard input goes to it without a click.
			this.ActiveControl = folderThumbnailListView;
		}

		private void FolderExpTreeControlTreeView_MouseEnter(object sender, System.EventArgs e)
		{
			this.ActiveControl = folderExpTreeControl.TreeView;
		}

		private void SortFolderThumbnails(bool sortByDatetime, bool isAscendingOrder)
		{
			// Sorts with the shared SortThumbnails routine, passing the current thumbnail along,
			// then rebuilds the list view from the sorted list.
			SortThumbnails( this.folderThumbnailList, this.currentFolderThumbnail, sortByDatetime, isAscendingOrder);
			SetFolderThumbnailList2ListView();
		}

		private void sortFolderPhotoesByDateAscendingToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The first argument picks date (true) or title (false); the second picks ascending
			// (true) or descending (false).
			SortFolderThumbnails(true, true);
		}

		private void sortFolderPhotoesByDateDescendingToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SortFolderThumbnails(true, false);
		}

		private void sortFolderPhotoesByTitleAscendingToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SortFolderThumbnails(false, true);
		}

		private void sortFolderPhotoesByTitleDescendingToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			SortFolderThumbnails(false, false);
		}

		public AlbumForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// UserPaint, AllPaintingInWmPaint and DoubleBuffer together make the form paint
			// off-screen in WM_PAINT, which reduces flicker.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);

			// Splash progress climbs 40, 50 here, and ReadConfigStrings reports 60.
			SplashScreen.SetStatus(40, "MyAlbum is post initializing");
			this.WindowState = FormWindowState.Minimized;
			PostInitialize();
			SplashScreen.SetStatus(50, "MyAlbum reading configures");
			ReadConfigStrings();

			// folder expand
			try
			{
				string folder = SystemSettings.Instance().LastSelectedPath4AddingPhotoes;
				if ( folder != null && folder.Length > 0 )
				{
					DirectoryInfo dirInfo = new DirectoryInfo(folder);
					if (dirInfo.Exists)
					{
						// Expands the parent folder, so the last-used folder shows as a visible
						// child node.
						ExpandParentFolder(folder);
					}
				}
			}
			catch
			{
			}

			// Attached last, after the start-up expansion and configuration have run.
			this.folderExpTreeControl.ExpTreeNodeSelected += new ExpTreeLib.ExpTree.ExpTreeNodeSelectedEventHandler(folderExpTreeControl_ExpTreeNodeSelected);
		}

		private void ExpandParentFolder(string folder)
		{
			// Does nothing for null, a missing directory or a root (Parent is null). Errors are
			// shown in a message box and not rethrown.
			if (folder == null)
				return;

			try
			{
				DirectoryInfo dirInfo = new DirectoryInfo(folder);
				if (dirInfo.Exists)
				{
					DirectoryInfo parentInfo = dirInfo.Parent;
					if (parentInfo != null)
					{
						this.folderExpTreeControl.ExpandANode(parentInfo.FullName);
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void PostInitialize()
		{
			// The same GDIUtil painter draws the background of every list and control panel.
			albumList.Paint += new PaintEventHandler(GDIUtil.OnControlPanelPaint);
			albumControlPanel.Paint += new PaintEventHandler(GDIUtil.OnControlPanelPaint);
			thumbnailList.Paint += new PaintEventHandler(GDIUtil.OnControlPanelPaint);
			photoPanel.Paint += new PaintEventHandler(GDIUtil.OnControlPanelPaint);
			photoControlPanel.Paint += new PaintEventHandler(GDIUtil.OnControlPanelPaint);
			this.folderThumbnailList.Paint += new PaintEventHandler(GDIUtil.OnControlPanelPaint);
			this.folderControlPanel.Paint += new PaintEventHandler(GDIUtil.OnControlPanelPaint);
			this.searchedThumbnailList.Paint += new PaintEventHandler(GDIUtil.OnControlPanelPaint);
			this.seachedPhotoControlPanel.Paint += new PaintEventHandler(GDIUtil.OnControlPanelPaint);
			this.searchedThumbnailListPanel.Paint += new PaintEventHandler(GDIUtil.OnControlPanelPaint);

			albumList.AlbumSelectionChanged += new AlbumListControl.AlbumSelectionChangedHandler(OnSelectedAlubmChanged);

			// Caches the two singletons; the category subscriptions and data bindings below depend
			// on these fields.
			albumManager = MyAlbumMain.Instance();
			systemSettings = SystemSettings.Instance();

			// Changes to one category and to the category list both go to OnCategoryChanged
			// through separate delegate types, which are kept in fields.
			categoryChangedHandler = new CategoryList.CategoryChangedHandler(OnCategoryChanged);
			categoryListChangedHandler = new CategoryList.CategoryListChangedHandler(OnCategoryChanged);
			albumManager.Categories.CategoryChanged += categoryChangedHandler;
			albumManager.Categories.CategoryListChanged += categoryListChangedHandler;
			categoryDataGrid.RowSelectChanged += new BZDataGrid.RowSelectChangedHandler(OnCategoryRowSelectionChanged);
			categoryDataGrid.AlbumDropped += new BZDataGrid.AlbumDroppedHandler(OnAlbumDropped);

			urlLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
			mailtoLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);

			// The button and the menu item share one handler for changing the photo directory.
			movePhotoesButtonXP.Click += new System.EventHandler(OnMovePhotoeDir);
			toolStripMenuItemSystemPhotoDir.Click += new System.EventHandler(OnMovePhotoeDir);

			// Binds the text box to SystemSettings.PhotoDirectory and the numeric editor to
			// PhotoCompressLevel.
			currentPhotoDirectoryTextBox.DataBindings.Add("Text", systemSettings, "PhotoDirectory");
			photoCompressLevelNumEdit.DataBindings.Add("LargeIntegerValue", systemSettings, "PhotoCompressLevel");
			categoryDataGrid.SetDataBinding(albumManager.Categories, null);
			statusBar.ShowPanels = true;

			thumbnailList.DragDrogAllowed = true;
			// Only the album thumbnail list accepts dropped files; the handler is kept in a field.
			FileDroppedHandler = new FileDropHandler(OnFileDropped);
			thumbnailList.FileDropped += FileDroppedHandler;

			UILocalization.OnUpdateUI += new UILocalization.UpdateUI(UpdateUI);
			NewVersionChecker.NewVersionFoundEvent += new NewVersionChecker.NewVersionFoundEventHandler(OnNewVersionFoundEvent);

			albumScrollablePictureBox.PictureBox.MouseEnter += new EventHandler(PictureBox_MouseEnter);
			folderScrollablePictureBox.PictureBox.MouseEnter += new EventHandler(PictureBox_MouseEnter);
			searchedPhotoesScrollablePictureBox.PictureBox.MouseEnter += new EventHandler(PictureBox_MouseEnter);

			albumScrollablePictureBox.PictureBox.SizeChanged += new EventHandler(PictureBox_SizeChanged);
			folderScrollablePictureBox.PictureBox.SizeChanged += new EventHandler(PictureBox_SizeChanged);
			searchedPhotoesScrollablePictureBox.PictureBox.SizeChanged += new EventHandler(PictureBox_SizeChanged);

			folderExpTreeControl.TreeView.MouseEnter += new EventHandler(FolderExpTreeControlTreeView_MouseEnter);
		}

		private void ReadConfigStrings()
		{
			// initializationCompleted stays false while the combo box is filled and the UI is
			// updated, and becomes true only at the end.
			initializationCompleted = false;
			// The array order must match the indexes in the switch: Japanese 0, Chinese 1, English
			// 2, Korean 3. Any other culture leaves no item selected.
			string[] languages = new String[] {LANGUAGE_JP, LANGUAGE_CN, LANGUAGE_EN, LANGUAGE_KR};
			languageSelectComboBox.BeginUpdate();
			languageSelectComboBox.Items.Clear();
			languageSelectComboBox.Items.AddRange(languages);
			switch (UILocalization.CurrentLanguage)
			{
				case "ja-JP":
					languageSelectComboBox.SelectedIndex = 0;
					break;

				case "zh-CN":
					languageSelectComboBox.SelectedIndex = 1;
					break;

				case "en-US":
					languageSelectComboBox.SelectedIndex = 2;
					break;

				case "ko-KR":
					languageSelectComboBox.SelectedIndex = 3;
					break;
			}
			languageSelectComboBox.EndUpdate();

			versionLabel.Text = ConfigurationManager.AppSettings["CurrentVersionText"];
			string url = ConfigurationManager.AppSettings["url"];
			// The link covers the whole text, with the URL itself as its link data.
			urlLinkLabel.Links.Add(0, url.Length, url);
			urlLinkLabel.Text = url;
			// The link data carries the "mailto: " prefix, while the label shows only the bare
			// address.
			string mail_address = "mailto: " + ConfigurationManager.AppSettings["mail-address"];
			mailtoLinkLabel.Links.Add(0, mail_address.Length, mail_address);
			mailtoLinkLabel.Text = ConfigurationManager.AppSettings["mail-address"];

			SplashScreen.SetStatus(60, "QAlbum.NET updating UI");
			// Applies the localized strings to the UI before initialization is marked complete.
			UpdateUI();
			initializationCompleted = true;
		}
	}
}
