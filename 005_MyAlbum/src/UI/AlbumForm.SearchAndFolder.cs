/*
 * Covers two panels of the album form: searching stored photos across albums and browsing a disk
 * folder to import images. A search button opens a dialog and passes either a date range or a text
 * to backgroundWorker4SearchPhotoes. DoWork queries DBManager and builds thumbnails,
 * ProgressChanged adds each one to searchedThumbnailList on the form's thread, and
 * RunWorkerCompleted selects the first result and reports the count. Choosing a result goes
 * through SetCurrentSeachedPhoto, which saves edits to the previous photo and binds the title,
 * date and description controls to the new one. Picking a folder in the tree fills
 * folderThumbnailList and starts a separate thread that loads the images (with a progress dialog
 * above 20 files), rebuilds the list view and selects the first image. Checked images can then be
 * copied into the selected album.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Collections.Generic;

using MyAlbum.DBAdapter;
using MyAlbum.Controls;
using MyAlbum.Controls.General;
using MyAlbum.Document;
using System.Security.Permissions;

namespace MyAlbum.UI
{
    public partial class AlbumForm : Form
    {
        //The backbround worker for searching photoes.
        private void backgroundWorker4SearchPhotoes_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The database manager is a shared singleton, and the
            // argument's runtime type picks the query: a SearchPhotoDateRange means a date search,
            // and anything else is cast to string as the text from searchByTextButtonXP_Click.
            System.Threading.Thread.Sleep(50);
            DBManager dbMgr = DBManager.Instance();
            List<BizPhotoExt> photoList = null;
            if (e.Argument is SearchPhotoDateRange)
            {
                SearchPhotoDateRange dateRange = (SearchPhotoDateRange)e.Argument;
                photoList = dbMgr.GetPhotoesByDate(dateRange.FromDate, dateRange.ToDate);
            }
            else
            {
                string searchText = (string)e.Argument;
                photoList = dbMgr.GetPhotoesByText(searchText);
            }

            // The album dictionary is rebuilt before the loop because each thumbnail looks up its
            // album by photo.AlbumOID, both to build its PhotoExt and to check the lock state.
            LoadAllAlbums();
            int photoCount = 0;
            // This is the divisor for the progress percentage, capped at the display limit. For
            // example, with 30 matches under the limit, the 15th shown photo reports 15 * 100 / 30
            // = 50. An empty result never enters the loop, so the zero divisor is never used.
            int photoesCountInSite = Math.Min(photoList.Count, UPPER_LIMIT_OF_PHOTOES);
            foreach (BizPhotoExt photo in photoList)
            {
                Thumbnail thumbnail = new Thumbnail();
                // Each result thumbnail selects itself through OnSearchedThumbnailSelected.
                // ParentAlbum is left null because the thumbnail is shown in the search panel
                // rather than inside an album control.
                thumbnail.OnThumbnailSelected += new Thumbnail.ThumbnailSelected(OnSearchedThumbnailSelected);
                //Set it when mouse is over it.
                thumbnail.MouseMove += delegate(Object controlSender, MouseEventArgs mouseEvent)
                {
                    this.ActiveControl = controlSender as Control;
                };
                thumbnail.ParentAlbum = null;
                thumbnail.PhotoModel = new PhotoExt(allAbums[photo.AlbumOID], photo);
                // Photos in a locked album are built but not reported unless the user is logged
                // in, so they count toward neither photoCount nor the display limit.
                if (!allAbums[photo.AlbumOID].Locked || MyAlbumMain.Instance().IsLogined())
                {
                    photoCount++;
                    // The thumbnail travels to the UI as the UserState. BackgroundWorker raises
                    // ProgressChanged on the thread that started the worker, so it is added to the
                    // list there.
                    backgroundWorker4SearchPhotoes.ReportProgress((photoCount * 100 / photoesCountInSite), thumbnail);
                }
                // Stops once the shown count reaches the limit, even if more matches remain in
                // photoList.
                if (photoCount >= UPPER_LIMIT_OF_PHOTOES)
                {
                    break;
                }
            }
            // The result is the number of photos shown, or the number found when the display limit
            // cut the list short.
            e.Result = photoCount >= UPPER_LIMIT_OF_PHOTOES ? photoList.Count : photoCount;
        }

        /// <summary>
        /// Runs once for each reported thumbnail, in report order, so the list keeps the query's
        /// order. The check box is turned off after the thumbnail joins the list.
        /// </summary>
        private void backgroundWorker4SearchPhotoes_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Got search result and add it to the thumbnailList;
            Thumbnail thumbnail = e.UserState as Thumbnail;
            searchedThumbnailList.Add(thumbnail);
            thumbnail.UseCheckBox = false;
        }

        /// <summary>
        /// Called when searching is done.
        /// </summary>
        void backgroundWorker4SearchPhotoes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The first result is selected even when the worker failed. e.Error is checked before
            // e.Result because reading Result throws when the worker ended with an exception.
            try
            {
                // If nothing was found, GetFirstThumbnail's result goes to SetCurrentSeachedPhoto,
                // whose null branch clears and disables the detail controls.
                SetCurrentSeachedPhoto(searchedThumbnailList.GetFirstThumbnail());
                //Searching photoes has been terminated.	
                if (e.Error != null)
                    MessageBox.Show(this, e.Error.Message + "\n\r" + e.Error.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else if ((int)e.Result > UPPER_LIMIT_OF_PHOTOES)
                {
                    //Notify the user that there are more photoes than the number to be displayed.
                    string formatString = UILocalization.GetConfigString("AlbumForm.TooManyPhotoesSearched.Msg");
                    // This branch runs only when the count is strictly greater than the limit.
                    // DoWork returns the full match count only after hitting the limit, so a
                    // result exactly equal to the limit falls to the normal message.
                    string title = UILocalization.GetConfigString("AlbumForm.TooManyPhotoesSearched.Msg.Title");
                    // The localized format receives the total match count and the display limit as
                    // its two arguments.
                    string msgText = string.Format(formatString, e.Result, UPPER_LIMIT_OF_PHOTOES);
                    MessageBox.Show(this, msgText, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // The normal message receives only the number of photos shown, which may be
                    // zero.
                    string formatString = UILocalization.GetConfigString("AlbumForm.NormalPhotoesSearched.Msg");
                    string title = UILocalization.GetConfigString("AlbumForm.NormalPhotoesSearched.Msg.Title");
                    string msgText = string.Format(formatString, e.Result);
                    MessageBox.Show(this, msgText, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ee)
            {
                // Any failure while selecting or reporting is shown to the user rather than
                // rethrown from the completion event.
                MessageBox.Show(this, ee.Message + "\n\r" + ee.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the wait cursor that the search click handlers set before starting the
                // worker.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts a date search. Cancelling the dialog leaves the previous results untouched.
        /// </summary>
        private void searchByDateButtonXP_Click(object sender, EventArgs e)
        {
            SearchPhotoByDateDialog dialog = new SearchPhotoByDateDialog();
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            // The old results are cleared before the worker starts, so ProgressChanged appends to
            // an empty list. RunWorkerAsync throws InvalidOperationException if the worker is
            // still busy with a previous search.
            this.Cursor = Cursors.WaitCursor;
            searchedThumbnailList.Clear();
            SearchPhotoDateRange searchRange = new SearchPhotoDateRange(dialog.FromDate, dialog.ToDate);
            backgroundWorker4SearchPhotoes.RunWorkerAsync(searchRange);
        }

        /// <summary>
        /// Starts a text search. The bare string argument sends DoWork into its text branch.
        /// </summary>
        private void searchByTextButtonXP_Click(object sender, EventArgs e)
        {
            SearchPhotoByTextDialog dialog = new SearchPhotoByTextDialog();
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            this.Cursor = Cursors.WaitCursor;
            searchedThumbnailList.Clear();
            backgroundWorker4SearchPhotoes.RunWorkerAsync(dialog.SearchText);
        }

        /// <summary>
        /// Every search thumbnail routes its selection event here, whatever the value of selected.
        /// </summary>
        private void OnSearchedThumbnailSelected(Thumbnail thumbnail, bool selected)
        {
            SetCurrentSeachedPhoto(thumbnail);
        }


        /// <summary>
        /// The backing image of the search preview. Assigning a new image disposes the previous
        /// one, so the property owns whatever image is given to it.
        /// </summary>
        private Image CurrentSearchedPhoto
        {
            get { return currentSearchedPhoto; }
            set
            {
                if (currentSearchedPhoto != null)
                {//Remove the old image
                    currentSearchedPhoto.Dispose();
                }
                currentSearchedPhoto = value;
                // The edit, print, slide show and wallpaper buttons are enabled exactly when an
                // image is present.
                bool enabled = (value != null);
                //Disable/enable some controls		
                this.editSearchedPhotoButtonXP.Enabled = enabled;
                this.printSearchedPhotoButtonXP.Enabled = enabled;
                this.slideShowSearchedPhotoesButtonXP.Enabled = enabled;
                this.setWallPaperBySearchedPhotoButtonXP.Enabled = enabled;
                if (value == null)
                {//Clear statistics
                    sbpnlImageSize.Text = "";
                    sbpnFileSize.Text = "";
                }
                statusBar.Invalidate();
                //Assign it to the picturebox
                searchedPhotoesScrollablePictureBox.Image = value;
                // The file path comes from currentSearchedThumbnail rather than from the image
                // itself. SetCurrentSeachedPhoto therefore updates currentSearchedThumbnail before
                // assigning this property.
                if (currentSearchedThumbnail != null)
                {
                    Photo photo = currentSearchedThumbnail.PhotoModel as Photo;
                    string fileName = photo.ImageFileFullPath;
                    searchedPhotoesScrollablePictureBox.PictureFilePath = fileName;
                }
                else
                {
                    searchedPhotoesScrollablePictureBox.PictureFilePath = null;
                }
            }
        }

        /// <summary>
        /// Makes a thumbnail the current search result, or clears the panel when given null. The
        /// previous thumbnail is kept so its edited fields can be written back before the controls
        /// are rebound.
        /// </summary>
        private void SetCurrentSeachedPhoto(Thumbnail thumbnail)
        {
            string exifFileName = null;
            Thumbnail oldThumbnail = currentSearchedThumbnail;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Set first so that the CurrentSearchedPhoto setter and the finally block both see
                // the new selection.
                currentSearchedThumbnail = thumbnail;
                if (thumbnail != null)
                {
                    // Only one search result is highlighted at a time: all are unselected, then
                    // the chosen one is selected.
                    searchedThumbnailList.SelectAll = false;//First, unselect all the thumbnails in the current photo Album
                    thumbnail.Selected = true;
                    PhotoExt thePhoto = thumbnail.PhotoModel as PhotoExt;
                    // Remembered so the EXIF panel can show this file in the finally block. It
                    // stays null when no thumbnail is given or when an exception occurs before
                    // this line.
                    exifFileName = thePhoto.ImageFileFullPath;
                    CurrentSearchedPhoto = thePhoto.Picture;
                    searchedPhotoTopicTextBox.Text = thePhoto.CategoryTopic;
                    searchedPhotoAlbumTitleTextBox.Text = thePhoto.AlbumTitle;
                }
                else
                {//Display empty thumbnail
                    searchedPhotoTopicTextBox.Text = "";
                    searchedPhotoAlbumTitleTextBox.Text = "";
                    CurrentSearchedPhoto = null;
                }
            }
            catch (Exception)
            {
                // A failure while loading the picture leaves the preview empty and its buttons
                // disabled, but the selection itself stands.
                CurrentSearchedPhoto = null;
            }
            finally
            {
                statusBar.Invalidate();
                // Runs in finally, so edits in the detail controls are saved to the old photo and
                // the controls are rebound even when the image failed to load.
                BindingCurrentSearchedPhoto(oldThumbnail, currentSearchedThumbnail);
                exifInfoControl.SetExifInfo(exifFileName);
                this.Cursor = Cursors.Default;
                this.ActiveControl = currentSearchedThumbnail;
            }
        }

        /// <summary>
        /// Bind the picture information field in the "Current Search" to the current selected
        /// picture
        /// </summary>
        /// <param name="oldSelectedThumbnail">Old selected thumbnail, if not null, then save
        /// the information displayed in the right hand panel to it, if null, then only unbind the
        /// panel from the current thumbnail.</param>
        /// Post:(1)Save the information displayed in the oldSelectedThumbnail control
        ///      (2)Remove the photo information binding from it.
        /// <param name="currentThumbnail">The thumbnail to be bind, if null, only save the
        /// information in the view back to it.</param>
        private void BindingCurrentSearchedPhoto(Thumbnail oldSelectedThumbnail, Thumbnail currentThumbnail)
        {
            //Save information in the "Current Editing" page.
            if (oldSelectedThumbnail != null)
            {
                // Each field is written only when it differs from the model, so an unchanged photo
                // gets no property assignments.
                IPhoto oldPhoto = oldSelectedThumbnail.PhotoModel;
                if (searchedPhotoTitleTextBox.Text != oldPhoto.Title)
                {//key set
                    oldPhoto.Title = searchedPhotoTitleTextBox.Text;
                }
                if (searchedPhotoDateTimePicker.Value != oldPhoto.TakenDateTime)
                {//key set
                    oldPhoto.TakenDateTime = searchedPhotoDateTimePicker.Value;
                }
                if (searchedPhotoDescTextBox.Text != oldPhoto.Description)
                {//key set
                    oldPhoto.Description = searchedPhotoDescTextBox.Text;
                }
            }
            // Existing bindings are removed before new ones are added. Adding a second binding for
            // the same control property makes DataBindings.Add throw ArgumentException.
            ClearDataBindings(this.searchedPhotoTitleTextBox);
            ClearDataBindings(this.searchedPhotoDateTimePicker);
            ClearDataBindings(this.searchedPhotoDescTextBox);
            if (currentThumbnail == null)
            {
                // With no current photo, the fields are disabled and reset to blank text and the
                // current time, and no binding is added.
                searchedPhotoTitleTextBox.Enabled = false;
                searchedPhotoDateTimePicker.Enabled = false;
                searchedPhotoDescTextBox.Enabled = false;
                searchedPhotoTitleTextBox.Text = "";
                searchedPhotoDateTimePicker.Value = DateTime.Now;
                searchedPhotoDescTextBox.Text = "";
                return;
            }
            searchedPhotoTitleTextBox.Enabled = true;
            searchedPhotoDateTimePicker.Enabled = true;
            searchedPhotoDescTextBox.Enabled = true;
            IPhoto currentPhoto = currentThumbnail.PhotoModel;
            // After this, edits in the three controls flow into the current photo model through
            // data binding.
            searchedPhotoTitleTextBox.DataBindings.Add("Text", currentPhoto, "Title");
            searchedPhotoDateTimePicker.DataBindings.Add("Value", currentPhoto, "TakenDateTime");
            searchedPhotoDescTextBox.DataBindings.Add("Text", currentPhoto, "Description");
        }

        /// <summary>
        /// Load all albums into dictionary.
        /// 
        /// </summary>
        private void LoadAllAlbums()
        {
            //Load all albums into the dictionary.
            allAbums.Clear();
            // Flattens every category's albums into allAbums, keyed by album OID, for the lookups
            // in the search worker.
            CategoryList categories = albumManager.Categories;
            foreach (object cate in categories)
            {
                Category category = cate as Category;
                foreach (object alb in category.Alubms)
                {
                    Album albume = alb as Album;
                    allAbums.Add(albume.OID, albume);
                }
            }
        }

        private void showExif4SearchedPhotoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the choice in the shared settings and also applies it at once to the search
            // preview box.
            SystemSettings.Instance().ShowImageInformationSearchedPhotoForm = showExif4SearchedPhotoCheckBox.Checked;
            searchedPhotoesScrollablePictureBox.ShowExifInfo = showExif4SearchedPhotoCheckBox.Checked;
        }

        private void showPrevSearchedPhotoButtonXP_Click(object sender, EventArgs e)
        {
            // The list decides which thumbnail precedes the current one, and the result goes
            // through the normal selection path, including saving edits.
            SetCurrentSeachedPhoto(searchedThumbnailList.GetPrevThumbnail(currentSearchedThumbnail));
        }

        private void showNextSearchedPhotoButtonXP_Click(object sender, EventArgs e)
        {
            // Same as the previous button, but moving forward through the result list.
            SetCurrentSeachedPhoto(searchedThumbnailList.GetNextThumbnail(currentSearchedThumbnail));
        }

        private void slideShowSearchedPhotoesButtonXP_Click(object sender, EventArgs e)
        {
            // Does nothing when the search returned no results.
            if (searchedThumbnailList.ThumbnailCount > 0)
            {
                SlideShowForm showForm = new SlideShowForm();
                ArrayList thumbnails = searchedThumbnailList.GetThumbnails();
                // The slide show starts at the current result's position. ArrayList.IndexOf gives
                // -1 when no thumbnail is current.
                showForm.SetThumbnailList(thumbnails, thumbnails.IndexOf(currentSearchedThumbnail));
                showForm.Show();
            }
        }

        /// <summary>
        /// Edit the searched photo, when it is changed, the current photo and the 
        /// thumbnails should be changed too through the binding.
        /// </summary>		
        private void editSearchedPhotoButtonXP_Click(object sender, EventArgs e)
        {
            // Requires both a selected result and a loaded image, which are the same conditions
            // that enable the edit button.
            if (currentSearchedThumbnail != null && CurrentSearchedPhoto != null)
            {
                EditPhotoDialog editDialog = new EditPhotoDialog(this);
                DialogResult result = editDialog.EditPhoto(currentSearchedThumbnail);
                if (result == DialogResult.OK)
                {
                    // The edited picture replaces the preview, and the property setter disposes
                    // the image it held before.
                    CurrentSearchedPhoto = editDialog.GetEditedPicture();
                }
            }
        }

        private void setWallPaperBySearchedPhotoButtonXP_Click(object sender, EventArgs e)
        {
            // Uses the image currently held by the search preview, not the file on disk.
            SetWallPaper(CurrentSearchedPhoto);
        }

        private void printSearchedPhotoButtonXP_Click(object sender, EventArgs e)
        {
            PrintPhoto(CurrentSearchedPhoto);
        }

        /// <summary>
        /// Sorts the results by taken date, earliest first under DateTime.CompareTo, then selects
        /// the new first result.
        /// </summary>
        private void sortByDateSearchedThumbnailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Comparison<Thumbnail> compareMethod = delegate(Thumbnail first, Thumbnail second)
            {
                return first.TakenDateTime.CompareTo(second.TakenDateTime);
            };
            searchedThumbnailList.SortThumbnails(compareMethod, false);
            SetCurrentSeachedPhoto(searchedThumbnailList.GetFirstThumbnail());
        }

        private void sortByAlbumSearchedThumbnailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Orders by category topic, then album title, then photo title, comparing the next key
            // only on a tie. For example, two photos in the same category and album are ordered by
            // their titles.
            Comparison<Thumbnail> compareMethod = delegate(Thumbnail first, Thumbnail second)
            {
                PhotoExt photo1 = first.PhotoModel as PhotoExt;
                PhotoExt photo2 = second.PhotoModel as PhotoExt;
                int ret = photo1.CategoryTopic.CompareTo(photo2.CategoryTopic);
                if (ret != 0)
                    return ret;
                ret = photo1.AlbumTitle.CompareTo(photo2.AlbumTitle);
                if (ret != 0)
                    return ret;
                return photo1.Title.CompareTo(photo2.Title);
            };
            searchedThumbnailList.SortThumbnails(compareMethod, false);
            SetCurrentSeachedPhoto(searchedThumbnailList.GetFirstThumbnail());
        }

        private void sortByTitleSearchedThumbnailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Orders by photo title alone. The first result after sorting becomes the current one.
            Comparison<Thumbnail> compareMethod = delegate(Thumbnail first, Thumbnail second)
            {
                PhotoExt photo1 = first.PhotoModel as PhotoExt;
                PhotoExt photo2 = second.PhotoModel as PhotoExt;
                return photo1.Title.CompareTo(photo2.Title);
            };
            searchedThumbnailList.SortThumbnails(compareMethod, false);
            SetCurrentSeachedPhoto(searchedThumbnailList.GetFirstThumbnail());
        }
        #region folderThumbnailListView2

        /// <summary>
        /// Update the folder's image listview's check status by the current's
        /// check status.
        /// </summary>
        private void UpdateThumbnailListViewCheckStatus()
        {
            // Mirrors each thumbnail's Selected state into its list view row. The flag is raised
            // for the duration of the loop so that code watching it can skip these programmatic
            // check changes.
            suppressItemCheckedEventHandling = true;
            foreach (ListViewItem item in folderThumbnailListView.Items)
            {
                Thumbnail thumbnail = item.Tag as Thumbnail;
                // True only when the row and the thumbnail disagree, so rows that already match
                // are not touched and raise no check event.
                if ((item.Checked && !thumbnail.Selected) || (!item.Checked && thumbnail.Selected))
                {

                    item.Checked = thumbnail.Selected;
                }
            }
            suppressItemCheckedEventHandling = false;
        }
        delegate void SetCurrentFolderThumbnailcallback(Thumbnail thumbnail);
        /// <summary>
        /// Can be called from the image-loading thread. In that case it re-enters itself through
        /// Invoke, which blocks the caller until the UI thread has finished.
        /// </summary>
        private void SetCurrentFolderThumbnail(Thumbnail thumbnail)
        {
            if (this.InvokeRequired)
            {
                SetCurrentFolderThumbnailcallback d = new SetCurrentFolderThumbnailcallback(SetCurrentFolderThumbnail);
                this.Invoke(d, new object[] { thumbnail });
            }
            else
            {
                currentFolderThumbnail = thumbnail;
                string exifFileName = null;
                if (currentFolderThumbnail != null)
                {
                    // Refreshes the EXIF summary, the small preview and the file name label from
                    // the thumbnail's file.
                    exifInfoSimpleControl.CreateExifInfo(currentFolderThumbnail.ImageFileFullPath);
                    FileInfo fInfo = new FileInfo(currentFolderThumbnail.ImageFileFullPath);
                    folderThumbnailPictureBox.Image = currentFolderThumbnail.ThumbnailImage;
                    folderThumbnailFileNameLabel.Text = fInfo.Name;
                    // When the full-size view is showing, the full image is loaded before the
                    // check states are synced. Otherwise focus moves to the thumbnail's check box.
                    if (folderScrollablePictureBox.Visible)
                    {
                        SetCurrentFullImage2PictureBox();
                        UpdateThumbnailListViewCheckStatus();
                    }
                    else
                    {
                        UpdateThumbnailListViewCheckStatus();
                        this.ActiveControl = currentFolderThumbnail.ThumbnailCheckBox;
                    }
                    folderScrollablePictureBox.PictureFilePath = currentFolderThumbnail.ImageFileFullPath;
                    exifFileName = currentFolderThumbnail.ImageFileFullPath;
                }
                else
                {
                    // With no current thumbnail, the preview falls back to the picture box's
                    // InitialImage and both EXIF panels are cleared.
                    folderThumbnailFileNameLabel.Text = "";
                    folderThumbnailPictureBox.Image = this.folderThumbnailPictureBox.InitialImage;
                    folderScrollablePictureBox.PictureFilePath = null;
                    exifInfoSimpleControl.ClearExifInfo();
                    exifFileName = null;
                }

                exifInfoControl.SetExifInfo(exifFileName);
                statusBar.Invalidate();
            }
        }

        /// <summary>
        /// Setting this property always goes through SetCurrentFolderThumbnail, so assignments from
        /// any thread are marshalled to the UI thread.
        /// </summary>
        private Thumbnail CurrentFolderThumbnail
        {
            get { return currentFolderThumbnail; }
            set
            {
                SetCurrentFolderThumbnail(value);
            }
        }

        /// <summary>
        /// Recomputes the splitter position and the number of thumbnail columns whenever the folder
        /// panel is resized. A zero width is ignored.
        /// </summary>
        private void folderSplitContainer_SizeChanged(object sender, EventArgs e)
        {
            Size size = this.folderSplitContainer.ClientSize;
            if (size.Width == 0)
                return;
            //根据大小的变化调整顺序，保证能在指定的左右区域的宽度能排下所有的图片
            bool fullImageFormVisible = (folderImageGhostTabControl.CurrentTabPageName == "folderScrollablePictureBox");
            // When the full-image tab is showing, the thumbnail list is enabled only for the
            // layout change and disabled again at the end.
            if (fullImageFormVisible)
                EnableFolderThumbnailList(true);
            // Narrow panels get one column. For example, a width of 300 sets the splitter at 300 -
            // 120 = 180, and a width of 100 sets it at 100 / 2 = 50.
            if (size.Width < 370)
            {
                folderThumbnailList.Columns = 1;
                if (size.Width <= 120)
                    folderSplitContainer.SplitterDistance = size.Width / 2;
                else
                    folderSplitContainer.SplitterDistance = size.Width - 120;
            }
            else
            {
                folderSplitContainer.SplitterDistance = 250;
                // Each column is counted as 120 pixels of list width. For example, with a panel
                // 800 wide and a list 250 wide, Columns = 2 and delta = 800 - 250 - 240 - 40 =
                // 270, so the splitter moves to 520.
                folderThumbnailList.Columns = folderThumbnailList.Width / 120;
                int delta = size.Width - 250 - folderThumbnailList.Columns * 120 - 40;
                if (delta > 0)
                    folderSplitContainer.SplitterDistance = 250 + delta;
            }
            if (fullImageFormVisible)
                EnableFolderThumbnailList(false);
        }

        /// <summary>
        /// This is a thread safe method.
        /// </summary>
        private void CloseProgressForm()
        {
            // Does nothing when no progress dialog was created, which is the case for folders with
            // 20 or fewer images.
            if (progressForm == null)
                return;
            if (progressForm.InvokeRequired)
            {
                // Called from the loading thread, so the close is marshalled to the dialog's own
                // thread. Closing it ends the modal ShowDialog in the folder selection handler.
                ProgressForm.CloseProgressFormCallback d = new ProgressForm.CloseProgressFormCallback(CloseProgressForm);
                progressForm.Invoke(d, new object[] { });
            }
            else
            {
                progressForm.Close();
                progressForm = null;
            }
        }

        delegate void SetFolderThumbnailList2ListViewCallback();
        /// <summary>
        /// Rebuilds the list view from folderThumbnailList on the UI thread. The loading thread
        /// calls it after broken images have been removed.
        /// </summary>
        private void SetFolderThumbnailList2ListView()
        {
            if (this.InvokeRequired)
            {
                SetFolderThumbnailList2ListViewCallback d = new SetFolderThumbnailList2ListViewCallback(SetFolderThumbnailList2ListView);
                this.Invoke(d, new object[] { });
            }
            else
            {
                folderThumbnailListView.Items.Clear();
                int index = 0;
                foreach (object obj in folderThumbnailList.GetThumbnails())
                {
                    Thumbnail thumbnail = obj as Thumbnail;
                    ListViewItem newItem = new ListViewItem();
                    // Rows alternate in colour and show a 1-based number. For example, the first
                    // row is white with text "1" and the second is light cyan with text "2".
                    newItem.BackColor = ((index % 2) == 0) ? Color.White : Color.LightCyan;
                    index++;
                    newItem.Text = index.ToString();
                    newItem.Checked = thumbnail.Selected;
                    FileInfo fInfo = new FileInfo(thumbnail.ImageFileFullPath);
                    newItem.SubItems.Add(fInfo.Name);
                    // The row keeps its thumbnail in Tag, which UpdateThumbnailListViewCheckStatus
                    // reads back when syncing check states.
                    newItem.Tag = thumbnail;
                    folderThumbnailListView.Items.Add(newItem);
                }
                photoesCountInFolderLabel.Text = UILocalization.GetConfigString("AlbumForm.photoesCountInFolderLabel.Text") + folderThumbnailList.ThumbnailCount;

                thumbnailFileIndexColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                if (folderThumbnailListView.Items.Count > 0)
                {
                    // The title column is sized to its content only when rows exist. With no rows
                    // it is sized to its header.
                    thumbnailTitlecolumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                }
                else
                {
                    thumbnailTitlecolumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
                //The title column should be the rest part of the listview
                int spareWidth = folderThumbnailListView.ClientSize.Width - thumbnailFileIndexColumnHeader.Width;
                // The title column grows to fill whatever width the index column leaves, but never
                // shrinks below its fitted size.
                if (spareWidth > thumbnailTitlecolumnHeader.Width)
                    thumbnailTitlecolumnHeader.Width = spareWidth;
            }
        }
        /// <summary>
        /// Runs on the thread started in folderExpTreeControl_ExpTreeNodeSelected. It loads each
        /// thumbnail's image, drops the ones that fail, then hands off to the UI for the list view
        /// and the first selection.
        /// </summary>
        private void SetThumbnailImage()
        {
            Thumbnail thumbnail = null;
            ArrayList thumbnails = folderThumbnailList.GetThumbnails();
            int index = 0;

            ArrayList dismatchedThumbnails = new ArrayList();
            foreach (object obj in thumbnails)
            {
                thumbnail = (Thumbnail)obj;
                try
                {
                    // Progress is computed before index is incremented, so the first image reports
                    // 0. For example, with 40 thumbnails the 21st reports 20 * 100 / 40 = 50.
                    int progress = ((index) * 100) / (folderThumbnailList.ThumbnailCount);
                    if (progressForm != null)
                        progressForm.SetProgress(progress);
                    index++;
                    thumbnail.SetThumbnail();
                }
                catch (Exception)
                {
                    // Failed thumbnails are only collected here and are removed after the loop, so
                    // the list is not changed while it is being enumerated.
                    dismatchedThumbnails.Add(thumbnail);
                }
            }
            foreach (object obj in dismatchedThumbnails)
            {
                thumbnail = (Thumbnail)obj;
                folderThumbnailList.Remove(thumbnail);
            }
            // The dialog is closed before the list view is rebuilt, which returns control to the
            // handler that was waiting in ShowDialog.
            CloseProgressForm();
            SetFolderThumbnailList2ListView();
            // After removals, the remaining thumbnails are laid out again using the size of the
            // last thumbnail enumerated.
            if (dismatchedThumbnails.Count > 0 && thumbnail != null)
            {
                folderThumbnailList.AdjustThumbnailLocation(thumbnail.Width, thumbnail.Height);
                folderThumbnailList.Invalidate();
            }
            if (folderThumbnailList.ThumbnailCount > 0)
            {
                // Selects the first loaded image through the property, which marshals the call to
                // the UI thread.
                CurrentFolderThumbnail = folderThumbnailList.GetFirstThumbnail();
            }
        }

        private void folderExpTreeControl_ExpTreeNodeSelected(string selectedPath, ExpTreeLib.CShItem cshItem)
        {
            // Null arguments are ignored. The node may also be something other than a folder, for
            // example when the tree's context commands are used.
            if (selectedPath == null || cshItem == null)
                return;

            //Process situation where the temporal functions of ExpTreeControl is called, 
            // e.g. right click 'Reference in Album ...'
            bool abort = (cshItem.IsFolder == false) || 
                        (cshItem.GetFiles().Count == 0) ||
                        ((currentSelectedFolder != null) && (currentSelectedFolder == selectedPath));
            if (abort)
                return;

            // All previous folder state is cleared before the new folder is checked for existence.
            // A missing folder therefore leaves the panel empty.
            folderThumbnailList.Clear();
            folderThumbnailListView.Items.Clear();
            CurrentFolderThumbnail = null;
            folderScrollablePictureBox.Image = null;
            folderScrollablePictureBox.PictureFilePath = null;
            try
            {
                DirectoryInfo selDir = new DirectoryInfo(selectedPath);
                if (!selDir.Exists)
                    return;
                List<string> imageFiles = FileUtil.GetImageFileNames(selectedPath);
                int imageFileCount = 0;
                foreach (string imageFile in imageFiles)
                {
                    // Each image file gets its own try, so one bad file is skipped and the rest
                    // are still added.
                    try
                    {
                        Thumbnail thumbnail = new Thumbnail();
                        thumbnail.Text = Path.GetFileNameWithoutExtension(imageFile);
                        thumbnail.ImageFileFullPath = imageFile;
                        // Folder thumbnails report selection to OnFolderThumbnailSelected, and
                        // hovering moves focus to the thumbnail's check box.
                        thumbnail.OnThumbnailSelected += new Thumbnail.ThumbnailSelected(OnFolderThumbnailSelected);
                        //Give the focus back to the thumbnail when mouse is over it.
                        thumbnail.MouseEnter += delegate(object sender, EventArgs e)
                        {
                            Thumbnail theThumbnail = sender as Thumbnail;
                            this.ActiveControl = theThumbnail.ThumbnailCheckBox;
                        };
                        folderThumbnailList.Add(thumbnail);
                        imageFileCount++;
                    }
                    catch
                    {//In case the image is broken, just skip it.
                    }
                }
                // The path is saved in the shared settings and remembered as the current folder
                // only after the thumbnails have been created.
                SystemSettings.Instance().LastSelectedPath4AddingPhotoes = selectedPath;
                currentSelectedFolder = selectedPath;

                // imageFileCount counts only the thumbnails that were created successfully. For
                // example, 25 usable images get a progress dialog, while 20 do not.
                if (imageFileCount > 20)
                {
                    progressForm = new ProgressForm();
                    progressForm.Text = UILocalization.GetConfigString("AlbumForm_readingFolderImagesProgress_Text");
                }
                else
                {
                    progressForm = null;
                }
                // progressForm is assigned before the thread starts, so SetThumbnailImage sees the
                // dialog from its first image onward.
                System.Threading.Thread trd = new System.Threading.Thread(new System.Threading.ThreadStart(SetThumbnailImage));
                trd.Start();
                //Wait, when the progress has visible enough then pop it
                if (progressForm != null)
                {
                    // The modal dialog blocks this handler until CloseProgressForm closes it from
                    // the loading thread. Without a dialog, the handler returns while loading
                    // continues.
                    progressForm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                // On failure the thumbnail list is emptied and the error is shown to the user.
                folderThumbnailList.Clear();
                MessageBox.Show(this, ex.Message + "\n\r" + ex.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When the folder's thumbnail is selected.
        /// </summary>
        /// <param name="thumbnail"></param>
        /// <param name="selected"></param>
        private void OnFolderThumbnailSelected(Thumbnail thumbnail, bool selected)
        {
            // Assigning through the property keeps the previews and the list view check states in
            // step with the chosen thumbnail.
            CurrentFolderThumbnail = thumbnail;
        }

        private void SetAllThumbnailListItemCheckedStatus(bool select)
        {
            // Sets every row to the same check state under the suppression flag, matching the
            // list's SelectAll change made by the caller.
            suppressItemCheckedEventHandling = true;
            foreach (ListViewItem item in folderThumbnailListView.Items)
            {
                item.Checked = select;
            }
            suppressItemCheckedEventHandling = false;
        }

        private void selectAllFolderThumbnailButton_Click(object sender, EventArgs e)
        {
            // The thumbnail list is updated first and the list view rows then mirror it.
            folderThumbnailList.SelectAll = true;
            SetAllThumbnailListItemCheckedStatus(true);
        }

        private void unselectAllFolderThumbnailButton_Click(object sender, EventArgs e)
        {
            folderThumbnailList.SelectAll = false;
            SetAllThumbnailListItemCheckedStatus(false);
        }

        private void addPhotoes2AlbumButtonXP_Click(object sender, EventArgs e)
        {
            // Needs both a selected album and at least one checked folder image. Otherwise it
            // returns without changing anything.
            AlbumControl selectedAlbumControl = albumList.SelectedAlbum;
            ArrayList selectedPhotoes = folderThumbnailList.GetSelectedThumbnails();
            if (selectedAlbumControl == null || selectedPhotoes.Count == 0)
                return;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                Album selectedAlbum = (Album)(selectedAlbumControl.AlbumModel);
                albumList.SuspendLayout();
                Thumbnail firstAddedThumbail = null;
                foreach (object thumbnailObj in selectedPhotoes)
                {
                    // The folder thumbnail is copied, so the folder panel keeps its own instance.
                    // Copies that are not Valid are skipped.
                    Thumbnail newThumbnail = ((Thumbnail)thumbnailObj).Copy();
                    if (newThumbnail.Valid)
                    {
                        newThumbnail.OnThumbnailSelected += new Thumbnail.ThumbnailSelected(OnThumbnailSelected);
                        //Given it focus when mouse stops
                        newThumbnail.MouseMove += delegate(Object senderInner, MouseEventArgs evt)
                        {
                            this.ActiveControl = senderInner as Control;
                        };

                        if (firstAddedThumbail == null)
                            firstAddedThumbail = newThumbnail;
                        // The album creates the photo model from the copy's title, header info,
                        // date, thumbnail image and file path. The copy then becomes that photo's
                        // thumbnail in the album view.
                        Photo photo = selectedAlbum.AddPhoto(newThumbnail.Text, newThumbnail.ImageHeaderInfo, newThumbnail.TakenDateTime, newThumbnail.ThumbnailImage, newThumbnail.ImageFileFullPath);
                        newThumbnail.PhotoModel = photo;
                        newThumbnail.ParentAlbum = selectedAlbumControl;
                        thumbnailList.Add(newThumbnail);
                        newThumbnail.UseCheckBox = false;
                    }
                }
                albumList.ResumeLayout();
                // After layout resumes, the first added photo is selected so the album view shows
                // the new entries.
                if (firstAddedThumbail != null)
                    firstAddedThumbail.SelectThumbnail();
            }
            catch (Exception ee)
            {
                // Any failure is shown to the user, and the finally block still restores the
                // cursor.
                MessageBox.Show(this, ee.Message + "\n" + ee.StackTrace,
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void addPhotoButton_Click(object sender, EventArgs e)
        {
            // Switches the detail area to the folder tab, where photos are picked for import.
            this.detailTabControl.SelectTab(this.folderTabPage);
        }

        private void showAlbumDetailTabPageButtonXP_Click(object sender, EventArgs e)
        {
            // Switches the detail area back to the album detail tab.
            this.detailTabControl.SelectTab(this.albumDetailTabPage);
        }
        #endregion

        /// <summary>
        /// Helper function to display all resource names.
        /// </summary>
        /// <returns></returns>
        public String[] GetEmbeddedResourceNames()
        {
            // Returns the manifest resource names of the assembly that contains this form.
            System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            return a.GetManifestResourceNames();
        }
        private void ShowResourceNames()
        {
            // Shows all resource names in one message box, one name per line.
            string[] myResourceArray = this.GetEmbeddedResourceNames();
            StringBuilder sb = new StringBuilder(myResourceArray.GetUpperBound(0));
            foreach (string s in myResourceArray)
            {
                sb.AppendFormat("{0}\r\n", s);
            }
            MessageBox.Show(this, sb.ToString());
        }

        /// <summary>
        /// Loads the current folder image at full size into the scrollable picture box, showing a
        /// wait cursor while the file is read. With no current thumbnail, the box is emptied.
        /// </summary>
        private void SetCurrentFullImage2PictureBox()
        {
            if (currentFolderThumbnail != null)
            {
                this.Cursor = Cursors.WaitCursor;
                {
                    folderScrollablePictureBox.PictureFilePath = currentFolderThumbnail.ImageFileFullPath;
                    folderScrollablePictureBox.Image = currentFolderThumbnail.GetFullImageFromFile();
                }
                this.Cursor = Cursors.Default;
            }
            else
            {
                folderScrollablePictureBox.PictureFilePath = null;
                folderScrollablePictureBox.Image = null;
            }
        }
    }
}
