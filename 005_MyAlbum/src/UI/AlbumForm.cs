using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Reflection.Emit;
using System.Xml.XPath;
using BZUtility;
using MyAlbum.ImageLoader;
using MyAlbum.Controls;
using MyAlbum.Utility;
using MyAlbum.Document;
using MyAlbum.Document.DataSets.CategoryDataSetTableAdapters;
using MyAlbum.Document.Tables;

namespace MyAlbum.UI
{
	public partial class AlbumForm : Form
	{
		private const int UPPER_LIMIT_OF_PHOTOES = 200;
		/// <summary>
		/// Const English text. Switching the interface language does not change this value.
		/// </summary>
		private const string NO_TOPIC = "No topic";
		/// <summary>
		/// Each language name is written in its own script. Being const, it stays the same
		/// whichever interface language is active.
		/// </summary>
		private const string LANGUAGE_JP = "日本語";
		private const string LANGUAGE_CN = "中文";
		private const string LANGUAGE_KR = "한국어";
		private const string LANGUAGE_EN = "English";

		private MyAlbumMain albumManager;

		private Controls.FileDropHandler FileDroppedHandler;

		private SystemSettings systemSettings;

		#region components

		private TabControl mainTabControl;
        private TabPage albumTabPage;
        private Panel albumCollectionPanel;
        private Panel albumControlPanel;
        private Panel photoControlPanel;
        private Panel albumTopPanel;
        private Panel photoPanel;
        private ThumbnailList thumbnailList;
        private StatusBar statusBar;
        private ButtonXP showSlideButton;
        private ButtonXP editPhotoButton;
        private ButtonXP deletePhotoButton;
        private ButtonXP showPrevButton;
        private ButtonXP showNextButton;
        private ButtonXP deleteAlbumButton;
        private ButtonXP addAlbumButton;
        private ButtonXP leftButton;
        private ButtonXP rightButton;
        private TextBox albumTitleTextBox;
        private Panel albumPanel;
        private TabPage optionsTabPage;
        private ButtonXP addCategoryButton;
		private BZDataGrid categoryDataGrid;
		private DataGridTableStyle categoryDataGridTableStyle;
		private DataGridTextBoxColumn categorySeqNoGridTextBoxColumn;
		private DataGridTextBoxColumn categoryTopicDataGridTextBoxColumn;
		private DataGridTextBoxColumn categoryAlbumCountDataGridTextBoxColumn;
		private Splitter albumsVSplitter;
        private AlbumListControl albumList;
        private GroupBox albumGroupBox;
        private GroupBox categoryGroupBox;
        private TextBox photoTitleTextBox;
        private ButtonXP deleteCategoryButton;
        private Label photoTitleLabel;
        private ButtonXP setAlbumImageButton;
        private ButtonXP addPhotoButton;
        private Label photoTakenDateLabel;
        private Label photoDescLabel;
        private TextBox photoDescTextBox;
        private DateTimePicker photoTakenDateTimePicker;
        private Label albumTitleLabel;
        private StatusBarPanel sbpnlFileName;
        private StatusBarPanel sbpnlImageSize;
        private Label languageSelectLabel;
        private ComboBox languageSelectComboBox;
        private Label copyRightLabel;
        private Label versionLabel;
        private ButtonXP movePhotoesButtonXP;
        private LinkLabel urlLinkLabel;
        private LinkLabel mailtoLinkLabel;
        private BZNumEdit photoCompressLevelNumEdit;
        private Label currentPhtoDirLabel;
        public TextBox currentPhotoDirectoryTextBox;
        private Label photoCompressLevelLabel;
        private ButtonXP setWallPaperButtonXP;
        private StatusBarPanel sbpnFileSize;
        private ButtonXP lockUnlockAlbumButtonXP;
        private ButtonXP changePasswdButtonXP;
        private ButtonXP logOutButtonXP;
        private ToolTip toolTip;
        private ButtonXP printButtonXP;
        private ButtonXP setupScreenSaverAndSoundButtonXP;
        private CheckBox showAtScreenSaverCheckBox;
        private ButtonXP compressDBButtonXP;
        private CheckBox showImageInfoCheckBox;
        private MenuStrip myAlbumMenuStrip;
        private ToolStripMenuItem toolStripMenuItemSystem;
        private ToolStripMenuItem toolStripMenuItemHelp;
        private ToolStripMenuItem toolStripMenuItemSystemExit;
        private ToolStripMenuItem toolStripMenuItemHelpHelp;
        private ToolStripMenuItem toolStripMenuItemHelpVersion;
        private ToolStripMenuItem toolStripMenuItemHelpNewVersion;
        private ToolStripMenuItem toolStripMenuItemHelpGotoHomePage;
        private ToolStripMenuItem toolStripMenuItemSystemLanguage;
        private ToolStripMenuItem toolStripMenuItemSystemPhotoDir;
        private ToolStripMenuItem toolStripMenuItemSystemChangePassword;
        private ToolStripMenuItem toolStripMenuItemSystemLogout;
        private ToolStripMenuItem toolStripMenuItemSystemScreenSaver;
        private ToolStripMenuItem toolStripMenuItemLangJP;
        private ToolStripMenuItem toolStripMenuItemLangCN;
        private ToolStripMenuItem toolStripMenuItemLangEN;
        private ToolStripMenuItem toolStripMenuItemLangKR;
        private ToolStripMenuItem toolStripMenuItemSystemCompressDB;
        private ToolStripMenuItem toolStripMenuItemCategory;
        private ToolStripMenuItem toolStripMenuItemCategoryAdd;
        private ToolStripMenuItem toolStripMenuItemAlbum;
        private ToolStripMenuItem toolStripMenuItemPhoto;
        private ToolStripMenuItem toolStripMenuItemCategoryDelete;
        private ToolStripMenuItem toolStripMenuItemAlbumAdd;
        private ToolStripMenuItem toolStripMenuItemAlbumDelete;
        private ToolStripMenuItem toolStripMenuItemAlbumLock;
        private ToolStripMenuItem toolStripMenuItemPhotoAdd;
        private ToolStripMenuItem toolStripMenuItemPhotoSliderShow;
        private ToolStripMenuItem toolStripMenuItemPhotoEdit;
        private ToolStripMenuItem toolStripMenuItemPhotoDelete;
        private HelpProvider myAlbumHelpProvider;
        private ToolStripMenuItem toolStripMenuItemPhotoPrint;
        private ToolStripMenuItem toolStripMenuItemPhotoWallPaper;
        private ExifInfoControl exifInfoControl;
        private TabPage exifTabPage;

        /// <summary>
        /// Designer container for non-control components. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

		private TabControl detailTabControl;
		private TabPage albumDetailTabPage;
		private TabPage folderTabPage;
		private SplitContainer folderSplitContainer;
		private Panel folderControlPanel;
		private ThumbnailList folderThumbnailList;
		private ButtonXP unselectAllFolderThumbnailButton;
		private ButtonXP selectAllFolderThumbnailButton;
		private ButtonXP addPhotoes2AlbumButtonXP;
		private ButtonXP showAlbumDetailTabPageButtonXP;
		private Label photoesCountInFolderLabel;
		private ExifInfoSimpleControl exifInfoSimpleControl;
		private ExpTreeLib.ExpTree folderExpTreeControl;
		private GhostTabControl folderImageGhostTabControl;
		private ButtonXP showThumbnailListOrFullImageButtonXP;
		private GhostTabControl folderImageSmallGhostTabControl;
		private Panel folderThumbnailListViewPanel;
		private ListView folderThumbnailListView;
		private Panel folderThumbnailPanel;
		private ColumnHeader thumbnailFileIndexColumnHeader;
        private ColumnHeader thumbnailTitlecolumnHeader;
        private PictureBox folderThumbnailPictureBox;
        private Label folderThumbnailFileNameLabel;
        private ButtonXP showNextFolderImagebuttonXP;
        private ButtonXP showPreviousFolderImagebuttonXP;
        private ButtonXP showSlideFolderButtonXP;
        private CheckBox showFolderImageInfoCheckBox;
        private ScalablePictureBox folderScrollablePictureBox;
        private ScalablePictureBox albumScrollablePictureBox;
        private StatusBarPanel sbpnlImagePercent;
        private ToolStrip albumThumbnailsToolStrip;
        private ToolStripButton albumPhotoUpToolStripButton;
        private ToolStripButton albumPhotoDownToolStripButton;
        private ToolStripDropDownButton sortAlbumPhotoesToolStripDropDownButton;
        private ToolStripMenuItem sortAlbumPhotoesByDateAscendingToolStripMenuItem;
        private ToolStripMenuItem sortAlbumPhotoesByDateDescendingToolStripMenuItem;
        private ToolStripMenuItem sortAlbumPhotoesByTitleAscendingToolStripMenuItem;
        private ToolStripMenuItem sortAlbumPhotoesByTitleDescendingToolStripMenuItem;
        private ToolStrip folderThumbnailsToolStrip;
        private ToolStripDropDownButton sortFolderPhotoesToolStripDropDownButton;
        private ToolStripMenuItem sortFolderPhotoesByDateAscendingToolStripMenuItem;
        private ToolStripMenuItem sortFolderPhotoesByDateDescendingToolStripMenuItem;
        private ToolStripMenuItem sortFolderPhotoesByTitleAscendingToolStripMenuItem;
        private ToolStripMenuItem sortFolderPhotoesByTitleDescendingToolStripMenuItem;
        private TabPage searchedPhotosTabPage;
        private ScalablePictureBox searchedPhotoesScrollablePictureBox;
        private ThumbnailList searchedThumbnailList;
        private Panel seachedPhotoControlPanel;
        private TextBox searchedPhotoDescTextBox;
        private CheckBox showExif4SearchedPhotoCheckBox;
        private ButtonXP printSearchedPhotoButtonXP;
        private ButtonXP setWallPaperBySearchedPhotoButtonXP;
        private DateTimePicker searchedPhotoDateTimePicker;
        private Label searchedPhotoDescLabel;
        private Label searchedPhotoTakenDateTimeLabel;
        private Label searchedPhotoTitleLabel;
        private TextBox searchedPhotoTitleTextBox;
        private ButtonXP showNextSearchedPhotoButtonXP;
        private ButtonXP showPrevSearchedPhotoButtonXP;
        private ButtonXP editSearchedPhotoButtonXP;
        private ButtonXP slideShowSearchedPhotoesButtonXP;
        private ButtonXP searchByDateButtonXP;
        private ButtonXP searchByTextButtonXP;
        /// <summary>
        /// DoWork runs on a thread-pool thread and must not touch any control on this form.
        /// ProgressChanged and RunWorkerCompleted come back on the UI thread when the worker is
        /// started from it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker4SearchPhotoes;
        private Label searchedPhotoAlbumTitleLabel;
        private Label searchedPhotoTopicLabel;
        private TextBox searchedPhotoAlbumTitleTextBox;
        private TextBox searchedPhotoTopicTextBox;
        private ToolStrip searchedThumbnailsToolStrip;
        private ToolStripDropDownButton sortSearchedThumbnailToolStripDropDownButton;
        private ToolStripMenuItem sortByDateSearchedThumbnailToolStripMenuItem;
        private ToolStripMenuItem sortByAlbumSearchedThumbnailToolStripMenuItem;
        private ToolStripMenuItem sortByTitleSearchedThumbnailToolStripMenuItem;
        private Panel searchedThumbnailListPanel;
        private Thumbnail currentSearchedThumbnail;
        private Image currentSearchedPhoto;
        private string currentSelectedFolder;
        private Thumbnail currentFolderThumbnail;
        private ProgressForm progressForm;
        private bool suppressItemCheckedEventHandling;
        private Image currentPhoto;
        private Thumbnail currentAlbumThumbnail;
        /// <summary>
        /// Removing a handler from an event needs a delegate equal to the one added. Keeping both
        /// instances in fields keeps that value at hand for unsubscribing.
        /// </summary>
        private CategoryList.CategoryChangedHandler categoryChangedHandler;
        private CategoryList.CategoryListChangedHandler categoryListChangedHandler;

        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call (disposing true) releases the designer container. On
            // the finalizer path the contained objects may already have been finalized. components
            // is null when the designer created nothing that needs it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
			// This runs on both paths and after the container, so the base form always gets to
			// release its window handle and child controls.
			base.Dispose(disposing);
        }

		#endregion

        /// <summary>
        /// Field initializers run before the constructor body, so this reads false for any event
        /// raised while the form is still being built.
        /// </summary>
        private bool initializationCompleted = false;
        /// <summary>
        /// This stays null until photos are loaded. ArrayList is untyped, so each element must be
        /// cast back when read.
        /// </summary>
        private ArrayList _loadedPhotoesFromDB = null;

    }
}
