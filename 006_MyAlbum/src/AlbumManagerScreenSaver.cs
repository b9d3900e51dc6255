/*
 * Runs a photo slideshow screen saver, chosen by the command-line switch in Main: a settings
 * message, a small preview drawn into a host window, or full-screen mode. Full-screen mode reads
 * the photo folder and the database location from the registry, loads settings from the database,
 * and builds a list of categories that have at least one showable album. It then resumes at the
 * position saved in ScreenSaverSettings. A WinForms timer then advances a category, album and
 * photo cursor, shows the photo on one form per screen, and saves the new position. Preview mode
 * never touches the database and cycles embedded sample images instead.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Reflection;
using Microsoft.Win32;

using MyAlbum.DBAdapter;

namespace MyAlbum
{
	public class AlbumManagerScreenSaver
	{
        #region Consts

        /// <summary>
        /// Number of embedded sample images the preview cycles through: sample01.jpg to
        /// sample05.jpg.
        /// </summary>
        private const int SAMPLE_IMAGES = 5;

        public const string DELAY_TIME = "screenSaverDelayTime";

        #endregion Consts

        #region Static Members

        public static AlbumManagerScreenSaver s_albumManagerScreenSaver;
        /// <summary>
        /// Named mutex that the preview holds, so that a second preview request does nothing while
        /// one is already drawing.
        /// </summary>
        private static Mutex s_mxScreenSaverPreview;

        #endregion Static Members

        #region Instance Members

        ScreenSaverForm[] _screenSaverForms;
        MyAlbum.DBAdapter.DBManager dbManager;

        /// <summary>
        /// Milliseconds between photos; it stays 5000 unless the database setting overrides it.
        /// </summary>
        int _delayTime = 5000;

        private string _photoesDir;

        /// <summary>
        /// The six fields below form the slideshow cursor. _categories holds only usable
        /// categories, and _currentAlbums holds only the showable albums of the current category,
        /// so the indexes count filtered entries and not raw database order.
        /// </summary>
        private List<BizCategory> _categories;
        private int _currentCategoryIndex;
        private List<BizAlbum> _currentAlbums;
        private int _currentAlbumIndex;
        private List<BizPhoto> _currentPhotoes;
        private int _currentPhotoIndex;
        private bool _showPhotoTitle = false;
        private System.Windows.Forms.Timer _timer;
        private IntPtr _parentWin = new IntPtr(0);

        #endregion Instance Members

        #region Window Api

        [DllImport("user32.dll", EntryPoint = "GetClientRect")]
        private static extern bool GetClientRect(IntPtr hWnd, ref Rectangle rect);

        [DllImport("user32.DLL", EntryPoint = "IsWindowVisible")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        #endregion Window Api

        #region Initialize

        private AlbumManagerScreenSaver()
		{
            // This must run before the interval is assigned, because it may replace _delayTime,
            // and the timer reads the value only at assignment.
            LoadStartupInfo();

            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = _delayTime;
            _timer.Tick += new EventHandler(ShowPhotoTimerEventHandler);
            // A Forms timer ticks only through a message loop, and that loop starts in
            // StartScreenSavers, so the first tick comes after the forms exist. The first photo
            // therefore appears one delay after start, and it is the photo after the saved one.
            _timer.Start();

            CreateScreenSavers();
		}

        private AlbumManagerScreenSaver(IntPtr parentWin)
        {
            _parentWin = parentWin;
            // The constructor waits for the preview loop to stop, so Main's thread, which owns the
            // preview mutex, lives as long as the preview and does not leave the mutex abandoned.
            Thread th = new Thread(new ThreadStart(RunPreviewMode));
            th.Start();
            th.Join();
        }

        private Image GetImageFromEmbeddedResource(string imageName)
        {
            // Resource names are the default namespace and folder joined with dots, for example
            // "MyAlbum.SampleImages.sample03.jpg".
            string imagePath = "MyAlbum.SampleImages." + imageName;
            Stream imgStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(imagePath);
            return new Bitmap(imgStream);
        }

        private void RunPreviewMode()
        {
            try
            {
                int imageNo = 1;
                Rectangle rect = new Rectangle();
                Graphics g = Graphics.FromHwnd(this._parentWin);

                string imageName = string.Format("sample{0:d2}.jpg", imageNo);
                this.GetImageFromEmbeddedResource(imageName);
                // The loop runs until GetClientRect fails, which happens once the host window
                // handle no longer exists. rect is refetched each pass, so the 2-pixel inset below
                // does not build up. For example, a 152x112 client area gives a 148x108 box at
                // (2,2), and the image is scaled to fit inside it.
                while (GetClientRect(this._parentWin, ref rect))
                {
                    imageName = string.Format("sample{0:d2}.jpg", imageNo);
                    Image img = this.GetImageFromEmbeddedResource(imageName);
                    if (img != null)
                    {
                        rect.X += 2;
                        rect.Y += 2;
                        rect.Width -= 4;
                        rect.Height -= 4;
                        Rectangle picRect = ImageTransitionEffectors.ImageTransitionEffect.ScaleToFit(img, rect);
                        g.Clear(Color.Black);
                        g.DrawImage(img, picRect);
                        img.Dispose();
                    }
                    Thread.Sleep(2000);
                    // Counts 1 to 5 and then wraps back to 1.
                    if (++imageNo > SAMPLE_IMAGES)
                    {
                        imageNo = 1;
                    }
                }
                g.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on every exit path, so the mutex handle is closed whether the loop ended or
                // drawing threw.
                AlbumManagerScreenSaver.s_mxScreenSaverPreview.Close();
            }
        }

        public Image GetCurrentPhoto()
        {
            try
            {
                BizCategory category = this._categories[_currentCategoryIndex];
                BizAlbum album = this._currentAlbums[this._currentAlbumIndex];
                BizPhoto photo = this._currentPhotoes[this._currentPhotoIndex];

                // Builds the path photoDir\Topic{category}\Album{album}\Photo{photo}.jpg. For
                // example, OIDs 3, 7 and 42 give ...\Topic3\Album7\Photo42.jpg.
                string phsicalPath = Path.Combine(_photoesDir, "Topic" + category.OID, "Album" + album.OID,
                    "Photo" + photo.OID + ".jpg");
                Image picImg = Image.FromFile(phsicalPath);

                return picImg;
            }
            catch
            {
                // Any failure, such as a missing file or an out-of-range index, yields null, and
                // the caller then leaves the current picture on screen for this tick.
                return null;
            }
        }

        #endregion Initialize

        #region Actions

        /// <summary>
        /// Every missing requirement throws ApplicationException: the two nested registry subkeys,
        /// the three registry values, the PhotoDir setting, or usable categories. Main catches the
        /// exception and shows its message instead of starting the forms.
        /// </summary>
        private void LoadStartupInfo()
        {
            RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey("Software");
            RegistryKey jaltanixKey = softwareKey.OpenSubKey("JALTANIX");
            if (jaltanixKey == null)
            {
                throw new ApplicationException("The JALTANIX registry key does not exist.");
            }
            RegistryKey albumManagerKey = jaltanixKey.OpenSubKey("QAlbum.NET");
            if (albumManagerKey == null)
            {
                throw new ApplicationException("The AlbumManager registry key does not exist.");
            }
            string phsicalPath = albumManagerKey.GetValue("QAlbumPath") as string;
            string dbPath = albumManagerKey.GetValue("dbdir") as string;
            string dbName = albumManagerKey.GetValue("dbname") as string;
            if ((phsicalPath == null) || (dbPath == null) || (dbName == null))
            {
                throw new ApplicationException("The dbdir or dbname in QAlbum.NET registry key do not exist.");
            }

            dbManager = DBManager.Instance();
            this.dbManager.OpenDB(dbPath, dbName);

            BizSystemSetting setting = dbManager.GetSystemSetting("PhotoDir");
            if (setting != null)
            {
                _photoesDir = setting.Value;
                // A relative photo directory is joined to the install path by plain string
                // concatenation, so a separator appears between them only if the registry path
                // ends with one.
                if (_photoesDir.StartsWith("photoes"))
                {
                    _photoesDir = phsicalPath + _photoesDir;
                }
            }
            else
            {
                throw new ApplicationException("The photo directory has not set properly.");
            }

            setting = dbManager.GetSystemSetting(AlbumManagerScreenSaver.DELAY_TIME);
            if (setting != null)
            {
                // The stored value is in seconds, so "8" becomes 8000 ms. A value that is not a
                // number makes int.Parse throw, and that exception also ends startup.
                this._delayTime = int.Parse(setting.Value) * 1000;
            }

            setting = dbManager.GetSystemSetting("screenSaverShowTitle");
            if (setting != null)
            {
                // The comparison ignores case, so "TRUE" or "True" also turns titles on. Any other
                // value leaves them off.
                if (string.Compare(setting.Value, "true", true) == 0)
                {
                    this._showPhotoTitle = true;
                }
            }

            SetStartupPhoto();
            if (_categories.Count == 0)
            {
                throw new ApplicationException("There are no photoes to display.");
            }
        }

        /// <summary>
        /// A category counts as usable if at least one of its albums is flagged for the screen
        /// saver, is not locked, and has photos. SetStartupPhoto and SetNextPhotoIndex use this
        /// same album test, so every kept category yields a non-empty album list.
        /// </summary>
        private bool IsUsableCategory(BizCategory category)
        {
            if (null == category)
                return false;

            ArrayList _albums = category.GetAlbums();
            foreach (object o in _albums)
            {
                BizAlbum album = o as BizAlbum;
                if (album.ShowAtScreenSaver && !album.Locked && album.PhotoesCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        private void LoadShowableCategories()
        {
            ArrayList _Categories = BizCategory.GetCategories();
            this._categories = new List<BizCategory>(_Categories.Count);
            foreach (object o in _Categories)
            {
                BizCategory category = o as BizCategory;
                if (this.IsUsableCategory( category))
                {
                    this._categories.Add(category);
                }
            }
        }

        /// <summary>
        /// Restores the saved position. A category that is not found falls back to index 0. An
        /// album or photo that is not found keeps the index the field already holds, which is 0 at
        /// startup.
        /// </summary>
        private void SetStartupPhoto()
        {
            this.LoadShowableCategories();
            if (this._categories.Count == 0)
            {
                return;
            }
           ScreenSaverSettings settings = ScreenSaverSettings.Default;
            long lastCategoryOID = settings.LastCategoryOID;
            long lastAlbumOID = settings.LastAlbumOID;
            long lastPhotoOID = settings.LastPhotoOID;

            this._currentCategoryIndex = 0;
            int tempCategoryIndex = 0;
            foreach (BizCategory category in this._categories)
            {
                if (category.OID == lastCategoryOID)
                {
                    this._currentCategoryIndex = tempCategoryIndex;
                    break;
                }
                tempCategoryIndex++;
            }


            ArrayList _albums = this._categories[_currentCategoryIndex].GetAlbums();
            this._currentAlbums = new List<BizAlbum>(_albums.Count);
            foreach ( object o in _albums)
            {
                BizAlbum album = o as BizAlbum;
                if (album.ShowAtScreenSaver)
                {
                    if (album.ShowAtScreenSaver && !album.Locked && album.PhotoesCount > 0)
                    {
                        if (album.OID == lastAlbumOID)
                        {
                            // The album's index is the list count before it is added, which is its
                            // position in the filtered list.
                            this._currentAlbumIndex = this._currentAlbums.Count;
                        }
                        this._currentAlbums.Add(album);
                    }
                }
            }

            this._currentPhotoes = this._currentAlbums[this._currentAlbumIndex].GetPhotoes();
            int tempPhotoIndex = 0;
            foreach (BizPhoto photo in this._currentPhotoes)
            {
                if (photo.OID == lastPhotoOID)
                {
                    this._currentPhotoIndex = tempPhotoIndex;
                    break;
                }
                tempPhotoIndex++;
            }
        }

        private void ShowCurrentPhoto()
        {
            Image newPic = this.GetCurrentPhoto();
            if (newPic != null)
            {
                // The same Image instance is assigned to every screen's form. A title is set only
                // when titles are enabled.
                for (int screenIndex = 0; screenIndex < this._screenSaverForms.Length; screenIndex++)
                {
                    if (this._showPhotoTitle)
                    {
                        this._screenSaverForms[screenIndex].PhotoTitle = this._currentPhotoes[this._currentPhotoIndex].Title;
                    }
                    this._screenSaverForms[screenIndex].CurrentPhoto = newPic;
                }
            }
        }

        /// <summary>
        /// Advances like an odometer: photo, then album, then category, and wraps to the first
        /// category after the last. For example, with 2 albums of 3 photos, the step from album 1,
        /// photo 2 goes to photo 0 of album 0 in the next category.
        /// </summary>
        private void SetNextPhotoIndex()
        {
            this._currentPhotoIndex++;
            if (this._currentPhotoIndex >= this._currentPhotoes.Count)
            {
                this._currentPhotoIndex = 0;
                this._currentAlbumIndex++;
                if (this._currentAlbumIndex >= this._currentAlbums.Count)
                {
                    this._currentAlbumIndex = 0;
                    this._currentCategoryIndex++;
                    if (this._currentCategoryIndex >= this._categories.Count)
                    {
                        this._currentCategoryIndex = 0;
                    }

                    BizCategory category = this._categories[this._currentCategoryIndex];
                    ArrayList _albums = category.GetAlbums();
                    this._currentPhotoes = null;
                    // Rebuilds the filtered album list for the new category with the same test as
                    // IsUsableCategory, so index 0 always exists here.
                    this._currentAlbums = new List<BizAlbum>(_albums.Count);
                    foreach (BizAlbum album in _albums)
                    {
                        if (album.ShowAtScreenSaver && !album.Locked && album.PhotoesCount > 0)
                        {
                            this._currentAlbums.Add(album);
                        }
                    }

                    this._currentPhotoes = this._currentAlbums[this._currentAlbumIndex].GetPhotoes();
                }
                else
                {
                    this._currentPhotoes = this._currentAlbums[this._currentAlbumIndex].GetPhotoes();
                }
            }

            // save last positon
            try
            {
                BizCategory category = this._categories[this._currentCategoryIndex];
                BizPhoto photo = this._currentPhotoes[this._currentPhotoIndex];
                ScreenSaverSettings settings = ScreenSaverSettings.Default;
                settings.LastCategoryOID = category.OID;
                // The album OID comes from the photo itself, and SetStartupPhoto later compares it
                // against the album list.
                settings.LastAlbumOID = photo.AlbumOID;
                settings.LastPhotoOID = photo.OID;
                settings.Save();
            }
            catch { }
        }

        private void ShowPhotoTimerEventHandler(object myObject, EventArgs myEventArgs)
        {
            if (this._categories.Count > 0)
            {
                this.SetNextPhotoIndex();
                this.ShowCurrentPhoto();
            }
        }

        private void CreateScreenSavers()
        {
            int lowestScreenIndex = Screen.AllScreens.GetLowerBound(0);
            int highestScreenIndex = Screen.AllScreens.GetUpperBound(0);
            // One form is created per screen. The screen array is normally zero-based, and
            // subtracting the lower bound keeps the form array zero-based either way.
            this._screenSaverForms = new ScreenSaverForm[highestScreenIndex - lowestScreenIndex + 1];

            for (int i = lowestScreenIndex; i <= highestScreenIndex; i++)
            {
                _screenSaverForms[i-lowestScreenIndex] = new ScreenSaverForm(i);
            }
        }

        private void StartScreenSavers()
        {
            // Forms after the first are shown modeless. The first form becomes the main form of
            // Application.Run, which blocks until that form closes and pumps the timer's ticks
            // meanwhile.
            for (int i = 1; i < _screenSaverForms.Length; i++)
            {
                _screenSaverForms[i].Show();
            }
            Application.Run(_screenSaverForms[0]);
        }

        #endregion Actions

        #region Static Methods

        [STAThread]
        static void Main(string[] args)
        {
            // "/c" is matched with StartsWith after trimming, so forms such as "/c:1234" are
            // accepted too. "/p" must match exactly and needs a second argument holding the window
            // handle. Any other switch does nothing.
            if ((args.Length > 0) && (args[0].ToLower().Trim().StartsWith("/c")))
            {
                MessageBox.Show("Setup Screen Saver in QAlbum.NET please.", "Screen saver setup",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if ((args.Length > 1) && args[0].ToLower().Equals("/p"))
            {
                s_mxScreenSaverPreview = new Mutex(false, "ScreenSaverPreview");
                // A timeout of 0 makes this a non-blocking try. If another preview owns the mutex,
                // this process exits without drawing.
                if (s_mxScreenSaverPreview.WaitOne(0, false))
                {
                    // run the screen saver in preview mode. Windows passes the preview window handle
                    // as an unsigned decimal, so it is parsed as uint and widened, which keeps
                    // handles above int.MaxValue from overflowing.
                    IntPtr parentWin = new IntPtr((long)uint.Parse(args[1]));
                    s_albumManagerScreenSaver = new AlbumManagerScreenSaver(parentWin);
                }
            }
            else if ((args.Length == 0) || (args[0].ToLower() == "/s"))
            {
                // run the screen saver
                try
                {
                    // The constructor can throw on any missing startup requirement before any form
                    // is shown. In that case only the error box appears.
                    s_albumManagerScreenSaver = new AlbumManagerScreenSaver();
                    s_albumManagerScreenSaver.StartScreenSavers();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion Static Methods
    }
}
