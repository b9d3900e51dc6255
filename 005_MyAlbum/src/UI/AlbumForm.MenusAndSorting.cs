/*
 * Handles the album form's menu, toolbar and tab events: it toggles the image-information overlay,
 * opens help, the about box and web pages, selects a language, offers a download page when a newer
 * version is reported, refreshes EXIF details when the detail tab changes, and reorders album
 * thumbnails. The language menu items act only by setting the language combo box's SelectedItem.
 * The fields currentAlbumThumbnail, currentSearchedThumbnail and currentFolderThumbnail are shared
 * state. They decide which image's EXIF data is shown, which thumbnail is moved, and which one
 * gets focus back after a sort.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Diagnostics;
using System.Windows.Forms;

using MyAlbum.Document;
using MyAlbum.Controls;

namespace MyAlbum.UI {
    /// <summary>
    /// AlbumForm の概要の説明です。
    /// </summary>
    public partial class AlbumForm : System.Windows.Forms.Form {

        #region レコード追加、検索、一覧表示関連
        private void showImageInfoCheckBox_CheckedChanged(object sender, System.EventArgs e) {
            // The checkbox state is both saved to the settings singleton and applied to the
            // picture box at once, so the two always match after a toggle.
            SystemSettings.Instance().ShowImageInformationAlbumForm = showImageInfoCheckBox.Checked;
            albumScrollablePictureBox.ShowExifInfo = showImageInfoCheckBox.Checked;
        }

        private void toolStripMenuItemSystemExit_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        private void toolStripMenuItemHelpHelp_Click(object sender, System.EventArgs e) {
            string lang = UILocalization.CurrentLanguage;
            // With a language value L, the help file path is Help\L\QAlbum.NET.chm, a relative
            // path.
            string chmpath = @"Help\" + lang + @"\QAlbum.NET.chm";
            try {
                Help.ShowHelp(this, chmpath);
            } catch (Exception ex) {
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void toolStripMenuItemHelpVersion_Click(object sender, System.EventArgs e) {
            Form aboutForm = new AboutBox();
            aboutForm.Show(this);
        }

        /// <summary>
        /// Opens the URL through Process.Start, which hands it to the shell. On failure, the
        /// exception text with the URL appended in parentheses is shown in an error box owned by
        /// this form.
        /// </summary>
        private void showURL(string url) {
            try {
                Process.Start(url);
            } catch (Exception ex) {
                string message = ex.Message + "(" + url + ")";
                MessageBox.Show(this, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void toolStripMenuItemHelpNewVersion_Click(object sender, System.EventArgs e) {
            // The page name is appended to the link label's text, so the label must hold the base
            // address without a trailing slash; a label text B opens B/myalbum_install.html.
            showURL(urlLinkLabel.Text + @"/myalbum_install.html");
        }

        private void toolStripMenuItemHelpGotoHomePage_Click(object sender, System.EventArgs e) {
            showURL(urlLinkLabel.Text);
        }
        #endregion
                
        #region 言語選択関連
        /// <summary>
        /// Each language menu item only changes the combo box selection; any effect comes from
        /// whatever handles that combo box's selection change.
        /// </summary>
        private void toolStripMenuItemLangJP_Click(object sender, System.EventArgs e) {
            languageSelectComboBox.SelectedItem = LANGUAGE_JP;
        }

        private void toolStripMenuItemLangCN_Click(object sender, System.EventArgs e) {
            languageSelectComboBox.SelectedItem = LANGUAGE_CN;
        }

        private void toolStripMenuItemLangEN_Click(object sender, System.EventArgs e) {
            languageSelectComboBox.SelectedItem = LANGUAGE_EN;
        }
        private void toolStripMenuItemLangKR_Click(object sender, System.EventArgs e) {
            languageSelectComboBox.SelectedItem = LANGUAGE_KR;
        }
        #endregion
                
        #region バージョン管理
        /// <summary>
        /// May be raised off the UI thread. In that case, Invoke re-enters this method on the UI
        /// thread and blocks the caller until it finishes, and the early return stops the worker
        /// thread from touching the form.
        /// </summary>
        private void OnNewVersionFoundEvent(string latestVersion) {
            if (this.InvokeRequired) {
                this.Invoke(
                    new NewVersionChecker.NewVersionFoundEventHandler(OnNewVersionFoundEvent),
                    new object[] { latestVersion }
                );
                return;
            }

            string msgTitle = UILocalization.GetConfigString("NewVersionChecker.Title");
            string msgString = UILocalization.GetConfigString("NewVersionChecker.Message");
            // The reported version is shown in parentheses after the localized message.
            msgString = msgString + "(" + latestVersion + ")";
            DialogResult drslt = MessageBox.Show(this, msgString, msgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (drslt == System.Windows.Forms.DialogResult.Yes) {
                // The default URL is taken before the try, so the error message in the catch has a
                // URL to show even if the culture lookup throws.
                string url = ConfigurationManager.AppSettings["url-default"];
                try {
                    // The match is on the exact culture name: "ja-JP", "en-US" and "zh-CN" get
                    // their own keys, while any other name, e.g. "en-GB" or "zh-TW", uses
                    // url-default.
                    string culture = UILocalization.OSCulture.Name; // may be identical with CurrentCulture.Name.
                    switch (culture) {
                        case "ja-JP":
                            url = ConfigurationManager.AppSettings["url-jp"];
                            break;
                        case "en-US":
                            url = ConfigurationManager.AppSettings["url-en"];
                            break;
                        case "zh-CN":
                            url = ConfigurationManager.AppSettings["url-cn"];
                            break;
                        default:
                            url = ConfigurationManager.AppSettings["url-default"];
                            break;
                    }

                    Process.Start(url);
                } catch (Exception ex) {
                    string message = ex.Message + "(" + url + ")";
                    // Unlike the other error boxes, this one has no owner window.
                    MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } else {
                return;
            }
        }
        #endregion

        #region その他のイベントハンドラ
        private void mainTabControl_SelectedIndexChanged(object sender, System.EventArgs e) {
            // The EXIF control is resized only when its own tab becomes the selected one.
            if (mainTabControl.SelectedTab == exifTabPage) {
                exifInfoControl.AutoResize();
            }
        }

        private void PictureBox_MouseEnter(object sender, System.EventArgs e) {
            if (sender is PictureBox) {
                // Hovering over any PictureBox makes it the form's active control; senders of
                // other types are ignored.
                this.ActiveControl = sender as PictureBox;
            }
        }

        private void PictureBox_SizeChanged(object sender, System.EventArgs e) {
            // The status bar is repainted whenever a picture box wired to this handler changes
            // size.
            statusBar.Invalidate();
        }

        private void detailTabControl_SelectedIndexChanged(object sender, System.EventArgs e) {

            // Control.BackgroundImage property is not supported when during multi-threading.
            // Fixed by calling Control.Invalidate() even if values were set to TabControl.
            statusBar.Invalidate();

            // This stays null when no current thumbnail exists for the selected tab or the tab is
            // none of the three, and null is passed on to SetExifInfo as is.
            string imagefile = null;

            // set ExifInfo
            if (this.detailTabControl.SelectedTab == albumDetailTabPage) {
                if (currentAlbumThumbnail != null) {
                    // Album and search thumbnails give the image path through their Photo model,
                    // while folder thumbnails carry the path themselves.
                    MyAlbum.Document.Photo photo = currentAlbumThumbnail.PhotoModel as MyAlbum.Document.Photo;
                    imagefile = photo.ImageFileFullPath;
                }
            } else if (this.detailTabControl.SelectedTab == searchedPhotosTabPage) {
                if (currentSearchedThumbnail != null) {
                    MyAlbum.Document.Photo photo = currentSearchedThumbnail.PhotoModel as MyAlbum.Document.Photo;
                    imagefile = photo.ImageFileFullPath;
                }
            } else if (this.detailTabControl.SelectedTab == folderTabPage) {
                if (currentFolderThumbnail != null) {
                    imagefile = currentFolderThumbnail.ImageFileFullPath;
                }
            }

            this.exifInfoControl.SetExifInfo(imagefile);
        }
        #endregion
                
        #region Thumbnail一覧並び替え
        /// <summary>
        /// Sorts the given list in place, by date/time or by title, in the requested direction. It
        /// then makes the previously current thumbnail the active control again, so the selection
        /// follows the item to its new position.
        /// </summary>
        private void SortThumbnails(ThumbnailList dstThumbnailList,
            Thumbnail activeThumbnail, bool sortByDateTime, bool isAscendingOrder) {

            if (sortByDateTime) {
                dstThumbnailList.SortByDateTime(isAscendingOrder);
            } else {
                dstThumbnailList.SortByTitle(isAscendingOrder);
            }

            if (activeThumbnail != null) {
                this.ActiveControl = activeThumbnail;
            }
        }

        private void albumPhotoUpToolStripButton_Click(object sender, System.EventArgs e) {
            if (currentAlbumThumbnail != null) {
                // The selected album thumbnail moves one place within thumbnailList; nothing
                // happens when none is selected.
                thumbnailList.MoveUp(currentAlbumThumbnail);
            }
        }

        private void albumPhotoDownToolStripButton_Click(object sender, System.EventArgs e) {
            if (currentAlbumThumbnail != null) {
                thumbnailList.MoveDown(currentAlbumThumbnail);
            }
        }

        private void sortAlbumPhotoesByDateAscendingToolStripMenuItem_Click(object sender, System.EventArgs e) {
            // The arguments are the album list, the current album thumbnail, sort by date = true,
            // ascending = true; the three handlers below vary only the last two flags.
            SortThumbnails(thumbnailList, currentAlbumThumbnail, true, true);
        }

        private void sortAlbumPhotoesByDateDescendingToolStripMenuItem_Click(object sender, System.EventArgs e) {
            SortThumbnails(thumbnailList, currentAlbumThumbnail, true, false);
        }

        private void sortAlbumPhotoesByTitleAscendingToolStripMenuItem_Click(object sender, System.EventArgs e) {
            SortThumbnails(thumbnailList, currentAlbumThumbnail, false, true);
        }

        private void sortAlbumPhotoesByTitleDescendingToolStripMenuItem_Click(object sender, System.EventArgs e) {
            SortThumbnails(thumbnailList, currentAlbumThumbnail, false, false);
        }
        #endregion
        // ////////////////////////////////////////////
        // 検索条件プロパティ
        // ////////////////////////////////////////////

        private class SearchPhotoDateRange {
            /// <summary>
            /// An immutable pair of dates for a date search; the constructor does not check their
            /// order.
            /// </summary>
            public readonly DateTime FromDate;
            public readonly DateTime ToDate;

            public SearchPhotoDateRange(DateTime fromDate, DateTime toDate) {
                this.FromDate = fromDate;
                this.ToDate = toDate;
            }
        }

        /// <summary>
        /// The explicit values 0 and 1 fix the numeric value of each search type.
        /// </summary>
        private enum PhotoSearchType {
            SearchByDate = 0,
            SearchByText = 1
        }
    }
}
