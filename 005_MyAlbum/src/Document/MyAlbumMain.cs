/*
 * Runs the program and holds its shared state as a lazily created singleton. Main first hands off
 * to an already running instance, then opens the database named in the application settings, loads
 * system settings and categories, and runs the main album form. Login state lives here: with no
 * password set the user counts as logged in, otherwise Logined may prompt for it.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using MyAlbum.DBAdapter;
using MyAlbum.UI;

namespace MyAlbum.Document
{
	/// <summary>
	/// 프로그램 전체를 관리하는 클래스
	/// </summary>
	public class MyAlbumMain
	{
		/// <summary>
		/// Win32 ShowWindow command values; only the maximized one is used, to bring back a running
		/// instance.
		/// </summary>
		private const int SW_HIDE = 0;
		private const int SW_SHOWNORMAL = 1;
		private const int SW_SHOWMINIMIZED = 2;
		private const int SW_SHOWMAXIMIZED = 3;
		private const int SW_MAXIMIZE = 3;
		private const int SW_SHOWNOACTIVATE = 4;
		private const int SW_SHOW = 5;
		private const int SW_MINIMIZE = 6;
		private const int SW_SHOWMINNOACTIVE = 7;
		private const int SW_SHOWNA = 8;
		private const int SW_RESTORE = 9;
		private const int SW_SHOWDEFAULT = 10;
		private const int SW_FORCEMINIMIZE = 11;
		private const int SW_MAX = 11;

		/// <summary>
		/// Extension that marks encrypted photo files, shared with Album's encrypt, decrypt and
		/// copy logic.
		/// </summary>
		public static readonly string EncryptedFileNameExt = ".cry";

		private static MyAlbumMain myAlbum;
		private static DBManager dbManager;
		private bool logined;
		private AlbumForm albumForm;
		private CategoryList categoryList;
		private SystemSettings systemSettings;

		[DllImport("User32.Dll", EntryPoint = "ShowWindow")]
		private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

		[DllImport("USER32.DLL", EntryPoint = "SetForegroundWindow", CharSet = CharSet.Auto)]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// Created on first call; Main calls this before Initialize, so the other members are only
		/// usable after that.
		/// </summary>
		public static MyAlbumMain Instance()
		{
			if( myAlbum == null ){
				myAlbum = new MyAlbumMain();
			}
			return myAlbum;
		}

		private MyAlbumMain()
		{
		}

		public DBManager DBManager {
			get {
				return dbManager;
			}
		}

		public CategoryList Categories {
			get {
				return categoryList;
			}
		}

		public AlbumForm AlbumFormView {
			set {
				albumForm = value;
			}
			get {
				return albumForm;
			}
		}

		public bool Logined {
			set {
				logined = value;
			}
			get {
				// With no password set, or once logged in, this returns true without a prompt.
				if( systemSettings.Password == null || logined ){
					return true;
				}
				// Reading this property can open a modal login dialog; cancel returns false and
				// leaves the state unchanged, any other result logs in.
				LoginDialog loginDialog = new LoginDialog();
				if( loginDialog.ShowDialog(albumForm) == DialogResult.Cancel ){
					return false;
				}
				logined = true;
				return true;
			}
		}

		public string Password {
			set {
				systemSettings.Password = value;
				// Whoever sets the password counts as logged in; setting it to null turns the
				// login check off.
				logined = true;
			}
			get {
				return systemSettings.Password;
			}
		}

		public bool IsLogined()
		{
			// Same test as Logined but never shows a dialog.
			return systemSettings.Password == null || logined;
		}

		public void Save()
		{
			categoryList.Save();
		}

		public int addCategory(string topic)
		{
			return categoryList.addCategory(topic);
		}

		private void Initialize()
		{
			string dbDir = ConfigurationManager.AppSettings["DBDir"];
			string dbName = ConfigurationManager.AppSettings["DBName"];
			dbManager = DBManager.Instance();
			// CreateDirectory does nothing if the folder exists; a missing DBDir setting makes it
			// throw, which Main reports in a message box.
			Directory.CreateDirectory(dbDir);
			// The database is opened before settings and categories are created.
			dbManager.OpenDB(dbDir, dbName);
			systemSettings = SystemSettings.Instance();
			systemSettings.Initialize();
			categoryList = new CategoryList();
		}

		/// <summary>
		/// 이미 실행 중인 프로그램이 있으면 그 창을 앞으로 보여준다.
		/// </summary>
		/// <returns>실행 중인 프로그램이 있으면 true 아니면 false를 반환</returns>
		private static bool ShowPrevProcess()
		{
			Process currentProcess = Process.GetCurrentProcess();
			Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);
			int currentId = currentProcess.Id;
			// The first other process with the same process name wins; it is maximized and brought
			// to the front.
			foreach( Process process in processes ){
				if( process.Id != currentId ){
					ShowWindow(process.MainWindowHandle, SW_SHOWMAXIMIZED);
					SetForegroundWindow(process.MainWindowHandle);
					return true;
				}
			}
			return false;
		}

		[STAThread]
		private static void Main()
		{
			// A second launch only activates the running instance and exits.
			if( ShowPrevProcess() ){
				return;
			}
			try{
				// Mono posts every worker's progress through one control, made on the first thread
				// that uses Windows Forms: this one, not the splash screen's, whose loop ends.
				System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
				SplashScreen.ShowSplashScreen();
				Application.DoEvents();
				SplashScreen.SetStatus(10f, "Initializing QAlbum.NET");
				MyAlbumMain main = Instance();
				main.Initialize();
				SplashScreen.SetStatus(30f, "QAlbum.NET initialized");
				Application.EnableVisualStyles();
				main.AlbumFormView = new AlbumForm();
				new NewVersionChecker().CheckNewVersion();
				// Blocks until the main form closes; any exception escaping setup or the message
				// loop is shown with its stack trace.
				Application.Run(main.AlbumFormView);
			}catch(DBException dbException){
				string message = dbException.Message + "\n\r" + dbException.StackTrace;
				MessageBox.Show(message);
			}catch(Exception exception){
				string message = exception.Message + "\n\r" + exception.StackTrace;
				MessageBox.Show(message);
			}
		}
	}
}
