/*
 * Declares part of the album window's form class: constants for a photo limit, a topic placeholder
 * and four language names, plus fields for the current album, folder, photo and search state. Its
 * one method releases the form's component container when the form is disposed.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.XPath;
using MyAlbum.Controls;
using MyAlbum.Document;

namespace MyAlbum.UI
{
	public partial class AlbumForm : Form
	{
		private const int UPPER_LIMIT_OF_PHOTOES = 200;
		private const string NO_TOPIC = "No topic";
		/// <summary>
		/// Each language name is written in its own script.
		/// </summary>
		private const string LANGUAGE_JP = "日本語";
		private const string LANGUAGE_CN = "中文";
		private const string LANGUAGE_KR = "한국어";
		private const string LANGUAGE_EN = "English";

		private MyAlbumMain albumManager;

		private Controls.FileDropHandler FileDroppedHandler;

		private SystemSettings systemSettings;

		#region components

        private Thumbnail currentSearchedThumbnail;
        private Image currentSearchedPhoto;
        private string currentSelectedFolder;
        private Thumbnail currentFolderThumbnail;
        private ProgressForm progressForm;
        private bool suppressItemCheckedEventHandling;
        private Image currentPhoto;
        private Thumbnail currentAlbumThumbnail;
        private CategoryList.CategoryChangedHandler categoryChangedHandler;
        private CategoryList.CategoryListChangedHandler categoryListChangedHandler;

        /// <summary>
        /// The container is released only on an explicit dispose, not during finalization, while
        /// base disposal runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check skips disposal when no container was assigned.
            if (disposing && components != null)
            {
                components.Dispose();
            }
			base.Dispose(disposing);
        }

		#endregion

        private bool initializationCompleted = false;
        /// <summary>
        /// This field stays null until something assigns a list.
        /// </summary>
        private ArrayList _loadedPhotoesFromDB = null;

    }
}
