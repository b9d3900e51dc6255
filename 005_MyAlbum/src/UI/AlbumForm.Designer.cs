using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ExpTreeLib;

using MyAlbum.Controls;

namespace MyAlbum.UI
{
	public partial class AlbumForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl mainTabControl;
		private System.Windows.Forms.TabPage albumTabPage;
		private System.Windows.Forms.TabPage exifTabPage;
		private System.Windows.Forms.TabPage optionsTabPage;
		private System.Windows.Forms.Panel albumCollectionPanel;
		private System.Windows.Forms.Panel albumPanel;
		private MyAlbum.Controls.AlbumListControl albumList;
		private System.Windows.Forms.Splitter albumsVSplitter;
		private MyAlbum.Controls.BZDataGrid categoryDataGrid;
		private System.Windows.Forms.Panel photoPanel;
		private MyAlbum.Controls.ThumbnailList thumbnailList;
		private System.Windows.Forms.Panel photoControlPanel;
		private System.Windows.Forms.Panel albumTopPanel;
		private System.Windows.Forms.TabControl detailTabControl;
		private System.Windows.Forms.TabPage albumDetailTabPage;
		private System.Windows.Forms.TabPage folderTabPage;
		private System.Windows.Forms.Panel albumControlPanel;
		private MyAlbum.Controls.ExifInfoControl exifInfoControl;
		private MyAlbum.Controls.ScalablePictureBox albumScrollablePictureBox;
		private System.Windows.Forms.TabPage searchedPhotosTabPage;
		private MyAlbum.Controls.ScalablePictureBox searchedPhotoesScrollablePictureBox;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.StatusBarPanel sbpnlImageSize;
		private System.Windows.Forms.StatusBarPanel sbpnlImagePercent;
		private System.Windows.Forms.StatusBarPanel sbpnlFileName;
		private System.Windows.Forms.StatusBarPanel sbpnFileSize;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Panel seachedPhotoControlPanel;
		private System.Windows.Forms.Panel folderControlPanel;
		private System.ComponentModel.BackgroundWorker backgroundWorker4SearchPhotoes;
		private DateTimePicker photoTakenDateTimePicker;
		private HelpProvider myAlbumHelpProvider;
		private Panel folderThumbnailListViewPanel;
		private ListView folderThumbnailListView;
		private ColumnHeader thumbnailFileIndexColumnHeader;
		private ColumnHeader thumbnailTitlecolumnHeader;
		private SplitContainer folderSplitContainer;
		private ExpTree folderExpTreeControl;
		private GhostTabControl folderImageGhostTabControl;
		private ScalablePictureBox  folderScrollablePictureBox;
		private ThumbnailList  folderThumbnailList;
		private GhostTabControl folderImageSmallGhostTabControl;
		private PictureBox folderThumbnailPictureBox;
		private Label folderThumbnailFileNameLabel;
		private Label photoesCountInFolderLabel;
		private ExifInfoSimpleControl exifInfoSimpleControl;
		private Label albumTitleLabel;
		private TextBox albumTitleTextBox;
		private CheckBox showAtScreenSaverCheckBox;
		private ToolStrip albumThumbnailsToolStrip;
		private ToolStripButton albumPhotoUpToolStripButton;
		private ToolStripButton albumPhotoDownToolStripButton;
		private ToolStripDropDownButton sortAlbumPhotoesToolStripDropDownButton;
		private ToolStripMenuItem sortAlbumPhotoesByDateAscendingToolStripMenuItem;
		private ToolStripMenuItem sortAlbumPhotoesByDateDescendingToolStripMenuItem;
		private MenuStrip myAlbumMenuStrip;
		private ToolStripMenuItem toolStripMenuItemSystem;
		private ToolStripMenuItem toolStripMenuItemSystemLanguage;
		private ToolStripMenuItem toolStripMenuItemLangJP;
		private ToolStripMenuItem toolStripMenuItemLangCN;
		private ToolStripMenuItem toolStripMenuItemLangEN;
		private ToolStripMenuItem toolStripMenuItemLangKR;
		private ToolStripMenuItem toolStripMenuItemSystemPhotoDir;
		private ToolStripMenuItem toolStripMenuItemSystemChangePassword;
		private ToolStripMenuItem toolStripMenuItemSystemLogout;
		private ToolStripMenuItem toolStripMenuItemSystemScreenSaver;
		private ToolStripMenuItem toolStripMenuItemSystemCompressDB;
		private ToolStripMenuItem toolStripMenuItemSystemExit;
		private ToolStripMenuItem toolStripMenuItemCategory;
		private ToolStripMenuItem toolStripMenuItemCategoryAdd;
		private ToolStripMenuItem toolStripMenuItemCategoryDelete;
		private ToolStripMenuItem toolStripMenuItemAlbum;
		private ToolStripMenuItem toolStripMenuItemAlbumAdd;
		private ToolStripMenuItem toolStripMenuItemAlbumLock;
		private ToolStripMenuItem toolStripMenuItemAlbumDelete;
		private ToolStripMenuItem toolStripMenuItemPhoto;
		private ToolStripMenuItem toolStripMenuItemPhotoAdd;
		private ToolStripMenuItem toolStripMenuItemPhotoSliderShow;
		private ToolStripMenuItem toolStripMenuItemPhotoEdit;
		private ToolStripMenuItem toolStripMenuItemPhotoPrint;
		private ToolStripMenuItem toolStripMenuItemPhotoWallPaper;
		private ToolStripMenuItem toolStripMenuItemPhotoDelete;
		private ToolStripMenuItem toolStripMenuItemHelp;
		private ToolStripMenuItem toolStripMenuItemHelpHelp;
		private ToolStripMenuItem toolStripMenuItemHelpVersion;
		private ToolStripMenuItem toolStripMenuItemHelpNewVersion;
		private ToolStripMenuItem toolStripMenuItemHelpGotoHomePage;
		private CheckBox showExif4SearchedPhotoCheckBox;
		private ButtonXP deleteCategoryButton;
		private ButtonXP deleteAlbumButton;
		private ButtonXP setAlbumImageButton;
		private ButtonXP leftButton;
		private ButtonXP rightButton;
		private ButtonXP printButtonXP;
		private ButtonXP setWallPaperButtonXP;
		private ButtonXP deletePhotoButton;
		private ButtonXP editPhotoButton;
		private ButtonXP showSlideButton;
		private ButtonXP addPhotoButton;
		private ButtonXP lockUnlockAlbumButtonXP;
		private ButtonXP showNextButton;
		private ButtonXP showPrevButton;
		private ButtonXP addCategoryButton;
		private ButtonXP addAlbumButton;
		private ButtonXP showSlideFolderButtonXP;
		private ButtonXP showNextFolderImagebuttonXP;
		private ButtonXP showPreviousFolderImagebuttonXP;
		private ButtonXP showThumbnailListOrFullImageButtonXP;
		private ButtonXP showAlbumDetailTabPageButtonXP;
		private ButtonXP addPhotoes2AlbumButtonXP;
		private ButtonXP unselectAllFolderThumbnailButton;
		private ButtonXP selectAllFolderThumbnailButton;
		private ButtonXP searchByTextButtonXP;
		private ButtonXP searchByDateButtonXP;
		private ButtonXP printSearchedPhotoButtonXP;
		private ButtonXP setWallPaperBySearchedPhotoButtonXP;
		private ButtonXP editSearchedPhotoButtonXP;
		private ButtonXP slideShowSearchedPhotoesButtonXP;
		private ButtonXP showNextSearchedPhotoButtonXP;
		private ButtonXP showPrevSearchedPhotoButtonXP;
		private ButtonXP compressDBButtonXP;
		private ButtonXP setupScreenSaverAndSoundButtonXP;
		private ButtonXP logOutButtonXP;
		private ButtonXP changePasswdButtonXP;
		private ButtonXP movePhotoesButtonXP;
		private GroupBox categoryGroupBox;
		private GroupBox albumGroupBox;
		private BZNumEdit photoCompressLevelNumEdit;
		private Label photoCompressLevelLabel;
		private ComboBox languageSelectComboBox;
		private Label languageSelectLabel;
		private TextBox currentPhotoDirectoryTextBox;
		private Label currentPhtoDirLabel;
		private Label copyRightLabel;
		private Label versionLabel;
		private LinkLabel urlLinkLabel;
		private LinkLabel mailtoLinkLabel;
		private DataGridTableStyle categoryDataGridTableStyle;
		private DataGridTextBoxColumn categorySeqNoGridTextBoxColumn;
		private DataGridTextBoxColumn categoryTopicDataGridTextBoxColumn;
		private DataGridTextBoxColumn categoryAlbumCountDataGridTextBoxColumn;
		private TextBox searchedPhotoAlbumTitleTextBox;
		private TextBox searchedPhotoTopicTextBox;
		private Label searchedPhotoAlbumTitleLabel;
		private Label searchedPhotoTopicLabel;
		private TextBox photoDescTextBox;
		private CheckBox showImageInfoCheckBox;
		private TextBox photoTitleTextBox;
		private Label photoDescLabel;
		private Label photoTakenDateLabel;
		private Label photoTitleLabel;
		private TextBox searchedPhotoDescTextBox;
		private DateTimePicker searchedPhotoDateTimePicker;
		private Label searchedPhotoDescLabel;
		private Label searchedPhotoTakenDateTimeLabel;
		private Label searchedPhotoTitleLabel;
		private TextBox searchedPhotoTitleTextBox;
		private CheckBox showFolderImageInfoCheckBox;
		private Panel searchedThumbnailListPanel;
		private ThumbnailList searchedThumbnailList;
		private ToolStrip searchedThumbnailsToolStrip;
		private ToolStripDropDownButton sortSearchedThumbnailToolStripDropDownButton;
		private ToolStripMenuItem sortByDateSearchedThumbnailToolStripMenuItem;
		private ToolStripMenuItem sortByAlbumSearchedThumbnailToolStripMenuItem;
		private ToolStripMenuItem sortByTitleSearchedThumbnailToolStripMenuItem;
		private ToolStripMenuItem sortAlbumPhotoesByTitleAscendingToolStripMenuItem;
		private ToolStripMenuItem sortAlbumPhotoesByTitleDescendingToolStripMenuItem;
		private ToolStripMenuItem sortFolderPhotoesByDateAscendingToolStripMenuItem;
		private ToolStripMenuItem sortFolderPhotoesByDateDescendingToolStripMenuItem;
		private ToolStripMenuItem sortFolderPhotoesByTitleAscendingToolStripMenuItem;
		private ToolStripMenuItem sortFolderPhotoesByTitleDescendingToolStripMenuItem;
		private Panel folderThumbnailPanel;
		private ToolStrip folderThumbnailsToolStrip;
		private ToolStripDropDownButton sortFolderPhotoesToolStripDropDownButton;



		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlbumForm));
			this.mainTabControl = new System.Windows.Forms.TabControl();
			this.albumTabPage = new System.Windows.Forms.TabPage();
			this.albumCollectionPanel = new System.Windows.Forms.Panel();
			this.albumPanel = new System.Windows.Forms.Panel();
			this.albumList = new MyAlbum.Controls.AlbumListControl();
			this.albumsVSplitter = new System.Windows.Forms.Splitter();
			this.categoryDataGrid = new MyAlbum.Controls.BZDataGrid();
			this.categoryDataGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.categorySeqNoGridTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.categoryTopicDataGridTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.categoryAlbumCountDataGridTextBoxColumn = new System.Windows.Forms.DataGridTextBoxColumn();
			this.albumControlPanel = new System.Windows.Forms.Panel();
			this.categoryGroupBox = new System.Windows.Forms.GroupBox();
			this.addCategoryButton = new MyAlbum.Controls.ButtonXP();
			this.deleteCategoryButton = new MyAlbum.Controls.ButtonXP();
			this.albumGroupBox = new System.Windows.Forms.GroupBox();
			this.showAtScreenSaverCheckBox = new System.Windows.Forms.CheckBox();
			this.lockUnlockAlbumButtonXP = new MyAlbum.Controls.ButtonXP();
			this.albumTitleLabel = new System.Windows.Forms.Label();
			this.addAlbumButton = new MyAlbum.Controls.ButtonXP();
			this.albumTitleTextBox = new System.Windows.Forms.TextBox();
			this.leftButton = new MyAlbum.Controls.ButtonXP();
			this.rightButton = new MyAlbum.Controls.ButtonXP();
			this.setAlbumImageButton = new MyAlbum.Controls.ButtonXP();
			this.deleteAlbumButton = new MyAlbum.Controls.ButtonXP();
			this.exifTabPage = new System.Windows.Forms.TabPage();
			this.exifInfoControl = new MyAlbum.Controls.ExifInfoControl();
			this.optionsTabPage = new System.Windows.Forms.TabPage();
			this.compressDBButtonXP = new MyAlbum.Controls.ButtonXP();
			this.setupScreenSaverAndSoundButtonXP = new MyAlbum.Controls.ButtonXP();
			this.logOutButtonXP = new MyAlbum.Controls.ButtonXP();
			this.changePasswdButtonXP = new MyAlbum.Controls.ButtonXP();
			this.currentPhotoDirectoryTextBox = new System.Windows.Forms.TextBox();
			this.currentPhtoDirLabel = new System.Windows.Forms.Label();
			this.photoCompressLevelLabel = new System.Windows.Forms.Label();
			this.languageSelectComboBox = new System.Windows.Forms.ComboBox();
			this.languageSelectLabel = new System.Windows.Forms.Label();
			this.copyRightLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.urlLinkLabel = new System.Windows.Forms.LinkLabel();
			this.mailtoLinkLabel = new System.Windows.Forms.LinkLabel();
			this.movePhotoesButtonXP = new MyAlbum.Controls.ButtonXP();
			this.photoCompressLevelNumEdit = new MyAlbum.Controls.BZNumEdit();
			this.photoPanel = new System.Windows.Forms.Panel();
			this.albumThumbnailsToolStrip = new System.Windows.Forms.ToolStrip();
			this.albumPhotoUpToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.albumPhotoDownToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.sortAlbumPhotoesToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.sortAlbumPhotoesByDateAscendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortAlbumPhotoesByDateDescendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortAlbumPhotoesByTitleAscendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortAlbumPhotoesByTitleDescendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.thumbnailList = new MyAlbum.Controls.ThumbnailList();
			this.photoControlPanel = new System.Windows.Forms.Panel();
			this.photoDescTextBox = new System.Windows.Forms.TextBox();
			this.showImageInfoCheckBox = new System.Windows.Forms.CheckBox();
			this.printButtonXP = new MyAlbum.Controls.ButtonXP();
			this.setWallPaperButtonXP = new MyAlbum.Controls.ButtonXP();
			this.photoTakenDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.photoDescLabel = new System.Windows.Forms.Label();
			this.photoTakenDateLabel = new System.Windows.Forms.Label();
			this.photoTitleLabel = new System.Windows.Forms.Label();
			this.photoTitleTextBox = new System.Windows.Forms.TextBox();
			this.showNextButton = new MyAlbum.Controls.ButtonXP();
			this.showPrevButton = new MyAlbum.Controls.ButtonXP();
			this.deletePhotoButton = new MyAlbum.Controls.ButtonXP();
			this.editPhotoButton = new MyAlbum.Controls.ButtonXP();
			this.showSlideButton = new MyAlbum.Controls.ButtonXP();
			this.addPhotoButton = new MyAlbum.Controls.ButtonXP();
			this.albumTopPanel = new System.Windows.Forms.Panel();
			this.detailTabControl = new System.Windows.Forms.TabControl();
			this.albumDetailTabPage = new System.Windows.Forms.TabPage();
			this.albumScrollablePictureBox = new MyAlbum.Controls.ScalablePictureBox();
			this.folderTabPage = new System.Windows.Forms.TabPage();
			this.folderSplitContainer = new System.Windows.Forms.SplitContainer();
			this.folderExpTreeControl = new ExpTreeLib.ExpTree();
			this.folderImageGhostTabControl = new MyAlbum.Controls.GhostTabControl();
			this.folderScrollablePictureBox = new MyAlbum.Controls.ScalablePictureBox();
			this.folderThumbnailList = new MyAlbum.Controls.ThumbnailList();
			this.folderControlPanel = new System.Windows.Forms.Panel();
			this.showSlideFolderButtonXP = new MyAlbum.Controls.ButtonXP();
			this.folderImageSmallGhostTabControl = new MyAlbum.Controls.GhostTabControl();
			this.folderThumbnailPanel = new System.Windows.Forms.Panel();
			this.folderThumbnailsToolStrip = new System.Windows.Forms.ToolStrip();
			this.sortFolderPhotoesToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.sortFolderPhotoesByDateAscendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortFolderPhotoesByDateDescendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortFolderPhotoesByTitleAscendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortFolderPhotoesByTitleDescendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.folderThumbnailPictureBox = new System.Windows.Forms.PictureBox();
			this.folderThumbnailFileNameLabel = new System.Windows.Forms.Label();
			this.photoesCountInFolderLabel = new System.Windows.Forms.Label();
			this.exifInfoSimpleControl = new MyAlbum.Controls.ExifInfoSimpleControl();
			this.folderThumbnailListViewPanel = new System.Windows.Forms.Panel();
			this.showFolderImageInfoCheckBox = new System.Windows.Forms.CheckBox();
			this.showNextFolderImagebuttonXP = new MyAlbum.Controls.ButtonXP();
			this.showPreviousFolderImagebuttonXP = new MyAlbum.Controls.ButtonXP();
			this.folderThumbnailListView = new System.Windows.Forms.ListView();
			this.thumbnailFileIndexColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.thumbnailTitlecolumnHeader = new System.Windows.Forms.ColumnHeader();
			this.showThumbnailListOrFullImageButtonXP = new MyAlbum.Controls.ButtonXP();
			this.showAlbumDetailTabPageButtonXP = new MyAlbum.Controls.ButtonXP();
			this.addPhotoes2AlbumButtonXP = new MyAlbum.Controls.ButtonXP();
			this.unselectAllFolderThumbnailButton = new MyAlbum.Controls.ButtonXP();
			this.selectAllFolderThumbnailButton = new MyAlbum.Controls.ButtonXP();
			this.searchedPhotosTabPage = new System.Windows.Forms.TabPage();
			this.searchedThumbnailListPanel = new System.Windows.Forms.Panel();
			this.searchedThumbnailList = new MyAlbum.Controls.ThumbnailList();
			this.searchedThumbnailsToolStrip = new System.Windows.Forms.ToolStrip();
			this.sortSearchedThumbnailToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.sortByDateSearchedThumbnailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortByAlbumSearchedThumbnailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortByTitleSearchedThumbnailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.seachedPhotoControlPanel = new System.Windows.Forms.Panel();
			this.searchedPhotoAlbumTitleTextBox = new System.Windows.Forms.TextBox();
			this.searchedPhotoTopicTextBox = new System.Windows.Forms.TextBox();
			this.searchedPhotoAlbumTitleLabel = new System.Windows.Forms.Label();
			this.searchedPhotoTopicLabel = new System.Windows.Forms.Label();
			this.searchByTextButtonXP = new MyAlbum.Controls.ButtonXP();
			this.searchByDateButtonXP = new MyAlbum.Controls.ButtonXP();
			this.searchedPhotoDescTextBox = new System.Windows.Forms.TextBox();
			this.showExif4SearchedPhotoCheckBox = new System.Windows.Forms.CheckBox();
			this.printSearchedPhotoButtonXP = new MyAlbum.Controls.ButtonXP();
			this.setWallPaperBySearchedPhotoButtonXP = new MyAlbum.Controls.ButtonXP();
			this.searchedPhotoDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.searchedPhotoDescLabel = new System.Windows.Forms.Label();
			this.searchedPhotoTakenDateTimeLabel = new System.Windows.Forms.Label();
			this.searchedPhotoTitleLabel = new System.Windows.Forms.Label();
			this.searchedPhotoTitleTextBox = new System.Windows.Forms.TextBox();
			this.showNextSearchedPhotoButtonXP = new MyAlbum.Controls.ButtonXP();
			this.showPrevSearchedPhotoButtonXP = new MyAlbum.Controls.ButtonXP();
			this.editSearchedPhotoButtonXP = new MyAlbum.Controls.ButtonXP();
			this.slideShowSearchedPhotoesButtonXP = new MyAlbum.Controls.ButtonXP();
			this.searchedPhotoesScrollablePictureBox = new MyAlbum.Controls.ScalablePictureBox();
			this.myAlbumMenuStrip = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItemSystem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSystemLanguage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemLangJP = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemLangCN = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemLangEN = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemLangKR = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSystemPhotoDir = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSystemChangePassword = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSystemLogout = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSystemScreenSaver = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSystemCompressDB = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSystemExit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCategory = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCategoryAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCategoryDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAlbum = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAlbumAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAlbumLock = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAlbumDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemPhoto = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemPhotoAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemPhotoSliderShow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemPhotoEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemPhotoPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemPhotoWallPaper = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemPhotoDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHelpVersion = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHelpNewVersion = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemHelpGotoHomePage = new System.Windows.Forms.ToolStripMenuItem();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.sbpnlFileName = new System.Windows.Forms.StatusBarPanel();
			this.sbpnlImageSize = new System.Windows.Forms.StatusBarPanel();
			this.sbpnlImagePercent = new System.Windows.Forms.StatusBarPanel();
			this.sbpnFileSize = new System.Windows.Forms.StatusBarPanel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.myAlbumHelpProvider = new System.Windows.Forms.HelpProvider();
			this.backgroundWorker4SearchPhotoes = new System.ComponentModel.BackgroundWorker();
			this.mainTabControl.SuspendLayout();
			this.albumTabPage.SuspendLayout();
			this.albumCollectionPanel.SuspendLayout();
			this.albumPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.categoryDataGrid)).BeginInit();
			this.albumControlPanel.SuspendLayout();
			this.categoryGroupBox.SuspendLayout();
			this.albumGroupBox.SuspendLayout();
			this.exifTabPage.SuspendLayout();
			this.optionsTabPage.SuspendLayout();
			this.photoPanel.SuspendLayout();
			this.albumThumbnailsToolStrip.SuspendLayout();
			this.photoControlPanel.SuspendLayout();
			this.albumTopPanel.SuspendLayout();
			this.detailTabControl.SuspendLayout();
			this.albumDetailTabPage.SuspendLayout();
			this.folderTabPage.SuspendLayout();
			this.folderSplitContainer.Panel1.SuspendLayout();
			this.folderSplitContainer.Panel2.SuspendLayout();
			this.folderSplitContainer.SuspendLayout();
			this.folderImageGhostTabControl.SuspendLayout();
			this.folderControlPanel.SuspendLayout();
			this.folderImageSmallGhostTabControl.SuspendLayout();
			this.folderThumbnailPanel.SuspendLayout();
			this.folderThumbnailsToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.folderThumbnailPictureBox)).BeginInit();
			this.folderThumbnailListViewPanel.SuspendLayout();
			this.searchedPhotosTabPage.SuspendLayout();
			this.searchedThumbnailListPanel.SuspendLayout();
			this.searchedThumbnailsToolStrip.SuspendLayout();
			this.seachedPhotoControlPanel.SuspendLayout();
			this.myAlbumMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sbpnlFileName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpnlImageSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpnlImagePercent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpnFileSize)).BeginInit();
			this.SuspendLayout();
			// 
			// mainTabControl
			// 
			this.mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mainTabControl.Controls.Add(this.albumTabPage);
			this.mainTabControl.Controls.Add(this.exifTabPage);
			this.mainTabControl.Controls.Add(this.optionsTabPage);
			this.mainTabControl.Location = new System.Drawing.Point(0, 25);
			this.mainTabControl.Name = "mainTabControl";
			this.mainTabControl.SelectedIndex = 0;
			this.mainTabControl.Size = new System.Drawing.Size(816, 216);
			this.mainTabControl.TabIndex = 0;
			this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.mainTabControl_SelectedIndexChanged);
			// 
			// albumTabPage
			// 
			this.albumTabPage.Controls.Add(this.albumCollectionPanel);
			this.albumTabPage.Location = new System.Drawing.Point(4, 21);
			this.albumTabPage.Name = "albumTabPage";
			this.albumTabPage.Size = new System.Drawing.Size(808, 191);
			this.albumTabPage.TabIndex = 1;
			this.albumTabPage.Text = "アルバム";
			this.albumTabPage.UseVisualStyleBackColor = true;
			// 
			// albumCollectionPanel
			// 
			this.albumCollectionPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.albumCollectionPanel.Controls.Add(this.albumPanel);
			this.albumCollectionPanel.Controls.Add(this.albumControlPanel);
			this.albumCollectionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.albumCollectionPanel.Location = new System.Drawing.Point(0, 0);
			this.albumCollectionPanel.Name = "albumCollectionPanel";
			this.albumCollectionPanel.Size = new System.Drawing.Size(808, 191);
			this.albumCollectionPanel.TabIndex = 0;
			//
			// albumPanel
			//
			this.albumPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
							| System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
			this.albumPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.albumPanel.Controls.Add(this.albumList);
			this.albumPanel.Controls.Add(this.albumsVSplitter);
			this.albumPanel.Controls.Add(this.categoryDataGrid);
			this.albumPanel.Location = new System.Drawing.Point(0, 0);
			this.albumPanel.Name = "albumPanel";
			this.albumPanel.Size = new System.Drawing.Size(596, 187);
			this.albumPanel.TabIndex = 3;
			// 
			// albumList
			// 
			this.albumList.AutoScroll = true;
			this.albumList.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.albumList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.albumList.ForeColor = System.Drawing.Color.Lime;
			this.albumList.Location = new System.Drawing.Point(298, 0);
			this.albumList.Name = "albumList";
			this.albumList.SelectedAlbum = null;
			this.albumList.Size = new System.Drawing.Size(296, 185);
			this.albumList.TabIndex = 1;
			this.albumList.TabStop = false;
			// 
			// albumsVSplitter
			// 
			this.albumsVSplitter.Location = new System.Drawing.Point(295, 0);
			this.albumsVSplitter.Name = "albumsVSplitter";
			this.albumsVSplitter.Size = new System.Drawing.Size(3, 185);
			this.albumsVSplitter.TabIndex = 8;
			this.albumsVSplitter.TabStop = false;
			// 
			// categoryDataGrid
			// 
			this.categoryDataGrid.AllowDrop = true;
			this.categoryDataGrid.AllowNavigation = false;
			this.categoryDataGrid.AlternatingBackColor = System.Drawing.Color.Cyan;
			this.categoryDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlDarkDark;
			this.categoryDataGrid.CaptionText = "Category";
			this.categoryDataGrid.DataMember = "";
			this.categoryDataGrid.Dock = System.Windows.Forms.DockStyle.Left;
			this.categoryDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.categoryDataGrid.Location = new System.Drawing.Point(0, 0);
			this.categoryDataGrid.Name = "categoryDataGrid";
			this.categoryDataGrid.Size = new System.Drawing.Size(295, 185);
			this.categoryDataGrid.TabIndex = 14;
			this.categoryDataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.categoryDataGridTableStyle});
			this.categoryDataGrid.TabStop = false;
			// 
			// categoryDataGridTableStyle
			// 
			this.categoryDataGridTableStyle.AlternatingBackColor = System.Drawing.Color.LightCyan;
			this.categoryDataGridTableStyle.DataGrid = this.categoryDataGrid;
			this.categoryDataGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.categorySeqNoGridTextBoxColumn,
            this.categoryTopicDataGridTextBoxColumn,
            this.categoryAlbumCountDataGridTextBoxColumn});
			this.categoryDataGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.categoryDataGridTableStyle.MappingName = "CategoryList";
			// 
			// categorySeqNoGridTextBoxColumn
			// 
            this.categorySeqNoGridTextBoxColumn.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.categorySeqNoGridTextBoxColumn.Format = "##0";
			this.categorySeqNoGridTextBoxColumn.FormatInfo = null;
			this.categorySeqNoGridTextBoxColumn.HeaderText = "Order";
			this.categorySeqNoGridTextBoxColumn.MappingName = "SeqNo";
			this.categorySeqNoGridTextBoxColumn.Width = 35;
			// 
			// categoryTopicDataGridTextBoxColumn
			// 
			this.categoryTopicDataGridTextBoxColumn.Format = "";
			this.categoryTopicDataGridTextBoxColumn.FormatInfo = null;
			this.categoryTopicDataGridTextBoxColumn.HeaderText = "Topic";
			this.categoryTopicDataGridTextBoxColumn.MappingName = "Topic";
			this.categoryTopicDataGridTextBoxColumn.Width = 160;
			// 
			// categoryAlbumCountDataGridTextBoxColumn
			// 
            this.categoryAlbumCountDataGridTextBoxColumn.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.categoryAlbumCountDataGridTextBoxColumn.Format = "##0";
			this.categoryAlbumCountDataGridTextBoxColumn.FormatInfo = null;
			this.categoryAlbumCountDataGridTextBoxColumn.HeaderText = "Albums Count";
			this.categoryAlbumCountDataGridTextBoxColumn.MappingName = "AlbumsCount";
			this.categoryAlbumCountDataGridTextBoxColumn.ReadOnly = true;
			this.categoryAlbumCountDataGridTextBoxColumn.Width = 60;
			// 
			// albumControlPanel
			// 
			this.albumControlPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.albumControlPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.albumControlPanel.Controls.Add(this.categoryGroupBox);
			this.albumControlPanel.Controls.Add(this.albumGroupBox);
			this.albumControlPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.albumControlPanel.Location = new System.Drawing.Point(601, 0);
			this.albumControlPanel.Name = "albumControlPanel";
			this.albumControlPanel.Size = new System.Drawing.Size(203, 187);
			this.albumControlPanel.TabIndex = 0;
			// 
			// categoryGroupBox
			// 
			this.categoryGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.categoryGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.categoryGroupBox.Controls.Add(this.addCategoryButton);
			this.categoryGroupBox.Controls.Add(this.deleteCategoryButton);
			this.categoryGroupBox.ForeColor = System.Drawing.Color.Lime;
			this.categoryGroupBox.Location = new System.Drawing.Point(6, 0);
			this.categoryGroupBox.Name = "categoryGroupBox";
			this.categoryGroupBox.Size = new System.Drawing.Size(185, 48);
			this.categoryGroupBox.TabIndex = 15;
			this.categoryGroupBox.TabStop = false;
			this.categoryGroupBox.Text = "カテゴリ";
			// 
			// addCategoryButton
			// 
			this.addCategoryButton._Image = null;
			this.addCategoryButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.addCategoryButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.addCategoryButton.Image = null;
			this.addCategoryButton.Location = new System.Drawing.Point(8, 16);
			this.addCategoryButton.Name = "addCategoryButton";
			this.addCategoryButton.Size = new System.Drawing.Size(80, 24);
			this.addCategoryButton.TabIndex = 0;
			this.addCategoryButton.Text = "Add Category";
			this.addCategoryButton.Click += new System.EventHandler(this.addCategoryButton_Click);
			// 
			// deleteCategoryButton
			// 
			this.deleteCategoryButton._Image = null;
			this.deleteCategoryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.deleteCategoryButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.deleteCategoryButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.deleteCategoryButton.Image = null;
			this.deleteCategoryButton.Location = new System.Drawing.Point(97, 16);
			this.deleteCategoryButton.Name = "deleteCategoryButton";
			this.deleteCategoryButton.Size = new System.Drawing.Size(80, 24);
			this.deleteCategoryButton.TabIndex = 1;
			this.deleteCategoryButton.Text = "Delete Category";
			this.deleteCategoryButton.Click += new System.EventHandler(this.deleteCategory_Click);
			// 
			// albumGroupBox
			// 
			this.albumGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.albumGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.albumGroupBox.Controls.Add(this.showAtScreenSaverCheckBox);
			this.albumGroupBox.Controls.Add(this.lockUnlockAlbumButtonXP);
			this.albumGroupBox.Controls.Add(this.albumTitleLabel);
			this.albumGroupBox.Controls.Add(this.addAlbumButton);
			this.albumGroupBox.Controls.Add(this.albumTitleTextBox);
			this.albumGroupBox.Controls.Add(this.leftButton);
			this.albumGroupBox.Controls.Add(this.rightButton);
			this.albumGroupBox.Controls.Add(this.setAlbumImageButton);
			this.albumGroupBox.Controls.Add(this.deleteAlbumButton);
			this.albumGroupBox.ForeColor = System.Drawing.Color.Lime;
			this.albumGroupBox.Location = new System.Drawing.Point(6, 48);
			this.albumGroupBox.Name = "albumGroupBox";
			this.albumGroupBox.Size = new System.Drawing.Size(187, 127);
			this.albumGroupBox.TabIndex = 16;
			this.albumGroupBox.TabStop = false;
			this.albumGroupBox.Text = "アルバム";
			// 
			// showAtScreenSaverCheckBox
			// 
			this.showAtScreenSaverCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.showAtScreenSaverCheckBox.Location = new System.Drawing.Point(64, 15);
			this.showAtScreenSaverCheckBox.Name = "showAtScreenSaverCheckBox";
			this.showAtScreenSaverCheckBox.Size = new System.Drawing.Size(104, 17);
			this.showAtScreenSaverCheckBox.TabIndex = 12;
			this.showAtScreenSaverCheckBox.Text = "スクリーンセーバ";
			this.showAtScreenSaverCheckBox.UseVisualStyleBackColor = false;
			this.showAtScreenSaverCheckBox.CheckedChanged += new System.EventHandler(this.showAtScreenSaverCheckBox_CheckedChanged);
			// 
			// lockUnlockAlbumButtonXP
			// 
			this.lockUnlockAlbumButtonXP._Image = null;
			this.lockUnlockAlbumButtonXP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lockUnlockAlbumButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lockUnlockAlbumButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.lockUnlockAlbumButtonXP.Image = null;
			this.lockUnlockAlbumButtonXP.Location = new System.Drawing.Point(126, 95);
			this.lockUnlockAlbumButtonXP.Name = "lockUnlockAlbumButtonXP";
			this.lockUnlockAlbumButtonXP.Size = new System.Drawing.Size(52, 24);
			this.lockUnlockAlbumButtonXP.TabIndex = 6;
			this.lockUnlockAlbumButtonXP.Text = "ロック";
			this.lockUnlockAlbumButtonXP.Click += new System.EventHandler(this.lockUnlockAlbumButtonXP_Click);
			// 
			// albumTitleLabel
			// 
			this.albumTitleLabel.BackColor = System.Drawing.Color.Transparent;
			this.albumTitleLabel.ForeColor = System.Drawing.Color.Lime;
			this.albumTitleLabel.Location = new System.Drawing.Point(8, 15);
			this.albumTitleLabel.Name = "albumTitleLabel";
			this.albumTitleLabel.Size = new System.Drawing.Size(48, 17);
			this.albumTitleLabel.TabIndex = 10;
			this.albumTitleLabel.Text = "タイトル";
			this.albumTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// addAlbumButton
			// 
			this.addAlbumButton._Image = null;
			this.addAlbumButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.addAlbumButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.addAlbumButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.addAlbumButton.Image = null;
			this.addAlbumButton.Location = new System.Drawing.Point(8, 63);
			this.addAlbumButton.Name = "addAlbumButton";
			this.addAlbumButton.Size = new System.Drawing.Size(52, 24);
			this.addAlbumButton.TabIndex = 1;
			this.addAlbumButton.Text = "追加";
			this.addAlbumButton.Click += new System.EventHandler(this.addAlbumButton_Click);
			// 
			// albumTitleTextBox
			// 
			this.albumTitleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.albumTitleTextBox.Enabled = false;
			this.albumTitleTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.albumTitleTextBox.Location = new System.Drawing.Point(8, 32);
			this.albumTitleTextBox.Name = "albumTitleTextBox";
			this.albumTitleTextBox.Size = new System.Drawing.Size(170, 21);
			this.albumTitleTextBox.TabIndex = 0;
			this.albumTitleTextBox.TextChanged += new System.EventHandler(this.albumTitleTextBox_TextChanged);
			// 
			// leftButton
			// 
			this.leftButton._Image = null;
			this.leftButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.leftButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.leftButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.leftButton.Image = global::MyAlbum.ImageResource.leftArrowRectIcon;
			this.leftButton.Location = new System.Drawing.Point(8, 95);
			this.leftButton.Name = "leftButton";
			this.leftButton.Size = new System.Drawing.Size(52, 24);
			this.leftButton.TabIndex = 4;
			this.leftButton.Click += new System.EventHandler(this.leftButton_Click);
			// 
			// rightButton
			// 
			this.rightButton._Image = null;
			this.rightButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.rightButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.rightButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.rightButton.Image = global::MyAlbum.ImageResource.rightArrowRectIcon;
			this.rightButton.Location = new System.Drawing.Point(67, 95);
			this.rightButton.Name = "rightButton";
			this.rightButton.Size = new System.Drawing.Size(52, 24);
			this.rightButton.TabIndex = 5;
			this.rightButton.Click += new System.EventHandler(this.rightButton_Click);
			// 
			// setAlbumImageButton
			// 
			this.setAlbumImageButton._Image = null;
			this.setAlbumImageButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.setAlbumImageButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.setAlbumImageButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.setAlbumImageButton.Image = null;
			this.setAlbumImageButton.Location = new System.Drawing.Point(67, 63);
			this.setAlbumImageButton.Name = "setAlbumImageButton";
			this.setAlbumImageButton.Size = new System.Drawing.Size(52, 24);
			this.setAlbumImageButton.TabIndex = 2;
			this.setAlbumImageButton.Text = "画像";
			this.setAlbumImageButton.Click += new System.EventHandler(this.setImageButton_Click);
			// 
			// deleteAlbumButton
			// 
			this.deleteAlbumButton._Image = null;
			this.deleteAlbumButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.deleteAlbumButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.deleteAlbumButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.deleteAlbumButton.Image = null;
			this.deleteAlbumButton.Location = new System.Drawing.Point(126, 63);
			this.deleteAlbumButton.Name = "deleteAlbumButton";
			this.deleteAlbumButton.Size = new System.Drawing.Size(52, 24);
			this.deleteAlbumButton.TabIndex = 3;
			this.deleteAlbumButton.Text = "削除";
			this.deleteAlbumButton.Click += new System.EventHandler(this.deleteAlbumButton_Click);
			// 
			// exifTabPage
			// 
			this.exifTabPage.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.exifTabPage.Controls.Add(this.exifInfoControl);
			this.exifTabPage.Location = new System.Drawing.Point(4, 21);
			this.exifTabPage.Name = "exifTabPage";
			this.exifTabPage.Size = new System.Drawing.Size(808, 191);
			this.exifTabPage.TabIndex = 2;
			this.exifTabPage.Text = "撮影詳細情報";
			this.exifTabPage.UseVisualStyleBackColor = true;
			// 
			// exifInfoControl
			// 
			this.exifInfoControl.AutoScroll = true;
			this.exifInfoControl.BackColor = System.Drawing.Color.Transparent;
			this.exifInfoControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.exifInfoControl.Location = new System.Drawing.Point(0, 0);
			this.exifInfoControl.Name = "exifInfoControl";
			this.exifInfoControl.Size = new System.Drawing.Size(808, 191);
			this.exifInfoControl.TabIndex = 0;
			// 
			// optionsTabPage
			// 
			this.optionsTabPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optionsTabPage.BackgroundImage")));
			this.optionsTabPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.optionsTabPage.Controls.Add(this.compressDBButtonXP);
			this.optionsTabPage.Controls.Add(this.setupScreenSaverAndSoundButtonXP);
			this.optionsTabPage.Controls.Add(this.logOutButtonXP);
			this.optionsTabPage.Controls.Add(this.changePasswdButtonXP);
			this.optionsTabPage.Controls.Add(this.currentPhotoDirectoryTextBox);
			this.optionsTabPage.Controls.Add(this.currentPhtoDirLabel);
			this.optionsTabPage.Controls.Add(this.photoCompressLevelLabel);
			this.optionsTabPage.Controls.Add(this.languageSelectComboBox);
			this.optionsTabPage.Controls.Add(this.languageSelectLabel);
			this.optionsTabPage.Controls.Add(this.copyRightLabel);
			this.optionsTabPage.Controls.Add(this.versionLabel);
			this.optionsTabPage.Controls.Add(this.urlLinkLabel);
			this.optionsTabPage.Controls.Add(this.mailtoLinkLabel);
			this.optionsTabPage.Controls.Add(this.movePhotoesButtonXP);
			this.optionsTabPage.Controls.Add(this.photoCompressLevelNumEdit);
			this.optionsTabPage.Location = new System.Drawing.Point(4, 21);
			this.optionsTabPage.Name = "optionsTabPage";
			this.optionsTabPage.Size = new System.Drawing.Size(808, 191);
			this.optionsTabPage.TabIndex = 0;
			this.optionsTabPage.Text = "システム設定";
			this.optionsTabPage.UseVisualStyleBackColor = true;
			// 
			// compressDBButtonXP
			// 
			this.compressDBButtonXP._Image = null;
			this.compressDBButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.compressDBButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.compressDBButtonXP.Image = null;
			this.compressDBButtonXP.Location = new System.Drawing.Point(152, 152);
			this.compressDBButtonXP.Name = "compressDBButtonXP";
			this.compressDBButtonXP.Size = new System.Drawing.Size(120, 24);
			this.compressDBButtonXP.TabIndex = 5;
			this.compressDBButtonXP.Text = "Compress DB";
			this.compressDBButtonXP.Click += new System.EventHandler(this.compressDBButtonXP_Click);
			// 
			// setupScreenSaverAndSoundButtonXP
			// 
			this.setupScreenSaverAndSoundButtonXP._Image = null;
			this.setupScreenSaverAndSoundButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.setupScreenSaverAndSoundButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.setupScreenSaverAndSoundButtonXP.Image = null;
			this.setupScreenSaverAndSoundButtonXP.Location = new System.Drawing.Point(24, 152);
			this.setupScreenSaverAndSoundButtonXP.Name = "setupScreenSaverAndSoundButtonXP";
			this.setupScreenSaverAndSoundButtonXP.Size = new System.Drawing.Size(120, 24);
			this.setupScreenSaverAndSoundButtonXP.TabIndex = 4;
			this.setupScreenSaverAndSoundButtonXP.Text = "Screen Saver";
			this.setupScreenSaverAndSoundButtonXP.Click += new System.EventHandler(this.setupScreenSaverButtonXP_Click);
			// 
			// logOutButtonXP
			// 
			this.logOutButtonXP._Image = null;
			this.logOutButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.logOutButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.logOutButtonXP.Image = null;
			this.logOutButtonXP.Location = new System.Drawing.Point(152, 112);
			this.logOutButtonXP.Name = "logOutButtonXP";
			this.logOutButtonXP.Size = new System.Drawing.Size(120, 24);
			this.logOutButtonXP.TabIndex = 3;
			this.logOutButtonXP.Text = "Log out";
			this.logOutButtonXP.Click += new System.EventHandler(this.logOutButtonXP_Click);
			// 
			// changePasswdButtonXP
			// 
			this.changePasswdButtonXP._Image = null;
			this.changePasswdButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.changePasswdButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.changePasswdButtonXP.Image = null;
			this.changePasswdButtonXP.Location = new System.Drawing.Point(24, 112);
			this.changePasswdButtonXP.Name = "changePasswdButtonXP";
			this.changePasswdButtonXP.Size = new System.Drawing.Size(120, 24);
			this.changePasswdButtonXP.TabIndex = 2;
			this.changePasswdButtonXP.Text = "Change Passwd";
			this.changePasswdButtonXP.Click += new System.EventHandler(this.changePasswdButtonXP_Click);
			// 
			// currentPhotoDirectoryTextBox
			// 
			this.currentPhotoDirectoryTextBox.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.currentPhotoDirectoryTextBox.Location = new System.Drawing.Point(152, 56);
			this.currentPhotoDirectoryTextBox.Name = "currentPhotoDirectoryTextBox";
			this.currentPhotoDirectoryTextBox.ReadOnly = true;
			this.currentPhotoDirectoryTextBox.Size = new System.Drawing.Size(264, 21);
			this.currentPhotoDirectoryTextBox.TabIndex = 8;
			this.currentPhotoDirectoryTextBox.Text = "photo directory";
			// 
			// currentPhtoDirLabel
			// 
			this.currentPhtoDirLabel.BackColor = System.Drawing.Color.Transparent;
			this.currentPhtoDirLabel.ForeColor = System.Drawing.Color.Lime;
			this.currentPhtoDirLabel.Location = new System.Drawing.Point(6, 56);
			this.currentPhtoDirLabel.Name = "currentPhtoDirLabel";
			this.currentPhtoDirLabel.Size = new System.Drawing.Size(138, 23);
			this.currentPhtoDirLabel.TabIndex = 7;
			this.currentPhtoDirLabel.Text = "画像フォルダ：";
			this.currentPhtoDirLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// photoCompressLevelLabel
			// 
			this.photoCompressLevelLabel.BackColor = System.Drawing.Color.Transparent;
			this.photoCompressLevelLabel.ForeColor = System.Drawing.Color.Lime;
			this.photoCompressLevelLabel.Location = new System.Drawing.Point(6, 32);
			this.photoCompressLevelLabel.Name = "photoCompressLevelLabel";
			this.photoCompressLevelLabel.Size = new System.Drawing.Size(138, 23);
			this.photoCompressLevelLabel.TabIndex = 2;
			this.photoCompressLevelLabel.Text = "画像圧縮率(1-100)：";
			this.photoCompressLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// languageSelectComboBox
			// 
			this.languageSelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.languageSelectComboBox.Items.AddRange(new object[] {
            "Chinese",
            "Japanese"});
			this.languageSelectComboBox.Location = new System.Drawing.Point(152, 8);
			this.languageSelectComboBox.Name = "languageSelectComboBox";
			this.languageSelectComboBox.Size = new System.Drawing.Size(96, 20);
			this.languageSelectComboBox.TabIndex = 0;
			this.languageSelectComboBox.SelectedIndexChanged += new System.EventHandler(this.languageSelectComboBox_SelectedIndexChanged);
			// 
			// languageSelectLabel
			// 
			this.languageSelectLabel.BackColor = System.Drawing.Color.Transparent;
			this.languageSelectLabel.ForeColor = System.Drawing.Color.Lime;
			this.languageSelectLabel.Location = new System.Drawing.Point(6, 8);
			this.languageSelectLabel.Name = "languageSelectLabel";
			this.languageSelectLabel.Size = new System.Drawing.Size(138, 23);
			this.languageSelectLabel.TabIndex = 0;
			this.languageSelectLabel.Text = "言語の設定：";
			this.languageSelectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// copyRightLabel
			// 
			this.copyRightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.copyRightLabel.BackColor = System.Drawing.Color.Transparent;
			this.copyRightLabel.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.copyRightLabel.ForeColor = System.Drawing.Color.Lime;
			this.copyRightLabel.Location = new System.Drawing.Point(429, 32);
			this.copyRightLabel.Name = "copyRightLabel";
			this.copyRightLabel.Size = new System.Drawing.Size(369, 23);
			this.copyRightLabel.TabIndex = 0;
			this.copyRightLabel.Text = "Copyright 2003-2008 All right reserved by jdoe ";
			// 
			// versionLabel
			// 
			this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.versionLabel.BackColor = System.Drawing.Color.Transparent;
			this.versionLabel.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.versionLabel.ForeColor = System.Drawing.Color.Lime;
			this.versionLabel.Location = new System.Drawing.Point(429, 8);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(159, 23);
			this.versionLabel.TabIndex = 1;
			this.versionLabel.Text = "MyAlbum 2.4.1";
			// 
			// urlLinkLabel
			// 
			this.urlLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.urlLinkLabel.BackColor = System.Drawing.Color.Transparent;
			this.urlLinkLabel.LinkColor = System.Drawing.Color.Yellow;
			this.urlLinkLabel.Location = new System.Drawing.Point(429, 56);
			this.urlLinkLabel.Name = "urlLinkLabel";
			this.urlLinkLabel.Size = new System.Drawing.Size(223, 23);
			this.urlLinkLabel.TabIndex = 2;
			this.urlLinkLabel.TabStop = true;
			this.urlLinkLabel.Text = "http://www.photo-home.example/";
			this.urlLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.urlLinkLabel.VisitedLinkColor = System.Drawing.Color.Lime;
			// 
			// mailtoLinkLabel
			// 
			this.mailtoLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mailtoLinkLabel.BackColor = System.Drawing.Color.Transparent;
			this.mailtoLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.mailtoLinkLabel.LinkColor = System.Drawing.Color.Yellow;
			this.mailtoLinkLabel.Location = new System.Drawing.Point(429, 80);
			this.mailtoLinkLabel.Name = "mailtoLinkLabel";
			this.mailtoLinkLabel.Size = new System.Drawing.Size(192, 23);
			this.mailtoLinkLabel.TabIndex = 4;
			this.mailtoLinkLabel.TabStop = true;
			this.mailtoLinkLabel.Text = "mailto: jdoe@mail.example";
			this.mailtoLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.mailtoLinkLabel.VisitedLinkColor = System.Drawing.Color.Lime;
			// 
			// movePhotoesButtonXP
			// 
			this.movePhotoesButtonXP._Image = null;
			this.movePhotoesButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.movePhotoesButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.movePhotoesButtonXP.Image = null;
			this.movePhotoesButtonXP.Location = new System.Drawing.Point(152, 80);
			this.movePhotoesButtonXP.Name = "movePhotoesButtonXP";
			this.movePhotoesButtonXP.Size = new System.Drawing.Size(160, 24);
			this.movePhotoesButtonXP.TabIndex = 1;
			this.movePhotoesButtonXP.Text = "画像フォルダの変更...";
			// 
			// photoCompressLevelNumEdit
			// 
			this.photoCompressLevelNumEdit.CurrencyValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
			this.photoCompressLevelNumEdit.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
			this.photoCompressLevelNumEdit.InputType = MyAlbum.Controls.NumEditType.Integer;
			this.photoCompressLevelNumEdit.Location = new System.Drawing.Point(152, 32);
			this.photoCompressLevelNumEdit.Name = "photoCompressLevelNumEdit";
			this.photoCompressLevelNumEdit.Size = new System.Drawing.Size(32, 21);
			this.photoCompressLevelNumEdit.SmallIntegerValue = ((short)(60));
			this.photoCompressLevelNumEdit.TabIndex = 3;
			this.photoCompressLevelNumEdit.Text = "60";
			// 
			// photoPanel
			// 
			this.photoPanel.BackColor = System.Drawing.SystemColors.Control;
			this.photoPanel.Controls.Add(this.albumThumbnailsToolStrip);
			this.photoPanel.Controls.Add(this.thumbnailList);
			this.photoPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.photoPanel.Location = new System.Drawing.Point(3, 3);
			this.photoPanel.Name = "photoPanel";
			this.photoPanel.Size = new System.Drawing.Size(265, 387);
			this.photoPanel.TabIndex = 5;
			// 
			// albumThumbnailsToolStrip
			// 
			this.albumThumbnailsToolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.albumThumbnailsToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.albumThumbnailsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.albumThumbnailsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.albumPhotoUpToolStripButton,
            this.albumPhotoDownToolStripButton,
            this.sortAlbumPhotoesToolStripDropDownButton});
			this.albumThumbnailsToolStrip.Location = new System.Drawing.Point(2, 362);
			this.albumThumbnailsToolStrip.Name = "albumThumbnailsToolStrip";
			this.albumThumbnailsToolStrip.Size = new System.Drawing.Size(147, 25);
			this.albumThumbnailsToolStrip.TabIndex = 10;
			this.albumThumbnailsToolStrip.Text = "toolStrip1";
			// 
			// albumPhotoUpToolStripButton
			// 
			this.albumPhotoUpToolStripButton.Image = global::MyAlbum.ImageResource.upArrowRectIcon;
			this.albumPhotoUpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.albumPhotoUpToolStripButton.Name = "albumPhotoUpToolStripButton";
			this.albumPhotoUpToolStripButton.Size = new System.Drawing.Size(37, 22);
			this.albumPhotoUpToolStripButton.Text = "Up";
			this.albumPhotoUpToolStripButton.Click += new System.EventHandler(this.albumPhotoUpToolStripButton_Click);
			// 
			// albumPhotoDownToolStripButton
			// 
			this.albumPhotoDownToolStripButton.Image = global::MyAlbum.ImageResource.downArrowRectIcon;
			this.albumPhotoDownToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.albumPhotoDownToolStripButton.Name = "albumPhotoDownToolStripButton";
			this.albumPhotoDownToolStripButton.Size = new System.Drawing.Size(49, 22);
			this.albumPhotoDownToolStripButton.Text = "Down";
			this.albumPhotoDownToolStripButton.Click += new System.EventHandler(this.albumPhotoDownToolStripButton_Click);
			// 
			// sortAlbumPhotoesToolStripDropDownButton
			// 
			this.sortAlbumPhotoesToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortAlbumPhotoesByDateAscendingToolStripMenuItem,
            this.sortAlbumPhotoesByDateDescendingToolStripMenuItem,
            this.sortAlbumPhotoesByTitleAscendingToolStripMenuItem,
            this.sortAlbumPhotoesByTitleDescendingToolStripMenuItem});
			this.sortAlbumPhotoesToolStripDropDownButton.Image = global::MyAlbum.ImageResource.ascending;
			this.sortAlbumPhotoesToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sortAlbumPhotoesToolStripDropDownButton.Name = "sortAlbumPhotoesToolStripDropDownButton";
			this.sortAlbumPhotoesToolStripDropDownButton.Size = new System.Drawing.Size(58, 22);
			this.sortAlbumPhotoesToolStripDropDownButton.Text = "Sort";
			// 
			// sortAlbumPhotoesByDateAscendingToolStripMenuItem
			// 
			this.sortAlbumPhotoesByDateAscendingToolStripMenuItem.Image = global::MyAlbum.ImageResource.ascending;
			this.sortAlbumPhotoesByDateAscendingToolStripMenuItem.Name = "sortAlbumPhotoesByDateAscendingToolStripMenuItem";
			this.sortAlbumPhotoesByDateAscendingToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
			this.sortAlbumPhotoesByDateAscendingToolStripMenuItem.Text = "Sort by date ascending";
			this.sortAlbumPhotoesByDateAscendingToolStripMenuItem.Click += new System.EventHandler(this.sortAlbumPhotoesByDateAscendingToolStripMenuItem_Click);
			// 
			// sortAlbumPhotoesByDateDescendingToolStripMenuItem
			// 
			this.sortAlbumPhotoesByDateDescendingToolStripMenuItem.Image = global::MyAlbum.ImageResource.descending;
			this.sortAlbumPhotoesByDateDescendingToolStripMenuItem.Name = "sortAlbumPhotoesByDateDescendingToolStripMenuItem";
			this.sortAlbumPhotoesByDateDescendingToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
			this.sortAlbumPhotoesByDateDescendingToolStripMenuItem.Text = " Sort by date descending";
			this.sortAlbumPhotoesByDateDescendingToolStripMenuItem.Click += new System.EventHandler(this.sortAlbumPhotoesByDateDescendingToolStripMenuItem_Click);
			// 
			// sortAlbumPhotoesByTitleAscendingToolStripMenuItem
			// 
			this.sortAlbumPhotoesByTitleAscendingToolStripMenuItem.Image = global::MyAlbum.ImageResource.ascendingT;
			this.sortAlbumPhotoesByTitleAscendingToolStripMenuItem.Name = "sortAlbumPhotoesByTitleAscendingToolStripMenuItem";
			this.sortAlbumPhotoesByTitleAscendingToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
			this.sortAlbumPhotoesByTitleAscendingToolStripMenuItem.Text = " Sort by title ascending";
			this.sortAlbumPhotoesByTitleAscendingToolStripMenuItem.Click += new System.EventHandler(this.sortAlbumPhotoesByTitleAscendingToolStripMenuItem_Click);
			// 
			// sortAlbumPhotoesByTitleDescendingToolStripMenuItem
			// 
			this.sortAlbumPhotoesByTitleDescendingToolStripMenuItem.Image = global::MyAlbum.ImageResource.descendingT;
			this.sortAlbumPhotoesByTitleDescendingToolStripMenuItem.Name = "sortAlbumPhotoesByTitleDescendingToolStripMenuItem";
			this.sortAlbumPhotoesByTitleDescendingToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
			this.sortAlbumPhotoesByTitleDescendingToolStripMenuItem.Text = "Sort by title descending";
			this.sortAlbumPhotoesByTitleDescendingToolStripMenuItem.Click += new System.EventHandler(this.sortAlbumPhotoesByTitleDescendingToolStripMenuItem_Click);
			// 
			// thumbnailList
			// 
			this.thumbnailList.AllowDrop = true;
			this.thumbnailList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.thumbnailList.AutoScroll = true;
			this.thumbnailList.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.thumbnailList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.thumbnailList.Location = new System.Drawing.Point(0, 3);
			this.thumbnailList.Name = "thumbnailList";
			this.thumbnailList.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.thumbnailList.Size = new System.Drawing.Size(265, 358);
			this.thumbnailList.TabIndex = 0;
			this.thumbnailList.TabStop = false;
			// 
			// photoControlPanel
			// 
			this.photoControlPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.photoControlPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.photoControlPanel.Controls.Add(this.photoDescTextBox);
			this.photoControlPanel.Controls.Add(this.showImageInfoCheckBox);
			this.photoControlPanel.Controls.Add(this.printButtonXP);
			this.photoControlPanel.Controls.Add(this.setWallPaperButtonXP);
			this.photoControlPanel.Controls.Add(this.photoTakenDateTimePicker);
			this.photoControlPanel.Controls.Add(this.photoDescLabel);
			this.photoControlPanel.Controls.Add(this.photoTakenDateLabel);
			this.photoControlPanel.Controls.Add(this.photoTitleLabel);
			this.photoControlPanel.Controls.Add(this.photoTitleTextBox);
			this.photoControlPanel.Controls.Add(this.showNextButton);
			this.photoControlPanel.Controls.Add(this.showPrevButton);
			this.photoControlPanel.Controls.Add(this.deletePhotoButton);
			this.photoControlPanel.Controls.Add(this.editPhotoButton);
			this.photoControlPanel.Controls.Add(this.showSlideButton);
			this.photoControlPanel.Controls.Add(this.addPhotoButton);
			this.photoControlPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.photoControlPanel.Location = new System.Drawing.Point(603, 3);
			this.photoControlPanel.Name = "photoControlPanel";
			this.photoControlPanel.Size = new System.Drawing.Size(198, 387);
			this.photoControlPanel.TabIndex = 0;
			// 
			// photoDescTextBox
			// 
			this.photoDescTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.photoDescTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.photoDescTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
			this.photoDescTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.photoDescTextBox.Location = new System.Drawing.Point(0, 172);
			this.photoDescTextBox.Multiline = true;
			this.photoDescTextBox.Name = "photoDescTextBox";
			this.photoDescTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.photoDescTextBox.Size = new System.Drawing.Size(192, 151);
			this.photoDescTextBox.TabIndex = 10;
			this.photoDescTextBox.WordWrap = false;
			// 
			// showImageInfoCheckBox
			// 
			this.showImageInfoCheckBox.AutoSize = true;
			this.showImageInfoCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.showImageInfoCheckBox.Checked = true;
			this.showImageInfoCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showImageInfoCheckBox.ForeColor = System.Drawing.Color.Lime;
			this.showImageInfoCheckBox.Location = new System.Drawing.Point(59, 152);
			this.showImageInfoCheckBox.Name = "showImageInfoCheckBox";
			this.showImageInfoCheckBox.Size = new System.Drawing.Size(96, 16);
			this.showImageInfoCheckBox.TabIndex = 30;
			this.showImageInfoCheckBox.Text = "写真属性表示";
			this.showImageInfoCheckBox.UseVisualStyleBackColor = false;
			this.showImageInfoCheckBox.CheckedChanged += new System.EventHandler(this.showImageInfoCheckBox_CheckedChanged);
			// 
			// printButtonXP
			// 
			this.printButtonXP._Image = null;
			this.printButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.printButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.printButtonXP.Image = null;
			this.printButtonXP.Location = new System.Drawing.Point(3, 70);
			this.printButtonXP.Name = "printButtonXP";
			this.printButtonXP.Size = new System.Drawing.Size(91, 24);
			this.printButtonXP.TabIndex = 6;
			this.printButtonXP.Text = "Print";
			this.printButtonXP.Click += new System.EventHandler(this.printButtonXp_Click);
			// 
			// setWallPaperButtonXP
			// 
			this.setWallPaperButtonXP._Image = null;
			this.setWallPaperButtonXP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.setWallPaperButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.setWallPaperButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.setWallPaperButtonXP.Image = null;
			this.setWallPaperButtonXP.Location = new System.Drawing.Point(98, 70);
			this.setWallPaperButtonXP.Name = "setWallPaperButtonXP";
			this.setWallPaperButtonXP.Size = new System.Drawing.Size(91, 24);
			this.setWallPaperButtonXP.TabIndex = 7;
			this.setWallPaperButtonXP.Text = "SetWallPaper";
			this.setWallPaperButtonXP.Click += new System.EventHandler(this.setWallPaperButtonXP_Click);
			// 
			// photoTakenDateTimePicker
			// 
			this.photoTakenDateTimePicker.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.photoTakenDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.photoTakenDateTimePicker.Location = new System.Drawing.Point(61, 128);
			this.photoTakenDateTimePicker.Name = "photoTakenDateTimePicker";
			this.photoTakenDateTimePicker.Size = new System.Drawing.Size(127, 21);
			this.photoTakenDateTimePicker.TabIndex = 9;
			// 
			// photoDescLabel
			// 
			this.photoDescLabel.BackColor = System.Drawing.Color.Transparent;
			this.photoDescLabel.ForeColor = System.Drawing.Color.Lime;
			this.photoDescLabel.Location = new System.Drawing.Point(6, 151);
			this.photoDescLabel.Name = "photoDescLabel";
			this.photoDescLabel.Size = new System.Drawing.Size(32, 16);
			this.photoDescLabel.TabIndex = 26;
			this.photoDescLabel.Text = "説明";
			this.photoDescLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// photoTakenDateLabel
			// 
			this.photoTakenDateLabel.BackColor = System.Drawing.Color.Transparent;
			this.photoTakenDateLabel.ForeColor = System.Drawing.Color.Lime;
			this.photoTakenDateLabel.Location = new System.Drawing.Point(0, 131);
			this.photoTakenDateLabel.Name = "photoTakenDateLabel";
			this.photoTakenDateLabel.Size = new System.Drawing.Size(57, 16);
			this.photoTakenDateLabel.TabIndex = 23;
			this.photoTakenDateLabel.Text = "撮影日時";
			this.photoTakenDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// photoTitleLabel
			// 
			this.photoTitleLabel.BackColor = System.Drawing.Color.Transparent;
			this.photoTitleLabel.ForeColor = System.Drawing.Color.Lime;
			this.photoTitleLabel.Location = new System.Drawing.Point(14, 104);
			this.photoTitleLabel.Name = "photoTitleLabel";
			this.photoTitleLabel.Size = new System.Drawing.Size(43, 16);
			this.photoTitleLabel.TabIndex = 22;
			this.photoTitleLabel.Text = "Title";
			this.photoTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// photoTitleTextBox
			// 
			this.photoTitleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.photoTitleTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.photoTitleTextBox.Location = new System.Drawing.Point(61, 103);
			this.photoTitleTextBox.Name = "photoTitleTextBox";
			this.photoTitleTextBox.Size = new System.Drawing.Size(127, 21);
			this.photoTitleTextBox.TabIndex = 8;
			this.photoTitleTextBox.TextChanged += new System.EventHandler(this.photoTitleTextBox_TextChanged);
			// 
			// showNextButton
			// 
			this.showNextButton._Image = null;
			this.showNextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.showNextButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.showNextButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.showNextButton.Image = global::MyAlbum.ImageResource.nextArrowIcon;
			this.showNextButton.Location = new System.Drawing.Point(101, 343);
			this.showNextButton.Name = "showNextButton";
			this.showNextButton.Size = new System.Drawing.Size(46, 24);
			this.showNextButton.TabIndex = 12;
			this.showNextButton.Click += new System.EventHandler(this.showNextPhoto);
			// 
			// showPrevButton
			// 
			this.showPrevButton._Image = null;
			this.showPrevButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.showPrevButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.showPrevButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.showPrevButton.Image = global::MyAlbum.ImageResource.prevArrowIcon;
			this.showPrevButton.Location = new System.Drawing.Point(45, 343);
			this.showPrevButton.Name = "showPrevButton";
			this.showPrevButton.Size = new System.Drawing.Size(46, 24);
			this.showPrevButton.TabIndex = 11;
			this.showPrevButton.Click += new System.EventHandler(this.showPrevPhoto);
			// 
			// deletePhotoButton
			// 
			this.deletePhotoButton._Image = null;
			this.deletePhotoButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.deletePhotoButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.deletePhotoButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.deletePhotoButton.Image = null;
			this.deletePhotoButton.Location = new System.Drawing.Point(98, 40);
			this.deletePhotoButton.Name = "deletePhotoButton";
			this.deletePhotoButton.Size = new System.Drawing.Size(91, 24);
			this.deletePhotoButton.TabIndex = 5;
			this.deletePhotoButton.Text = "削除";
			this.deletePhotoButton.Click += new System.EventHandler(this.deletePhotoButton_Click);
			// 
			// editPhotoButton
			// 
			this.editPhotoButton._Image = null;
			this.editPhotoButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.editPhotoButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.editPhotoButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.editPhotoButton.Image = null;
			this.editPhotoButton.Location = new System.Drawing.Point(3, 40);
			this.editPhotoButton.Name = "editPhotoButton";
			this.editPhotoButton.Size = new System.Drawing.Size(91, 24);
			this.editPhotoButton.TabIndex = 2;
			this.editPhotoButton.Text = "編集";
			this.editPhotoButton.Click += new System.EventHandler(this.editPhotoButton_Click);
			// 
			// showSlideButton
			// 
			this.showSlideButton._Image = null;
			this.showSlideButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.showSlideButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.showSlideButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.showSlideButton.Image = null;
			this.showSlideButton.Location = new System.Drawing.Point(98, 9);
			this.showSlideButton.Name = "showSlideButton";
			this.showSlideButton.Size = new System.Drawing.Size(91, 24);
			this.showSlideButton.TabIndex = 1;
			this.showSlideButton.Text = "スライドショー";
			this.showSlideButton.Click += new System.EventHandler(this.showSlideButton_Click);
			// 
			// addPhotoButton
			// 
			this.addPhotoButton._Image = null;
			this.addPhotoButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.addPhotoButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.addPhotoButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.addPhotoButton.Image = null;
			this.addPhotoButton.Location = new System.Drawing.Point(3, 9);
			this.addPhotoButton.Name = "addPhotoButton";
			this.addPhotoButton.Size = new System.Drawing.Size(91, 24);
			this.addPhotoButton.TabIndex = 0;
			this.addPhotoButton.Text = "写真の追加";
			this.addPhotoButton.Click += new System.EventHandler(this.addPhotoButton_Click);
			// 
			// albumTopPanel
			// 
			this.albumTopPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.albumTopPanel.Controls.Add(this.detailTabControl);
			this.albumTopPanel.Controls.Add(this.mainTabControl);
			this.albumTopPanel.Controls.Add(this.myAlbumMenuStrip);
			this.albumTopPanel.Location = new System.Drawing.Point(0, 0);
			this.albumTopPanel.Name = "albumTopPanel";
			this.albumTopPanel.Size = new System.Drawing.Size(816, 659);
			this.albumTopPanel.TabIndex = 0;
			// 
			// detailTabControl
			// 
			this.detailTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.detailTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.detailTabControl.Controls.Add(this.albumDetailTabPage);
			this.detailTabControl.Controls.Add(this.folderTabPage);
			this.detailTabControl.Controls.Add(this.searchedPhotosTabPage);
			this.detailTabControl.Location = new System.Drawing.Point(0, 241);
			this.detailTabControl.Name = "detailTabControl";
			this.detailTabControl.SelectedIndex = 0;
			this.detailTabControl.Size = new System.Drawing.Size(812, 418);
			this.detailTabControl.TabIndex = 7;
			this.detailTabControl.SelectedIndexChanged += new System.EventHandler(this.detailTabControl_SelectedIndexChanged);
			// 
			// albumDetailTabPage
			// 
			this.albumDetailTabPage.Controls.Add(this.albumScrollablePictureBox);
			this.albumDetailTabPage.Controls.Add(this.photoPanel);
			this.albumDetailTabPage.Controls.Add(this.photoControlPanel);
			this.albumDetailTabPage.Location = new System.Drawing.Point(4, 4);
			this.albumDetailTabPage.Name = "albumDetailTabPage";
			this.albumDetailTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.albumDetailTabPage.Size = new System.Drawing.Size(804, 393);
			this.albumDetailTabPage.TabIndex = 0;
			this.albumDetailTabPage.Text = "Photoes";
			this.albumDetailTabPage.UseVisualStyleBackColor = true;
			// 
			// albumScrollablePictureBox
			// 
			this.albumScrollablePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.albumScrollablePictureBox.BackColor = System.Drawing.SystemColors.Control;
			this.albumScrollablePictureBox.Image = null;
			this.albumScrollablePictureBox.Location = new System.Drawing.Point(272, 4);
			this.albumScrollablePictureBox.Name = "albumScrollablePictureBox";
			this.albumScrollablePictureBox.NeedDisposeImage = false;
			this.albumScrollablePictureBox.Size = new System.Drawing.Size(326, 386);
			this.albumScrollablePictureBox.TabIndex = 6;
			// 
			// folderTabPage
			// 
			this.folderTabPage.Controls.Add(this.folderSplitContainer);
			this.folderTabPage.Controls.Add(this.folderControlPanel);
			this.folderTabPage.Location = new System.Drawing.Point(4, 4);
			this.folderTabPage.Name = "folderTabPage";
			this.folderTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.folderTabPage.Size = new System.Drawing.Size(804, 393);
			this.folderTabPage.TabIndex = 1;
			this.folderTabPage.Text = "My Computer";
			this.folderTabPage.UseVisualStyleBackColor = true;
			// 
			// folderSplitContainer
			// 
			this.folderSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.folderSplitContainer.Location = new System.Drawing.Point(3, 3);
			this.folderSplitContainer.Name = "folderSplitContainer";
			// 
			// folderSplitContainer.Panel1
			// 
			this.folderSplitContainer.Panel1.AutoScroll = true;
			this.folderSplitContainer.Panel1.Controls.Add(this.folderExpTreeControl);
			// 
			// folderSplitContainer.Panel2
			// 
			this.folderSplitContainer.Panel2.AutoScroll = true;
			this.folderSplitContainer.Panel2.Controls.Add(this.folderImageGhostTabControl);
			this.folderSplitContainer.Size = new System.Drawing.Size(598, 389);
			this.folderSplitContainer.SplitterDistance = 250;
			this.folderSplitContainer.TabIndex = 1;
			this.folderSplitContainer.SizeChanged += new System.EventHandler(this.folderSplitContainer_SizeChanged);
			// 
			// folderExpTreeControl
			// 
			this.folderExpTreeControl.AllowDrop = true;
			this.folderExpTreeControl.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.folderExpTreeControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.folderExpTreeControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderExpTreeControl.Location = new System.Drawing.Point(0, 0);
			this.folderExpTreeControl.Name = "folderExpTreeControl";
			this.folderExpTreeControl.ShowHiddenFolders = false;
			this.folderExpTreeControl.ShowRootLines = false;
			this.folderExpTreeControl.Size = new System.Drawing.Size(250, 389);
			this.folderExpTreeControl.StartUpDirectory = ExpTreeLib.ExpTree.StartDir.Desktop;
			this.folderExpTreeControl.TabIndex = 0;
			// 
			// folderImageGhostTabControl
			// 
			this.folderImageGhostTabControl.AutoScroll = true;
			this.folderImageGhostTabControl.BackColor = System.Drawing.Color.Transparent;
			this.folderImageGhostTabControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.folderImageGhostTabControl.Controls.Add(this.folderScrollablePictureBox);
			this.folderImageGhostTabControl.Controls.Add(this.folderThumbnailList);
			this.folderImageGhostTabControl.CurrentTabPage = this.folderThumbnailList;
			this.folderImageGhostTabControl.CurrentTabPageName = "ThumbnailList";
			this.folderImageGhostTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderImageGhostTabControl.Location = new System.Drawing.Point(0, 0);
			this.folderImageGhostTabControl.Name = "folderImageGhostTabControl";
			this.folderImageGhostTabControl.Size = new System.Drawing.Size(344, 389);
			this.folderImageGhostTabControl.TabIndex = 1;
			// 
			// folderScrollablePictureBox
			// 
			this.folderScrollablePictureBox.BackColor = System.Drawing.SystemColors.Control;
			this.folderScrollablePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderScrollablePictureBox.Image = null;
			this.folderScrollablePictureBox.Location = new System.Drawing.Point(0, 0);
			this.folderScrollablePictureBox.Name = "folderScrollablePictureBox";
			this.folderScrollablePictureBox.Size = new System.Drawing.Size(340, 417);
			this.folderScrollablePictureBox.TabIndex = 2;
			// 
			// folderThumbnailList
			// 
			this.folderThumbnailList.AllowDrop = true;
			this.folderThumbnailList.AutoScroll = true;
			this.folderThumbnailList.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.folderThumbnailList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.folderThumbnailList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderThumbnailList.Location = new System.Drawing.Point(0, 0);
			this.folderThumbnailList.Name = "folderThumbnailList";
			this.folderThumbnailList.Size = new System.Drawing.Size(340, 385);
			this.folderThumbnailList.TabIndex = 0;
			// 
			// folderControlPanel
			// 
			this.folderControlPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.folderControlPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.folderControlPanel.Controls.Add(this.showSlideFolderButtonXP);
			this.folderControlPanel.Controls.Add(this.folderImageSmallGhostTabControl);
			this.folderControlPanel.Controls.Add(this.showThumbnailListOrFullImageButtonXP);
			this.folderControlPanel.Controls.Add(this.showAlbumDetailTabPageButtonXP);
			this.folderControlPanel.Controls.Add(this.addPhotoes2AlbumButtonXP);
			this.folderControlPanel.Controls.Add(this.unselectAllFolderThumbnailButton);
			this.folderControlPanel.Controls.Add(this.selectAllFolderThumbnailButton);
			this.folderControlPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.folderControlPanel.Location = new System.Drawing.Point(603, 3);
			this.folderControlPanel.Name = "folderControlPanel";
			this.folderControlPanel.Size = new System.Drawing.Size(198, 387);
			this.folderControlPanel.TabIndex = 0;
			// 
			// showSlideFolderButtonXP
			// 
			this.showSlideFolderButtonXP._Image = null;
			this.showSlideFolderButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.showSlideFolderButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.showSlideFolderButtonXP.Image = null;
			this.showSlideFolderButtonXP.Location = new System.Drawing.Point(99, 70);
			this.showSlideFolderButtonXP.Name = "showSlideFolderButtonXP";
			this.showSlideFolderButtonXP.Size = new System.Drawing.Size(91, 24);
			this.showSlideFolderButtonXP.TabIndex = 25;
			this.showSlideFolderButtonXP.Text = "スライドショー";
			this.showSlideFolderButtonXP.Click += new System.EventHandler(this.showSlideFolderButtonXP_Click);
			// 
			// folderImageSmallGhostTabControl
			// 
			this.folderImageSmallGhostTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.folderImageSmallGhostTabControl.BackColor = System.Drawing.Color.Transparent;
			this.folderImageSmallGhostTabControl.Controls.Add(this.folderThumbnailPanel);
			this.folderImageSmallGhostTabControl.Controls.Add(this.folderThumbnailListViewPanel);
			this.folderImageSmallGhostTabControl.CurrentTabPage = this.folderThumbnailPanel;
			this.folderImageSmallGhostTabControl.CurrentTabPageName = "folderThumbnailPanel";
			this.folderImageSmallGhostTabControl.Location = new System.Drawing.Point(0, 111);
			this.folderImageSmallGhostTabControl.Name = "folderImageSmallGhostTabControl";
			this.folderImageSmallGhostTabControl.Size = new System.Drawing.Size(196, 275);
			this.folderImageSmallGhostTabControl.TabIndex = 24;
			// 
			// folderThumbnailPanel
			// 
			this.folderThumbnailPanel.Controls.Add(this.folderThumbnailsToolStrip);
			this.folderThumbnailPanel.Controls.Add(this.folderThumbnailPictureBox);
			this.folderThumbnailPanel.Controls.Add(this.folderThumbnailFileNameLabel);
			this.folderThumbnailPanel.Controls.Add(this.photoesCountInFolderLabel);
			this.folderThumbnailPanel.Controls.Add(this.exifInfoSimpleControl);
			this.folderThumbnailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderThumbnailPanel.Location = new System.Drawing.Point(0, 0);
			this.folderThumbnailPanel.Name = "folderThumbnailPanel";
			this.folderThumbnailPanel.Size = new System.Drawing.Size(196, 275);
			this.folderThumbnailPanel.TabIndex = 1;
			// 
			// folderThumbnailsToolStrip
			// 
			this.folderThumbnailsToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.folderThumbnailsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.folderThumbnailsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortFolderPhotoesToolStripDropDownButton});
			this.folderThumbnailsToolStrip.Location = new System.Drawing.Point(5, 0);
			this.folderThumbnailsToolStrip.Name = "folderThumbnailsToolStrip";
			this.folderThumbnailsToolStrip.Size = new System.Drawing.Size(163, 25);
			this.folderThumbnailsToolStrip.TabIndex = 22;
			this.folderThumbnailsToolStrip.Text = "folderThumbnailsToolStrip";
			// 
			// sortFolderPhotoesToolStripDropDownButton
			// 
			this.sortFolderPhotoesToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortFolderPhotoesByDateAscendingToolStripMenuItem,
            this.sortFolderPhotoesByDateDescendingToolStripMenuItem,
            this.sortFolderPhotoesByTitleAscendingToolStripMenuItem,
            this.sortFolderPhotoesByTitleDescendingToolStripMenuItem});
			this.sortFolderPhotoesToolStripDropDownButton.Image = global::MyAlbum.ImageResource.ascending;
			this.sortFolderPhotoesToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sortFolderPhotoesToolStripDropDownButton.Name = "sortFolderPhotoesToolStripDropDownButton";
			this.sortFolderPhotoesToolStripDropDownButton.Size = new System.Drawing.Size(160, 22);
			this.sortFolderPhotoesToolStripDropDownButton.Text = "Sort by date or title";
			// 
			// sortFolderPhotoesByDateAscendingToolStripMenuItem
			// 
			this.sortFolderPhotoesByDateAscendingToolStripMenuItem.Image = global::MyAlbum.ImageResource.ascending;
			this.sortFolderPhotoesByDateAscendingToolStripMenuItem.Name = "sortFolderPhotoesByDateAscendingToolStripMenuItem";
			this.sortFolderPhotoesByDateAscendingToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
			this.sortFolderPhotoesByDateAscendingToolStripMenuItem.Text = "Sort by date ascending";
			this.sortFolderPhotoesByDateAscendingToolStripMenuItem.Click += new System.EventHandler(this.sortFolderPhotoesByDateAscendingToolStripMenuItem_Click);
			// 
			// sortFolderPhotoesByDateDescendingToolStripMenuItem
			// 
			this.sortFolderPhotoesByDateDescendingToolStripMenuItem.Image = global::MyAlbum.ImageResource.descending;
			this.sortFolderPhotoesByDateDescendingToolStripMenuItem.Name = "sortFolderPhotoesByDateDescendingToolStripMenuItem";
			this.sortFolderPhotoesByDateDescendingToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
			this.sortFolderPhotoesByDateDescendingToolStripMenuItem.Text = " Sort by date descending";
			this.sortFolderPhotoesByDateDescendingToolStripMenuItem.Click += new System.EventHandler(this.sortFolderPhotoesByDateDescendingToolStripMenuItem_Click);
			// 
			// sortFolderPhotoesByTitleAscendingToolStripMenuItem
			// 
			this.sortFolderPhotoesByTitleAscendingToolStripMenuItem.Image = global::MyAlbum.ImageResource.ascendingT;
			this.sortFolderPhotoesByTitleAscendingToolStripMenuItem.Name = "sortFolderPhotoesByTitleAscendingToolStripMenuItem";
			this.sortFolderPhotoesByTitleAscendingToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
			this.sortFolderPhotoesByTitleAscendingToolStripMenuItem.Text = " Sort by title ascending";
			this.sortFolderPhotoesByTitleAscendingToolStripMenuItem.Click += new System.EventHandler(this.sortFolderPhotoesByTitleAscendingToolStripMenuItem_Click);
			// 
			// sortFolderPhotoesByTitleDescendingToolStripMenuItem
			// 
			this.sortFolderPhotoesByTitleDescendingToolStripMenuItem.Image = global::MyAlbum.ImageResource.descendingT;
			this.sortFolderPhotoesByTitleDescendingToolStripMenuItem.Name = "sortFolderPhotoesByTitleDescendingToolStripMenuItem";
			this.sortFolderPhotoesByTitleDescendingToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
			this.sortFolderPhotoesByTitleDescendingToolStripMenuItem.Text = "Sort by title descending";
			this.sortFolderPhotoesByTitleDescendingToolStripMenuItem.Click += new System.EventHandler(this.sortFolderPhotoesByTitleDescendingToolStripMenuItem_Click);
			// 
			// folderThumbnailPictureBox
			// 
			this.folderThumbnailPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.folderThumbnailPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("folderThumbnailPictureBox.Image")));
			this.folderThumbnailPictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("folderThumbnailPictureBox.InitialImage")));
			this.folderThumbnailPictureBox.Location = new System.Drawing.Point(15, 51);
			this.folderThumbnailPictureBox.Name = "folderThumbnailPictureBox";
			this.folderThumbnailPictureBox.Size = new System.Drawing.Size(166, 74);
			this.folderThumbnailPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.folderThumbnailPictureBox.TabIndex = 1;
			this.folderThumbnailPictureBox.TabStop = false;
			// 
			// folderThumbnailFileNameLabel
			// 
			this.folderThumbnailFileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.folderThumbnailFileNameLabel.ForeColor = System.Drawing.Color.Lime;
			this.folderThumbnailFileNameLabel.Location = new System.Drawing.Point(14, 127);
			this.folderThumbnailFileNameLabel.Name = "folderThumbnailFileNameLabel";
			this.folderThumbnailFileNameLabel.Size = new System.Drawing.Size(169, 21);
			this.folderThumbnailFileNameLabel.TabIndex = 0;
			this.folderThumbnailFileNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// photoesCountInFolderLabel
			// 
			this.photoesCountInFolderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.photoesCountInFolderLabel.BackColor = System.Drawing.Color.Transparent;
			this.photoesCountInFolderLabel.ForeColor = System.Drawing.Color.Lime;
			this.photoesCountInFolderLabel.Location = new System.Drawing.Point(12, 27);
			this.photoesCountInFolderLabel.Name = "photoesCountInFolderLabel";
			this.photoesCountInFolderLabel.Size = new System.Drawing.Size(160, 21);
			this.photoesCountInFolderLabel.TabIndex = 20;
			this.photoesCountInFolderLabel.Text = "Photoes:";
			this.photoesCountInFolderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// exifInfoSimpleControl
			// 
			this.exifInfoSimpleControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.exifInfoSimpleControl.AutoScroll = true;
			this.exifInfoSimpleControl.BackColor = System.Drawing.SystemColors.Control;
			this.exifInfoSimpleControl.Location = new System.Drawing.Point(-2, 152);
			this.exifInfoSimpleControl.Name = "exifInfoSimpleControl";
			this.exifInfoSimpleControl.Size = new System.Drawing.Size(199, 99);
			this.exifInfoSimpleControl.TabIndex = 21;
			// 
			// folderThumbnailListViewPanel
            // 
            this.folderThumbnailListViewPanel.Controls.Add(this.showFolderImageInfoCheckBox);
            this.folderThumbnailListViewPanel.Controls.Add(this.showNextFolderImagebuttonXP);
            this.folderThumbnailListViewPanel.Controls.Add(this.showPreviousFolderImagebuttonXP);
            this.folderThumbnailListViewPanel.Controls.Add(this.folderThumbnailListView);
            this.folderThumbnailListViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderThumbnailListViewPanel.Location = new System.Drawing.Point(0, 0);
            this.folderThumbnailListViewPanel.Name = "folderThumbnailListViewPanel";
            this.folderThumbnailListViewPanel.Size = new System.Drawing.Size(196, 300);
            this.folderThumbnailListViewPanel.TabIndex = 0;
            // 
            // showFolderImageInfoCheckBox
            // 
            this.showFolderImageInfoCheckBox.AutoSize = true;
            this.showFolderImageInfoCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.showFolderImageInfoCheckBox.Checked = true;
            this.showFolderImageInfoCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showFolderImageInfoCheckBox.ForeColor = System.Drawing.Color.Lime;
            this.showFolderImageInfoCheckBox.Location = new System.Drawing.Point(9, 8);
            this.showFolderImageInfoCheckBox.Name = "showFolderImageInfoCheckBox";
            this.showFolderImageInfoCheckBox.Size = new System.Drawing.Size(96, 16);
            this.showFolderImageInfoCheckBox.TabIndex = 31;
            this.showFolderImageInfoCheckBox.Text = "写真属性表示";
            this.showFolderImageInfoCheckBox.UseVisualStyleBackColor = false;
            this.showFolderImageInfoCheckBox.CheckedChanged += new System.EventHandler(this.showFolderImageInfoCheckBox_CheckedChanged);
            // 
			// showNextFolderImagebuttonXP
			// 
			this.showNextFolderImagebuttonXP._Image = null;
			this.showNextFolderImagebuttonXP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.showNextFolderImagebuttonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.showNextFolderImagebuttonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.showNextFolderImagebuttonXP.Image = global::MyAlbum.ImageResource.nextArrowIcon;
			this.showNextFolderImagebuttonXP.Location = new System.Drawing.Point(98, 243);
			this.showNextFolderImagebuttonXP.Name = "showNextFolderImagebuttonXP";
			this.showNextFolderImagebuttonXP.Size = new System.Drawing.Size(55, 24);
			this.showNextFolderImagebuttonXP.TabIndex = 14;
			this.showNextFolderImagebuttonXP.Click += new System.EventHandler(this.showNextFolderImagebuttonXP_Click);
			// 
			// showPreviousFolderImagebuttonXP
			// 
			this.showPreviousFolderImagebuttonXP._Image = null;
			this.showPreviousFolderImagebuttonXP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.showPreviousFolderImagebuttonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.showPreviousFolderImagebuttonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.showPreviousFolderImagebuttonXP.Image = global::MyAlbum.ImageResource.prevArrowIcon;
			this.showPreviousFolderImagebuttonXP.Location = new System.Drawing.Point(42, 243);
			this.showPreviousFolderImagebuttonXP.Name = "showPreviousFolderImagebuttonXP";
			this.showPreviousFolderImagebuttonXP.Size = new System.Drawing.Size(55, 24);
			this.showPreviousFolderImagebuttonXP.TabIndex = 13;
			this.showPreviousFolderImagebuttonXP.Click += new System.EventHandler(this.showPreviousFolderImagebuttonXP_Click);
			// 
			// folderThumbnailListView
			// 
			this.folderThumbnailListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.folderThumbnailListView.CheckBoxes = true;
			this.folderThumbnailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.thumbnailFileIndexColumnHeader,
            this.thumbnailTitlecolumnHeader});
			this.folderThumbnailListView.FullRowSelect = true;
			this.folderThumbnailListView.GridLines = true;
			this.folderThumbnailListView.Location = new System.Drawing.Point(-2, 28);
			this.folderThumbnailListView.MultiSelect = false;
			this.folderThumbnailListView.Name = "folderThumbnailListView";
			this.folderThumbnailListView.Size = new System.Drawing.Size(202, 192);
			this.folderThumbnailListView.TabIndex = 0;
			this.folderThumbnailListView.UseCompatibleStateImageBehavior = false;
			this.folderThumbnailListView.View = System.Windows.Forms.View.Details;
			this.folderThumbnailListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.folderThumbnailListView_ItemChecked);
			this.folderThumbnailListView.MouseEnter += new System.EventHandler(this.folderThumbnailListView_MouseEnter);
			this.folderThumbnailListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.folderThumbnailListView_ItemSelectionChanged);
			// 
			// thumbnailFileIndexColumnHeader
			// 
			this.thumbnailFileIndexColumnHeader.Text = "Index";
			// 
			// thumbnailTitlecolumnHeader
			// 
			this.thumbnailTitlecolumnHeader.Text = "File Name";
			this.thumbnailTitlecolumnHeader.Width = 74;
			// 
			// showThumbnailListOrFullImageButtonXP
			// 
			this.showThumbnailListOrFullImageButtonXP._Image = null;
			this.showThumbnailListOrFullImageButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.showThumbnailListOrFullImageButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.showThumbnailListOrFullImageButtonXP.Image = null;
			this.showThumbnailListOrFullImageButtonXP.Location = new System.Drawing.Point(3, 70);
			this.showThumbnailListOrFullImageButtonXP.Name = "showThumbnailListOrFullImageButtonXP";
			this.showThumbnailListOrFullImageButtonXP.Size = new System.Drawing.Size(91, 24);
			this.showThumbnailListOrFullImageButtonXP.TabIndex = 23;
			this.showThumbnailListOrFullImageButtonXP.Text = "Photo";
			this.showThumbnailListOrFullImageButtonXP.Click += new System.EventHandler(this.showThumbnailListOrFullImageButtonXP_Click);
			// 
			// showAlbumDetailTabPageButtonXP
			// 
			this.showAlbumDetailTabPageButtonXP._Image = null;
			this.showAlbumDetailTabPageButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.showAlbumDetailTabPageButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.showAlbumDetailTabPageButtonXP.Image = ((System.Drawing.Image)(resources.GetObject("showAlbumDetailTabPageButtonXP.Image")));
			this.showAlbumDetailTabPageButtonXP.Location = new System.Drawing.Point(99, 40);
			this.showAlbumDetailTabPageButtonXP.Name = "showAlbumDetailTabPageButtonXP";
			this.showAlbumDetailTabPageButtonXP.Size = new System.Drawing.Size(91, 24);
			this.showAlbumDetailTabPageButtonXP.TabIndex = 19;
			this.showAlbumDetailTabPageButtonXP.Click += new System.EventHandler(this.showAlbumDetailTabPageButtonXP_Click);
			// 
			// addPhotoes2AlbumButtonXP
			// 
			this.addPhotoes2AlbumButtonXP._Image = null;
			this.addPhotoes2AlbumButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.addPhotoes2AlbumButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.addPhotoes2AlbumButtonXP.Image = ((System.Drawing.Image)(resources.GetObject("addPhotoes2AlbumButtonXP.Image")));
			this.addPhotoes2AlbumButtonXP.Location = new System.Drawing.Point(3, 40);
			this.addPhotoes2AlbumButtonXP.Name = "addPhotoes2AlbumButtonXP";
			this.addPhotoes2AlbumButtonXP.Size = new System.Drawing.Size(91, 24);
			this.addPhotoes2AlbumButtonXP.TabIndex = 18;
			this.toolTip.SetToolTip(this.addPhotoes2AlbumButtonXP, "add selected photoes to album");
			this.addPhotoes2AlbumButtonXP.Click += new System.EventHandler(this.addPhotoes2AlbumButtonXP_Click);
			// 
			// unselectAllFolderThumbnailButton
			// 
			this.unselectAllFolderThumbnailButton._Image = null;
			this.unselectAllFolderThumbnailButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.unselectAllFolderThumbnailButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.unselectAllFolderThumbnailButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.unselectAllFolderThumbnailButton.Image = null;
			this.unselectAllFolderThumbnailButton.Location = new System.Drawing.Point(99, 9);
			this.unselectAllFolderThumbnailButton.Name = "unselectAllFolderThumbnailButton";
			this.unselectAllFolderThumbnailButton.Size = new System.Drawing.Size(91, 24);
			this.unselectAllFolderThumbnailButton.TabIndex = 17;
			this.unselectAllFolderThumbnailButton.Text = "Unselect All";
			this.unselectAllFolderThumbnailButton.Click += new System.EventHandler(this.unselectAllFolderThumbnailButton_Click);
			// 
			// selectAllFolderThumbnailButton
			// 
			this.selectAllFolderThumbnailButton._Image = null;
			this.selectAllFolderThumbnailButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.selectAllFolderThumbnailButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.selectAllFolderThumbnailButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.selectAllFolderThumbnailButton.Image = null;
			this.selectAllFolderThumbnailButton.Location = new System.Drawing.Point(3, 9);
			this.selectAllFolderThumbnailButton.Name = "selectAllFolderThumbnailButton";
			this.selectAllFolderThumbnailButton.Size = new System.Drawing.Size(91, 24);
			this.selectAllFolderThumbnailButton.TabIndex = 16;
			this.selectAllFolderThumbnailButton.Text = "Select All";
			this.selectAllFolderThumbnailButton.Click += new System.EventHandler(this.selectAllFolderThumbnailButton_Click);
			// 
			// searchedPhotosTabPage
			// 
			this.searchedPhotosTabPage.Controls.Add(this.searchedThumbnailListPanel);
			this.searchedPhotosTabPage.Controls.Add(this.seachedPhotoControlPanel);
			this.searchedPhotosTabPage.Controls.Add(this.searchedPhotoesScrollablePictureBox);
			this.searchedPhotosTabPage.Location = new System.Drawing.Point(4, 4);
			this.searchedPhotosTabPage.Name = "searchedPhotosTabPage";
			this.searchedPhotosTabPage.Size = new System.Drawing.Size(804, 393);
			this.searchedPhotosTabPage.TabIndex = 2;
			this.searchedPhotosTabPage.Text = "Search photoes";
			this.searchedPhotosTabPage.UseVisualStyleBackColor = true;
			// 
			// searchedThumbnailListPanel
			// 
			this.searchedThumbnailListPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.searchedThumbnailListPanel.Controls.Add(this.searchedThumbnailList);
			this.searchedThumbnailListPanel.Controls.Add(this.searchedThumbnailsToolStrip);
			this.searchedThumbnailListPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.searchedThumbnailListPanel.Location = new System.Drawing.Point(0, 0);
			this.searchedThumbnailListPanel.Name = "searchedThumbnailListPanel";
			this.searchedThumbnailListPanel.Size = new System.Drawing.Size(267, 393);
			this.searchedThumbnailListPanel.TabIndex = 12;
			// 
			// searchedThumbnailList
			// 
			this.searchedThumbnailList.AllowDrop = true;
			this.searchedThumbnailList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.searchedThumbnailList.AutoScroll = true;
			this.searchedThumbnailList.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.searchedThumbnailList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.searchedThumbnailList.Location = new System.Drawing.Point(0, 0);
			this.searchedThumbnailList.Name = "searchedThumbnailList";
			this.searchedThumbnailList.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.searchedThumbnailList.Size = new System.Drawing.Size(265, 362);
			this.searchedThumbnailList.TabIndex = 1;
			this.searchedThumbnailList.TabStop = false;
			// 
			// searchedThumbnailsToolStrip
			// 
			this.searchedThumbnailsToolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.searchedThumbnailsToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.searchedThumbnailsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.searchedThumbnailsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortSearchedThumbnailToolStripDropDownButton});
			this.searchedThumbnailsToolStrip.Location = new System.Drawing.Point(2, 363);
			this.searchedThumbnailsToolStrip.Name = "searchedThumbnailsToolStrip";
			this.searchedThumbnailsToolStrip.Size = new System.Drawing.Size(61, 25);
			this.searchedThumbnailsToolStrip.TabIndex = 11;
			this.searchedThumbnailsToolStrip.Text = "toolStrip1";
			// 
			// sortSearchedThumbnailToolStripDropDownButton
			// 
			this.sortSearchedThumbnailToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortByDateSearchedThumbnailToolStripMenuItem,
            this.sortByAlbumSearchedThumbnailToolStripMenuItem,
            this.sortByTitleSearchedThumbnailToolStripMenuItem});
			this.sortSearchedThumbnailToolStripDropDownButton.Image = global::MyAlbum.ImageResource.ascending;
			this.sortSearchedThumbnailToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sortSearchedThumbnailToolStripDropDownButton.Name = "sortSearchedThumbnailToolStripDropDownButton";
			this.sortSearchedThumbnailToolStripDropDownButton.Size = new System.Drawing.Size(58, 22);
			this.sortSearchedThumbnailToolStripDropDownButton.Text = "Sort";
			// 
			// sortByDateSearchedThumbnailToolStripMenuItem
			// 
			this.sortByDateSearchedThumbnailToolStripMenuItem.Name = "sortByDateSearchedThumbnailToolStripMenuItem";
			this.sortByDateSearchedThumbnailToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
			this.sortByDateSearchedThumbnailToolStripMenuItem.Text = "Sort by date time";
			this.sortByDateSearchedThumbnailToolStripMenuItem.Click += new System.EventHandler(this.sortByDateSearchedThumbnailToolStripMenuItem_Click);
			// 
			// sortByAlbumSearchedThumbnailToolStripMenuItem
			// 
			this.sortByAlbumSearchedThumbnailToolStripMenuItem.Name = "sortByAlbumSearchedThumbnailToolStripMenuItem";
			this.sortByAlbumSearchedThumbnailToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
			this.sortByAlbumSearchedThumbnailToolStripMenuItem.Text = " Sort by album title";
			this.sortByAlbumSearchedThumbnailToolStripMenuItem.Click += new System.EventHandler(this.sortByAlbumSearchedThumbnailToolStripMenuItem_Click);
			// 
			// sortByTitleSearchedThumbnailToolStripMenuItem
			// 
			this.sortByTitleSearchedThumbnailToolStripMenuItem.Name = "sortByTitleSearchedThumbnailToolStripMenuItem";
			this.sortByTitleSearchedThumbnailToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
			this.sortByTitleSearchedThumbnailToolStripMenuItem.Text = " Sort by title";
			this.sortByTitleSearchedThumbnailToolStripMenuItem.Click += new System.EventHandler(this.sortByTitleSearchedThumbnailToolStripMenuItem_Click);
			// 
			// seachedPhotoControlPanel
			// 
			this.seachedPhotoControlPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.seachedPhotoControlPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.seachedPhotoControlPanel.Controls.Add(this.searchedPhotoAlbumTitleTextBox);
			this.seachedPhotoControlPanel.Controls.Add(this.searchedPhotoTopicTextBox);
			this.seachedPhotoControlPanel.Controls.Add(this.searchedPhotoAlbumTitleLabel);
			this.seachedPhotoControlPanel.Controls.Add(this.searchedPhotoTopicLabel);
			this.seachedPhotoControlPanel.Controls.Add(this.searchByTextButtonXP);
			this.seachedPhotoControlPanel.Controls.Add(this.searchByDateButtonXP);
			this.seachedPhotoControlPanel.Controls.Add(this.searchedPhotoDescTextBox);
			this.seachedPhotoControlPanel.Controls.Add(this.showExif4SearchedPhotoCheckBox);
			this.seachedPhotoControlPanel.Controls.Add(this.printSearchedPhotoButtonXP);
			this.seachedPhotoControlPanel.Controls.Add(this.setWallPaperBySearchedPhotoButtonXP);
			this.seachedPhotoControlPanel.Controls.Add(this.searchedPhotoDateTimePicker);
			this.seachedPhotoControlPanel.Controls.Add(this.searchedPhotoDescLabel);
			this.seachedPhotoControlPanel.Controls.Add(this.searchedPhotoTakenDateTimeLabel);
			this.seachedPhotoControlPanel.Controls.Add(this.searchedPhotoTitleLabel);
			this.seachedPhotoControlPanel.Controls.Add(this.searchedPhotoTitleTextBox);
			this.seachedPhotoControlPanel.Controls.Add(this.showNextSearchedPhotoButtonXP);
			this.seachedPhotoControlPanel.Controls.Add(this.showPrevSearchedPhotoButtonXP);
			this.seachedPhotoControlPanel.Controls.Add(this.editSearchedPhotoButtonXP);
			this.seachedPhotoControlPanel.Controls.Add(this.slideShowSearchedPhotoesButtonXP);
			this.seachedPhotoControlPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.seachedPhotoControlPanel.Location = new System.Drawing.Point(603, 0);
			this.seachedPhotoControlPanel.Name = "seachedPhotoControlPanel";
			this.seachedPhotoControlPanel.Size = new System.Drawing.Size(201, 393);
			this.seachedPhotoControlPanel.TabIndex = 8;
			// 
			// searchedPhotoAlbumTitleTextBox
			// 
			this.searchedPhotoAlbumTitleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.searchedPhotoAlbumTitleTextBox.BackColor = System.Drawing.SystemColors.Info;
			this.searchedPhotoAlbumTitleTextBox.ForeColor = System.Drawing.Color.Blue;
			this.searchedPhotoAlbumTitleTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.searchedPhotoAlbumTitleTextBox.Location = new System.Drawing.Point(65, 115);
			this.searchedPhotoAlbumTitleTextBox.Name = "searchedPhotoAlbumTitleTextBox";
			this.searchedPhotoAlbumTitleTextBox.ReadOnly = true;
			this.searchedPhotoAlbumTitleTextBox.Size = new System.Drawing.Size(126, 21);
			this.searchedPhotoAlbumTitleTextBox.TabIndex = 36;
			// 
			// searchedPhotoTopicTextBox
			// 
			this.searchedPhotoTopicTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.searchedPhotoTopicTextBox.BackColor = System.Drawing.SystemColors.Info;
			this.searchedPhotoTopicTextBox.ForeColor = System.Drawing.Color.Blue;
			this.searchedPhotoTopicTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.searchedPhotoTopicTextBox.Location = new System.Drawing.Point(65, 91);
			this.searchedPhotoTopicTextBox.Name = "searchedPhotoTopicTextBox";
			this.searchedPhotoTopicTextBox.ReadOnly = true;
			this.searchedPhotoTopicTextBox.Size = new System.Drawing.Size(126, 21);
			this.searchedPhotoTopicTextBox.TabIndex = 35;
			// 
			// searchedPhotoAlbumTitleLabel
			// 
			this.searchedPhotoAlbumTitleLabel.BackColor = System.Drawing.Color.Transparent;
			this.searchedPhotoAlbumTitleLabel.ForeColor = System.Drawing.Color.Lime;
			this.searchedPhotoAlbumTitleLabel.Location = new System.Drawing.Point(3, 118);
			this.searchedPhotoAlbumTitleLabel.Name = "searchedPhotoAlbumTitleLabel";
			this.searchedPhotoAlbumTitleLabel.Size = new System.Drawing.Size(58, 16);
			this.searchedPhotoAlbumTitleLabel.TabIndex = 34;
			this.searchedPhotoAlbumTitleLabel.Text = "Album";
			this.searchedPhotoAlbumTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// searchedPhotoTopicLabel
			// 
			this.searchedPhotoTopicLabel.BackColor = System.Drawing.Color.Transparent;
			this.searchedPhotoTopicLabel.ForeColor = System.Drawing.Color.Lime;
			this.searchedPhotoTopicLabel.Location = new System.Drawing.Point(3, 94);
			this.searchedPhotoTopicLabel.Name = "searchedPhotoTopicLabel";
			this.searchedPhotoTopicLabel.Size = new System.Drawing.Size(58, 16);
			this.searchedPhotoTopicLabel.TabIndex = 33;
			this.searchedPhotoTopicLabel.Text = "Topic";
			this.searchedPhotoTopicLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// searchByTextButtonXP
			// 
			this.searchByTextButtonXP._Image = null;
			this.searchByTextButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.searchByTextButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.searchByTextButtonXP.Image = null;
			this.searchByTextButtonXP.Location = new System.Drawing.Point(98, 3);
			this.searchByTextButtonXP.Name = "searchByTextButtonXP";
			this.searchByTextButtonXP.Size = new System.Drawing.Size(91, 24);
			this.searchByTextButtonXP.TabIndex = 32;
			this.searchByTextButtonXP.Text = "Search by text";
			this.searchByTextButtonXP.Click += new System.EventHandler(this.searchByTextButtonXP_Click);
			// 
			// searchByDateButtonXP
			// 
			this.searchByDateButtonXP._Image = null;
			this.searchByDateButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.searchByDateButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.searchByDateButtonXP.Image = null;
			this.searchByDateButtonXP.Location = new System.Drawing.Point(3, 3);
			this.searchByDateButtonXP.Name = "searchByDateButtonXP";
			this.searchByDateButtonXP.Size = new System.Drawing.Size(91, 24);
			this.searchByDateButtonXP.TabIndex = 31;
			this.searchByDateButtonXP.Text = "Search by date";
			this.searchByDateButtonXP.Click += new System.EventHandler(this.searchByDateButtonXP_Click);
			// 
			// searchedPhotoDescTextBox
			// 
			this.searchedPhotoDescTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.searchedPhotoDescTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.searchedPhotoDescTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
			this.searchedPhotoDescTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.searchedPhotoDescTextBox.Location = new System.Drawing.Point(0, 210);
			this.searchedPhotoDescTextBox.Multiline = true;
			this.searchedPhotoDescTextBox.Name = "searchedPhotoDescTextBox";
			this.searchedPhotoDescTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.searchedPhotoDescTextBox.Size = new System.Drawing.Size(196, 110);
			this.searchedPhotoDescTextBox.TabIndex = 10;
			this.searchedPhotoDescTextBox.WordWrap = false;
			// 
			// showExif4SearchedPhotoCheckBox
			// 
			this.showExif4SearchedPhotoCheckBox.AutoSize = true;
			this.showExif4SearchedPhotoCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.showExif4SearchedPhotoCheckBox.Checked = true;
			this.showExif4SearchedPhotoCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showExif4SearchedPhotoCheckBox.ForeColor = System.Drawing.Color.Lime;
			this.showExif4SearchedPhotoCheckBox.Location = new System.Drawing.Point(63, 189);
			this.showExif4SearchedPhotoCheckBox.Name = "showExif4SearchedPhotoCheckBox";
			this.showExif4SearchedPhotoCheckBox.Size = new System.Drawing.Size(96, 16);
			this.showExif4SearchedPhotoCheckBox.TabIndex = 30;
			this.showExif4SearchedPhotoCheckBox.Text = "写真属性表示";
			this.showExif4SearchedPhotoCheckBox.UseVisualStyleBackColor = false;
			this.showExif4SearchedPhotoCheckBox.CheckedChanged += new System.EventHandler(this.showExif4SearchedPhotoCheckBox_CheckedChanged);
			// 
			// printSearchedPhotoButtonXP
			// 
			this.printSearchedPhotoButtonXP._Image = null;
			this.printSearchedPhotoButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.printSearchedPhotoButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.printSearchedPhotoButtonXP.Image = null;
			this.printSearchedPhotoButtonXP.Location = new System.Drawing.Point(3, 62);
			this.printSearchedPhotoButtonXP.Name = "printSearchedPhotoButtonXP";
			this.printSearchedPhotoButtonXP.Size = new System.Drawing.Size(91, 24);
			this.printSearchedPhotoButtonXP.TabIndex = 6;
			this.printSearchedPhotoButtonXP.Text = "Print";
			this.printSearchedPhotoButtonXP.Click += new System.EventHandler(this.printSearchedPhotoButtonXP_Click);
			// 
			// setWallPaperBySearchedPhotoButtonXP
			// 
			this.setWallPaperBySearchedPhotoButtonXP._Image = null;
			this.setWallPaperBySearchedPhotoButtonXP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.setWallPaperBySearchedPhotoButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.setWallPaperBySearchedPhotoButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.setWallPaperBySearchedPhotoButtonXP.Image = null;
			this.setWallPaperBySearchedPhotoButtonXP.Location = new System.Drawing.Point(99, 62);
			this.setWallPaperBySearchedPhotoButtonXP.Name = "setWallPaperBySearchedPhotoButtonXP";
			this.setWallPaperBySearchedPhotoButtonXP.Size = new System.Drawing.Size(90, 24);
			this.setWallPaperBySearchedPhotoButtonXP.TabIndex = 7;
			this.setWallPaperBySearchedPhotoButtonXP.Text = "SetWallPaper";
			this.setWallPaperBySearchedPhotoButtonXP.Click += new System.EventHandler(this.setWallPaperBySearchedPhotoButtonXP_Click);
			// 
			// searchedPhotoDateTimePicker
			// 
			this.searchedPhotoDateTimePicker.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.searchedPhotoDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.searchedPhotoDateTimePicker.Location = new System.Drawing.Point(65, 165);
			this.searchedPhotoDateTimePicker.Name = "searchedPhotoDateTimePicker";
			this.searchedPhotoDateTimePicker.Size = new System.Drawing.Size(127, 21);
			this.searchedPhotoDateTimePicker.TabIndex = 9;
			// 
			// searchedPhotoDescLabel
			// 
			this.searchedPhotoDescLabel.BackColor = System.Drawing.Color.Transparent;
			this.searchedPhotoDescLabel.ForeColor = System.Drawing.Color.Lime;
			this.searchedPhotoDescLabel.Location = new System.Drawing.Point(10, 188);
			this.searchedPhotoDescLabel.Name = "searchedPhotoDescLabel";
			this.searchedPhotoDescLabel.Size = new System.Drawing.Size(32, 16);
			this.searchedPhotoDescLabel.TabIndex = 26;
			this.searchedPhotoDescLabel.Text = "説明";
			this.searchedPhotoDescLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// searchedPhotoTakenDateTimeLabel
			// 
			this.searchedPhotoTakenDateTimeLabel.BackColor = System.Drawing.Color.Transparent;
			this.searchedPhotoTakenDateTimeLabel.ForeColor = System.Drawing.Color.Lime;
			this.searchedPhotoTakenDateTimeLabel.Location = new System.Drawing.Point(4, 168);
			this.searchedPhotoTakenDateTimeLabel.Name = "searchedPhotoTakenDateTimeLabel";
			this.searchedPhotoTakenDateTimeLabel.Size = new System.Drawing.Size(57, 16);
			this.searchedPhotoTakenDateTimeLabel.TabIndex = 23;
			this.searchedPhotoTakenDateTimeLabel.Text = "撮影日時";
			this.searchedPhotoTakenDateTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// searchedPhotoTitleLabel
			// 
			this.searchedPhotoTitleLabel.BackColor = System.Drawing.Color.Transparent;
			this.searchedPhotoTitleLabel.ForeColor = System.Drawing.Color.Lime;
			this.searchedPhotoTitleLabel.Location = new System.Drawing.Point(3, 141);
			this.searchedPhotoTitleLabel.Name = "searchedPhotoTitleLabel";
			this.searchedPhotoTitleLabel.Size = new System.Drawing.Size(58, 16);
			this.searchedPhotoTitleLabel.TabIndex = 22;
			this.searchedPhotoTitleLabel.Text = "Title";
			this.searchedPhotoTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// searchedPhotoTitleTextBox
			// 
			this.searchedPhotoTitleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.searchedPhotoTitleTextBox.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.searchedPhotoTitleTextBox.Location = new System.Drawing.Point(65, 140);
			this.searchedPhotoTitleTextBox.Name = "searchedPhotoTitleTextBox";
			this.searchedPhotoTitleTextBox.Size = new System.Drawing.Size(126, 21);
			this.searchedPhotoTitleTextBox.TabIndex = 8;
			// 
			// showNextSearchedPhotoButtonXP
			// 
			this.showNextSearchedPhotoButtonXP._Image = null;
			this.showNextSearchedPhotoButtonXP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.showNextSearchedPhotoButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.showNextSearchedPhotoButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.showNextSearchedPhotoButtonXP.Image = global::MyAlbum.ImageResource.nextArrowIcon;
			this.showNextSearchedPhotoButtonXP.Location = new System.Drawing.Point(105, 350);
			this.showNextSearchedPhotoButtonXP.Name = "showNextSearchedPhotoButtonXP";
			this.showNextSearchedPhotoButtonXP.Size = new System.Drawing.Size(45, 24);
			this.showNextSearchedPhotoButtonXP.TabIndex = 12;
			this.showNextSearchedPhotoButtonXP.Click += new System.EventHandler(this.showNextSearchedPhotoButtonXP_Click);
			// 
			// showPrevSearchedPhotoButtonXP
			// 
			this.showPrevSearchedPhotoButtonXP._Image = null;
			this.showPrevSearchedPhotoButtonXP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.showPrevSearchedPhotoButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.showPrevSearchedPhotoButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.showPrevSearchedPhotoButtonXP.Image = global::MyAlbum.ImageResource.prevArrowIcon;
			this.showPrevSearchedPhotoButtonXP.Location = new System.Drawing.Point(45, 350);
			this.showPrevSearchedPhotoButtonXP.Name = "showPrevSearchedPhotoButtonXP";
			this.showPrevSearchedPhotoButtonXP.Size = new System.Drawing.Size(45, 24);
			this.showPrevSearchedPhotoButtonXP.TabIndex = 11;
			this.showPrevSearchedPhotoButtonXP.Click += new System.EventHandler(this.showPrevSearchedPhotoButtonXP_Click);
			// 
			// editSearchedPhotoButtonXP
			// 
			this.editSearchedPhotoButtonXP._Image = null;
			this.editSearchedPhotoButtonXP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.editSearchedPhotoButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.editSearchedPhotoButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.editSearchedPhotoButtonXP.Image = null;
			this.editSearchedPhotoButtonXP.Location = new System.Drawing.Point(3, 32);
			this.editSearchedPhotoButtonXP.Name = "editSearchedPhotoButtonXP";
			this.editSearchedPhotoButtonXP.Size = new System.Drawing.Size(90, 24);
			this.editSearchedPhotoButtonXP.TabIndex = 2;
			this.editSearchedPhotoButtonXP.Text = "編集";
			this.editSearchedPhotoButtonXP.Click += new System.EventHandler(this.editSearchedPhotoButtonXP_Click);
			// 
			// slideShowSearchedPhotoesButtonXP
			// 
			this.slideShowSearchedPhotoesButtonXP._Image = null;
			this.slideShowSearchedPhotoesButtonXP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.slideShowSearchedPhotoesButtonXP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(113)))), ((int)(((byte)(111)))), ((int)(((byte)(100)))));
			this.slideShowSearchedPhotoesButtonXP.DialogResult = System.Windows.Forms.DialogResult.None;
			this.slideShowSearchedPhotoesButtonXP.Image = null;
			this.slideShowSearchedPhotoesButtonXP.Location = new System.Drawing.Point(99, 32);
			this.slideShowSearchedPhotoesButtonXP.Name = "slideShowSearchedPhotoesButtonXP";
			this.slideShowSearchedPhotoesButtonXP.Size = new System.Drawing.Size(90, 24);
			this.slideShowSearchedPhotoesButtonXP.TabIndex = 1;
			this.slideShowSearchedPhotoesButtonXP.Text = "スライドショー";
			this.slideShowSearchedPhotoesButtonXP.Click += new System.EventHandler(this.slideShowSearchedPhotoesButtonXP_Click);
			// 
			// searchedPhotoesScrollablePictureBox
			// 
			this.searchedPhotoesScrollablePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.searchedPhotoesScrollablePictureBox.BackColor = System.Drawing.SystemColors.Control;
			this.searchedPhotoesScrollablePictureBox.Image = null;
			this.searchedPhotoesScrollablePictureBox.Location = new System.Drawing.Point(273, 3);
			this.searchedPhotoesScrollablePictureBox.Name = "searchedPhotoesScrollablePictureBox";
			this.searchedPhotoesScrollablePictureBox.NeedDisposeImage = false;
			this.searchedPhotoesScrollablePictureBox.Size = new System.Drawing.Size(324, 386);
			this.searchedPhotoesScrollablePictureBox.TabIndex = 7;
			// 
			// myAlbumMenuStrip
			// 
			this.myAlbumMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSystem,
            this.toolStripMenuItemCategory,
            this.toolStripMenuItemAlbum,
            this.toolStripMenuItemPhoto,
            this.toolStripMenuItemHelp});
			this.myAlbumMenuStrip.Location = new System.Drawing.Point(0, 0);
			this.myAlbumMenuStrip.Name = "myAlbumMenuStrip";
			this.myAlbumMenuStrip.Size = new System.Drawing.Size(816, 24);
			this.myAlbumMenuStrip.TabIndex = 6;
			this.myAlbumMenuStrip.Text = "mainMenuStrip";
			// 
			// toolStripMenuItemSystem
			// 
			this.toolStripMenuItemSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSystemLanguage,
            this.toolStripMenuItemSystemPhotoDir,
            this.toolStripMenuItemSystemChangePassword,
            this.toolStripMenuItemSystemLogout,
            this.toolStripMenuItemSystemScreenSaver,
            this.toolStripMenuItemSystemCompressDB,
            this.toolStripMenuItemSystemExit});
			this.toolStripMenuItemSystem.Name = "toolStripMenuItemSystem";
			this.toolStripMenuItemSystem.Size = new System.Drawing.Size(53, 20);
			this.toolStripMenuItemSystem.Text = "メイン";
			// 
			// toolStripMenuItemSystemLanguage
			// 
			this.toolStripMenuItemSystemLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemLangJP,
            this.toolStripMenuItemLangCN,
            this.toolStripMenuItemLangEN,
            this.toolStripMenuItemLangKR});
			this.toolStripMenuItemSystemLanguage.Name = "toolStripMenuItemSystemLanguage";
			this.toolStripMenuItemSystemLanguage.Size = new System.Drawing.Size(196, 22);
			this.toolStripMenuItemSystemLanguage.Text = "言語設定";
			// 
			// toolStripMenuItemLangJP
			// 
			this.toolStripMenuItemLangJP.Name = "toolStripMenuItemLangJP";
			this.toolStripMenuItemLangJP.Size = new System.Drawing.Size(112, 22);
			this.toolStripMenuItemLangJP.Text = LANGUAGE_JP;
			this.toolStripMenuItemLangJP.Click += new System.EventHandler(this.toolStripMenuItemLangJP_Click);
			// 
			// toolStripMenuItemLangCN
			// 
			this.toolStripMenuItemLangCN.Name = "toolStripMenuItemLangCN";
			this.toolStripMenuItemLangCN.Size = new System.Drawing.Size(112, 22);
			this.toolStripMenuItemLangCN.Text = LANGUAGE_CN;
			this.toolStripMenuItemLangCN.Click += new System.EventHandler(this.toolStripMenuItemLangCN_Click);
			// 
			// toolStripMenuItemLangEN
			// 
			this.toolStripMenuItemLangEN.Name = "toolStripMenuItemLangEN";
			this.toolStripMenuItemLangEN.Size = new System.Drawing.Size(112, 22);
			this.toolStripMenuItemLangEN.Text = LANGUAGE_EN;
			this.toolStripMenuItemLangEN.Click += new System.EventHandler(this.toolStripMenuItemLangEN_Click);
			// 
			// toolStripMenuItemLangKR
			// 
			this.toolStripMenuItemLangKR.Name = "toolStripMenuItemLangKR";
			this.toolStripMenuItemLangKR.Size = new System.Drawing.Size(112, 22);
			this.toolStripMenuItemLangKR.Text = LANGUAGE_KR;
			this.toolStripMenuItemLangKR.Click += new System.EventHandler(this.toolStripMenuItemLangKR_Click);
			// 
			// toolStripMenuItemSystemPhotoDir
			// 
			this.toolStripMenuItemSystemPhotoDir.Name = "toolStripMenuItemSystemPhotoDir";
			this.toolStripMenuItemSystemPhotoDir.Size = new System.Drawing.Size(196, 22);
			this.toolStripMenuItemSystemPhotoDir.Text = "画像フォルダの変更...";
			// 
			// toolStripMenuItemSystemChangePassword
			// 
			this.toolStripMenuItemSystemChangePassword.Name = "toolStripMenuItemSystemChangePassword";
			this.toolStripMenuItemSystemChangePassword.Size = new System.Drawing.Size(196, 22);
			this.toolStripMenuItemSystemChangePassword.Text = "パスワード変更";
			this.toolStripMenuItemSystemChangePassword.Click += new System.EventHandler(this.changePasswdButtonXP_Click);
			// 
			// toolStripMenuItemSystemLogout
			// 
			this.toolStripMenuItemSystemLogout.Name = "toolStripMenuItemSystemLogout";
			this.toolStripMenuItemSystemLogout.Size = new System.Drawing.Size(196, 22);
			this.toolStripMenuItemSystemLogout.Text = "ログアウト";
			this.toolStripMenuItemSystemLogout.Click += new System.EventHandler(this.logOutButtonXP_Click);
			// 
			// toolStripMenuItemSystemScreenSaver
			// 
			this.toolStripMenuItemSystemScreenSaver.Name = "toolStripMenuItemSystemScreenSaver";
			this.toolStripMenuItemSystemScreenSaver.Size = new System.Drawing.Size(196, 22);
			this.toolStripMenuItemSystemScreenSaver.Text = "スクリーンセーバー";
			this.toolStripMenuItemSystemScreenSaver.Click += new System.EventHandler(this.setupScreenSaverButtonXP_Click);
			// 
			// toolStripMenuItemSystemCompressDB
			// 
			this.toolStripMenuItemSystemCompressDB.Name = "toolStripMenuItemSystemCompressDB";
			this.toolStripMenuItemSystemCompressDB.Size = new System.Drawing.Size(196, 22);
            this.toolStripMenuItemSystemCompressDB.Text = "データベースの圧縮";
			this.toolStripMenuItemSystemCompressDB.Click += new System.EventHandler(this.compressDBButtonXP_Click);
			// 
			// toolStripMenuItemSystemExit
			// 
			this.toolStripMenuItemSystemExit.Name = "toolStripMenuItemSystemExit";
			this.toolStripMenuItemSystemExit.Size = new System.Drawing.Size(196, 22);
			this.toolStripMenuItemSystemExit.Text = "終了";
			this.toolStripMenuItemSystemExit.Click += new System.EventHandler(this.toolStripMenuItemSystemExit_Click);
			// 
			// toolStripMenuItemCategory
			// 
			this.toolStripMenuItemCategory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCategoryAdd,
            this.toolStripMenuItemCategoryDelete});
			this.toolStripMenuItemCategory.Name = "toolStripMenuItemCategory";
			this.toolStripMenuItemCategory.Size = new System.Drawing.Size(65, 20);
			this.toolStripMenuItemCategory.Text = "カテゴリ";
			// 
			// toolStripMenuItemCategoryAdd
			// 
			this.toolStripMenuItemCategoryAdd.Name = "toolStripMenuItemCategoryAdd";
			this.toolStripMenuItemCategoryAdd.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemCategoryAdd.Text = "新規カテゴリ";
			this.toolStripMenuItemCategoryAdd.Click += new System.EventHandler(this.addCategoryButton_Click);
			// 
			// toolStripMenuItemCategoryDelete
			// 
			this.toolStripMenuItemCategoryDelete.Name = "toolStripMenuItemCategoryDelete";
			this.toolStripMenuItemCategoryDelete.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemCategoryDelete.Text = "カテゴリの削除";
			this.toolStripMenuItemCategoryDelete.Click += new System.EventHandler(this.deleteCategory_Click);
			// 
			// toolStripMenuItemAlbum
			// 
			this.toolStripMenuItemAlbum.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAlbumAdd,
            this.toolStripMenuItemAlbumLock,
            this.toolStripMenuItemAlbumDelete});
			this.toolStripMenuItemAlbum.Name = "toolStripMenuItemAlbum";
			this.toolStripMenuItemAlbum.Size = new System.Drawing.Size(65, 20);
			this.toolStripMenuItemAlbum.Text = "アルバム";
			// 
			// toolStripMenuItemAlbumAdd
			// 
			this.toolStripMenuItemAlbumAdd.Name = "toolStripMenuItemAlbumAdd";
			this.toolStripMenuItemAlbumAdd.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemAlbumAdd.Text = "新規アルバム";
			this.toolStripMenuItemAlbumAdd.Click += new System.EventHandler(this.addAlbumButton_Click);
			// 
			// toolStripMenuItemAlbumLock
			// 
			this.toolStripMenuItemAlbumLock.Name = "toolStripMenuItemAlbumLock";
			this.toolStripMenuItemAlbumLock.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemAlbumLock.Text = "ロック";
			this.toolStripMenuItemAlbumLock.Click += new System.EventHandler(this.lockUnlockAlbumButtonXP_Click);
			// 
			// toolStripMenuItemAlbumDelete
			// 
			this.toolStripMenuItemAlbumDelete.Name = "toolStripMenuItemAlbumDelete";
			this.toolStripMenuItemAlbumDelete.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemAlbumDelete.Text = "アルバムの削除";
			this.toolStripMenuItemAlbumDelete.Click += new System.EventHandler(this.deleteAlbumButton_Click);
			// 
			// toolStripMenuItemPhoto
			// 
			this.toolStripMenuItemPhoto.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemPhotoAdd,
            this.toolStripMenuItemPhotoSliderShow,
            this.toolStripMenuItemPhotoEdit,
            this.toolStripMenuItemPhotoPrint,
            this.toolStripMenuItemPhotoWallPaper,
            this.toolStripMenuItemPhotoDelete});
			this.toolStripMenuItemPhoto.Name = "toolStripMenuItemPhoto";
			this.toolStripMenuItemPhoto.Size = new System.Drawing.Size(41, 20);
			this.toolStripMenuItemPhoto.Text = "写真";
			// 
			// toolStripMenuItemPhotoAdd
			// 
			this.toolStripMenuItemPhotoAdd.Name = "toolStripMenuItemPhotoAdd";
			this.toolStripMenuItemPhotoAdd.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemPhotoAdd.Text = "写真の追加";
			this.toolStripMenuItemPhotoAdd.Click += new System.EventHandler(this.addPhotoButton_Click);
			// 
			// toolStripMenuItemPhotoSliderShow
			// 
			this.toolStripMenuItemPhotoSliderShow.Name = "toolStripMenuItemPhotoSliderShow";
			this.toolStripMenuItemPhotoSliderShow.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemPhotoSliderShow.Text = "スライドショー";
			this.toolStripMenuItemPhotoSliderShow.Click += new System.EventHandler(this.showSlideButton_Click);
			// 
			// toolStripMenuItemPhotoEdit
			// 
			this.toolStripMenuItemPhotoEdit.Name = "toolStripMenuItemPhotoEdit";
			this.toolStripMenuItemPhotoEdit.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemPhotoEdit.Text = "編集";
			this.toolStripMenuItemPhotoEdit.Click += new System.EventHandler(this.editPhotoButton_Click);
			// 
			// toolStripMenuItemPhotoPrint
			// 
			this.toolStripMenuItemPhotoPrint.Name = "toolStripMenuItemPhotoPrint";
			this.toolStripMenuItemPhotoPrint.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemPhotoPrint.Text = "印刷";
			this.toolStripMenuItemPhotoPrint.Click += new System.EventHandler(this.printButtonXp_Click);
			// 
			// toolStripMenuItemPhotoWallPaper
			// 
			this.toolStripMenuItemPhotoWallPaper.Name = "toolStripMenuItemPhotoWallPaper";
			this.toolStripMenuItemPhotoWallPaper.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemPhotoWallPaper.Text = "壁紙";
			this.toolStripMenuItemPhotoWallPaper.Click += new System.EventHandler(this.setWallPaperButtonXP_Click);
			// 
			// toolStripMenuItemPhotoDelete
			// 
			this.toolStripMenuItemPhotoDelete.Name = "toolStripMenuItemPhotoDelete";
			this.toolStripMenuItemPhotoDelete.Size = new System.Drawing.Size(154, 22);
			this.toolStripMenuItemPhotoDelete.Text = "削除";
			this.toolStripMenuItemPhotoDelete.Click += new System.EventHandler(this.deletePhotoButton_Click);
			// 
			// toolStripMenuItemHelp
			// 
			this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemHelpHelp,
            this.toolStripMenuItemHelpVersion,
            this.toolStripMenuItemHelpNewVersion,
            this.toolStripMenuItemHelpGotoHomePage});
			this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
			this.toolStripMenuItemHelp.Size = new System.Drawing.Size(53, 20);
			this.toolStripMenuItemHelp.Text = "ヘルプ";
			// 
			// toolStripMenuItemHelpHelp
			// 
			this.toolStripMenuItemHelpHelp.Name = "toolStripMenuItemHelpHelp";
			this.toolStripMenuItemHelpHelp.Size = new System.Drawing.Size(178, 22);
			this.toolStripMenuItemHelpHelp.Text = "ヘルプ";
			this.toolStripMenuItemHelpHelp.Click += new System.EventHandler(this.toolStripMenuItemHelpHelp_Click);
			// 
			// toolStripMenuItemHelpVersion
			// 
			this.toolStripMenuItemHelpVersion.Name = "toolStripMenuItemHelpVersion";
			this.toolStripMenuItemHelpVersion.Size = new System.Drawing.Size(178, 22);
			this.toolStripMenuItemHelpVersion.Text = "バージョン情報";
			this.toolStripMenuItemHelpVersion.Click += new System.EventHandler(this.toolStripMenuItemHelpVersion_Click);
			// 
			// toolStripMenuItemHelpNewVersion
			// 
			this.toolStripMenuItemHelpNewVersion.Name = "toolStripMenuItemHelpNewVersion";
			this.toolStripMenuItemHelpNewVersion.Size = new System.Drawing.Size(178, 22);
			this.toolStripMenuItemHelpNewVersion.Text = "最新バージョン確認";
			this.toolStripMenuItemHelpNewVersion.Click += new System.EventHandler(this.toolStripMenuItemHelpNewVersion_Click);
			// 
			// toolStripMenuItemHelpGotoHomePage
			// 
			this.toolStripMenuItemHelpGotoHomePage.Name = "toolStripMenuItemHelpGotoHomePage";
			this.toolStripMenuItemHelpGotoHomePage.Size = new System.Drawing.Size(178, 22);
			this.toolStripMenuItemHelpGotoHomePage.Text = "ホームページへ";
			this.toolStripMenuItemHelpGotoHomePage.Click += new System.EventHandler(this.toolStripMenuItemHelpGotoHomePage_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 668);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.sbpnlFileName,
            this.sbpnlImageSize,
            this.sbpnlImagePercent,
            this.sbpnFileSize});
			this.statusBar.Size = new System.Drawing.Size(816, 21);
			this.statusBar.TabIndex = 1;
			this.statusBar.Text = "Ready";
			this.statusBar.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.OnStatusBarInvalidated);
			// 
			// sbpnlFileName
			// 
			this.sbpnlFileName.Name = "sbpnlFileName";
			this.sbpnlFileName.Width = 500;
			// 
			// sbpnlImageSize
			// 
			this.sbpnlImageSize.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.sbpnlImageSize.Name = "sbpnlImageSize";
			this.sbpnlImageSize.Width = 80;
			// 
			// sbpnlImagePercent
			// 
			this.sbpnlImagePercent.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.sbpnlImagePercent.Name = "sbpnlImagePercent";
			this.sbpnlImagePercent.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.sbpnlImagePercent.Width = 75;
			// 
			// sbpnFileSize
			// 
			this.sbpnFileSize.Name = "sbpnFileSize";
			// 
			// backgroundWorker4SearchPhotoes
			// 
			this.backgroundWorker4SearchPhotoes.WorkerReportsProgress = true;
			this.backgroundWorker4SearchPhotoes.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker4SearchPhotoes_DoWork);
			this.backgroundWorker4SearchPhotoes.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker4SearchPhotoes_RunWorkerCompleted);
			this.backgroundWorker4SearchPhotoes.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker4SearchPhotoes_ProgressChanged);
			// 
			// AlbumForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(816, 689);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.albumTopPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AlbumForm";
			this.Text = "My Album";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.mainTabControl.ResumeLayout(false);
			this.albumTabPage.ResumeLayout(false);
			this.albumCollectionPanel.ResumeLayout(false);
			this.albumPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.categoryDataGrid)).EndInit();
			this.albumControlPanel.ResumeLayout(false);
			this.categoryGroupBox.ResumeLayout(false);
			this.albumGroupBox.ResumeLayout(false);
			this.albumGroupBox.PerformLayout();
			this.exifTabPage.ResumeLayout(false);
			this.optionsTabPage.ResumeLayout(false);
			this.optionsTabPage.PerformLayout();
			this.photoPanel.ResumeLayout(false);
			this.photoPanel.PerformLayout();
			this.albumThumbnailsToolStrip.ResumeLayout(false);
			this.albumThumbnailsToolStrip.PerformLayout();
			this.photoControlPanel.ResumeLayout(false);
			this.photoControlPanel.PerformLayout();
			this.albumTopPanel.ResumeLayout(false);
			this.albumTopPanel.PerformLayout();
			this.detailTabControl.ResumeLayout(false);
			this.albumDetailTabPage.ResumeLayout(false);
			this.folderTabPage.ResumeLayout(false);
			this.folderSplitContainer.Panel1.ResumeLayout(false);
			this.folderSplitContainer.Panel2.ResumeLayout(false);
			this.folderSplitContainer.ResumeLayout(false);
			this.folderImageGhostTabControl.ResumeLayout(false);
			this.folderControlPanel.ResumeLayout(false);
			this.folderImageSmallGhostTabControl.ResumeLayout(false);
			this.folderThumbnailPanel.ResumeLayout(false);
			this.folderThumbnailPanel.PerformLayout();
			this.folderThumbnailsToolStrip.ResumeLayout(false);
			this.folderThumbnailsToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.folderThumbnailPictureBox)).EndInit();
			this.folderThumbnailListViewPanel.ResumeLayout(false);
			this.folderThumbnailListViewPanel.PerformLayout();
			this.searchedPhotosTabPage.ResumeLayout(false);
			this.searchedThumbnailListPanel.ResumeLayout(false);
			this.searchedThumbnailListPanel.PerformLayout();
			this.searchedThumbnailsToolStrip.ResumeLayout(false);
			this.searchedThumbnailsToolStrip.PerformLayout();
			this.seachedPhotoControlPanel.ResumeLayout(false);
			this.seachedPhotoControlPanel.PerformLayout();
			this.myAlbumMenuStrip.ResumeLayout(false);
			this.myAlbumMenuStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sbpnlFileName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpnlImageSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpnlImagePercent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpnFileSize)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
