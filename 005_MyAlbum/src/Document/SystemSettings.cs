/*
 * Holds the program's user settings behind a single shared instance and draws on two stores. Most
 * values live in the application settings object. Each setter saves that object at once, clamping
 * numeric values to a fixed range first. The photo directory, the password and the sound-file list
 * are database rows reached through the main program's DBManager. Initialize must run before those
 * database-backed members are used. It upgrades settings from the previous version, syncs the UI
 * language, creates the photo-directory row if it is missing, loads the password row and drops
 * sound-file rows whose files are gone.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using MyAlbum.DBAdapter;



namespace MyAlbum.Document
{
	/// <summary>
	/// Summary description for SystemSettings.
	/// </summary>
	internal class SystemSettings
	{
        /// <summary>
        /// The application settings object that every non-database property reads and writes.
        /// </summary>
        QAlbumSettings albumSettings = QAlbumSettings.Default;

		// defines settings's name 
		public const string SOUND_FILES = "soundFiles";

		// private static members
		static private SystemSettings s_systemSettings;

		// private members
		DBManager dbManager;
		/// <summary>
		/// Both rows are null until Initialize runs; the password row stays null when none is
		/// stored.
		/// </summary>
		BizSystemSetting photoesDirSetting;
		BizSystemSetting passwordSetting;

		private SystemSettings()
		{
		}

		public static SystemSettings Instance()
		{
			// The instance is created on the first call and reused after that; the private
			// constructor makes this the only way to get one.
			if (s_systemSettings == null)
			{
				s_systemSettings = new SystemSettings();
			}

			return s_systemSettings;
		}

		public string CurrentLanguage
		{
			get
			{
                return albumSettings.CurrentLanguage;
			}
			set
			{
                albumSettings.CurrentLanguage = value;
                albumSettings.Save();
			}
		}

		public string PhotoDirectory
		{
			get
			{
				// Reading this before Initialize fails, because the row is assigned only there.
				return photoesDirSetting.Value;
			}
			set
			{
				photoesDirSetting.Value = value;	// call DB-Update
			}
		}


		public long PhotoCompressLevel
		{
			get
			{
                return albumSettings.PhotoCompressLevel;
			}
			set
			{
				long compressLevel;
				// Clamped to 1..100, so 0 stores 1 and 150 stores 100.
				if (value < 1)
					compressLevel = 1;
				else if (value > 100)
					compressLevel = 100;
				else 
					compressLevel = value;
                albumSettings.PhotoCompressLevel = compressLevel;
                albumSettings.Save();
			}
		}

		public int PhotoFrameThickness4Print
		{
			get
			{
                return albumSettings.PhotoFrameThickness4Print;
			}
			set
			{
				int thickness;
				// Clamped to 1..1000 before saving.
				if (value < 1)
					thickness = 1;
				else if (value > 1000)
					thickness = 1000;
				else 
					thickness = value;
                albumSettings.PhotoFrameThickness4Print = thickness;
                albumSettings.Save();
			}
		}

		public bool ShowImageInformationAlbumForm
		{
			get
			{
                return albumSettings.ShowImageInformationAlbumForm;
			}
			set
			{
                albumSettings.ShowImageInformationAlbumForm = value;
                albumSettings.Save();
			}
		}

		public bool ShowImageInformationSearchedPhotoForm
		{
			get
			{
                // Backed by the setting named for the selected-photo form.
                return albumSettings.ShowImageInformationSelectedPhotoForm;
			}
			set
			{
                albumSettings.ShowImageInformationSelectedPhotoForm = value;
                albumSettings.Save();
			}
		}

		public bool ShowImageInformationSlideShowForm
		{
			get
			{
                return albumSettings.ShowImageInformationSlideShowForm;
			}
			set
			{
                albumSettings.ShowImageInformationSlideShowForm = value;
                albumSettings.Save();
			}
		}

		public bool UseTransitionEffectSlideShowForm
		{
			get
			{
                return albumSettings.UseTransitionEffectSlideShowForm;
			}
			set
			{
                albumSettings.UseTransitionEffectSlideShowForm = value;
                albumSettings.Save();
			}
		}

		public string Password
		{
			get
			{
				if (passwordSetting != null)
					return passwordSetting.Value;
				return null;
			}
			set
			{
				// An unchanged value is not written back. With no stored row, a new "password" row
				// is added, which needs the DBManager set by Initialize.
				if( passwordSetting != null )
				{
					if (value != passwordSetting.Value)
						passwordSetting.Value = value;
				}
				else
				{
					passwordSetting = this.dbManager.AddSystemSetting("password", value);
				}
			}
		}

		public string LastSelectedPath4AddingPhotoes
		{
			get
			{
                return albumSettings.LastSelectedPath4AddingPhotoes;
			}
			set
			{
				// Null, empty and non-existent paths are ignored, as is any exception from
				// building the DirectoryInfo, so the last valid folder is kept.
				if (value != null && value.Length > 0)
				{
					try
					{
						DirectoryInfo directoryInfo = new DirectoryInfo(value);
						if (directoryInfo.Exists)
						{
                            albumSettings.LastSelectedPath4AddingPhotoes = value;
                            albumSettings.Save();
						}
					}
					catch
					{
					}
				}
			}
		}

		public bool StretchPhoto4Print
		{
			get
			{
                return albumSettings.StretchPhoto4Print;
			}
			set
			{
                albumSettings.StretchPhoto4Print = value;
                albumSettings.Save();
			}
		}

		public System.Drawing.Color PhotoFrameColor4Print
		{
			get
			{
                // Mono saves an unchanged colour as an empty value, which reads back as Color.Empty.
                System.Drawing.Color color = albumSettings.PhotoFrameColor4Print;
                // An empty colour falls back to yellow here; the mask colour below falls back to
                // white the same way.
                return color.IsEmpty ? System.Drawing.Color.Yellow : color;
			}
			set
			{
                albumSettings.PhotoFrameColor4Print = value;
                albumSettings.Save();
			}
		}

		public System.Drawing.Color PhotoMaskColor4Print
		{
			get
			{
                System.Drawing.Color color = albumSettings.PhotoMaskColor4Print;
                return color.IsEmpty ? System.Drawing.Color.White : color;
			}
			set
			{
                albumSettings.PhotoMaskColor4Print = value;
                albumSettings.Save();
			}
		}

		public int SlideShowTimeInterval
		{
			get
			{
                return albumSettings.SlideShowTimeInterval;
			}
			set
			{
				int timeInterval;
				// Values below 1 store 0, not 1, so the stored range is 0..15; for example, -3
				// stores 0 and 20 stores 15.
				if (value < 1)
					timeInterval = 0;
				else if (value > 15)
					timeInterval = 15;
				else 
					timeInterval = value;
                albumSettings.SlideShowTimeInterval = timeInterval;
                albumSettings.Save();
			}
		}

		public bool SlideShowRepeat
		{
			get
			{
                return albumSettings.SlideShowRepeat;
			}
			set
			{
                albumSettings.SlideShowRepeat = value;
                albumSettings.Save();
			}
		}

		public short SlideShowTransitionTimerInterval
		{
			get
			{
                return albumSettings.SlideShowTransitionTimerInterval;
			}

			set
			{
				// Clamped to 10..200; one of the branches always overwrites the initial 10.
				short timerInterval = 10;
				if (value < 10)
					timerInterval = 10;
				else if (value > 200)
					timerInterval = 200;
				else 
					timerInterval = value;
                albumSettings.SlideShowTransitionTimerInterval = timerInterval;
                albumSettings.Save();
			}
		}

		public bool SlideShowShowTitle
		{
			get
			{
                return albumSettings.SlideShowShowTitle;
			}
			set
			{
                albumSettings.SlideShowShowTitle = value;
                albumSettings.Save();
			}
		}

		public bool ShowFolderImageInformationAlbumForm
		{
			get
			{
                return albumSettings.ShowFolderImageInformationAlbumForm;
			}
			set
			{
                albumSettings.ShowFolderImageInformationAlbumForm = value;
                albumSettings.Save();
			}
		}

		public bool UseThumbnailPanelInFolderTree
		{
			get
			{
                return albumSettings.UseThumbnailPanelInFolderTree;
			}
			set
			{
                albumSettings.UseThumbnailPanelInFolderTree = value;
                albumSettings.Save();
			}

		}

        private void UpgradeSettings()
        {
            // A failure is shown to the user, and the finally block clears the flag and saves
            // either way, so the upgrade is tried only once.
            if (albumSettings.UpgradeRequired)
            {
                try
                {
                    // Upgrade the previous version's settings
                    albumSettings.Upgrade();

                    // reload the Settings from the configuration file.
                    albumSettings.Reload();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
                finally
                {
                    // change the upgrade-required flag in the settings file.
                    albumSettings.UpgradeRequired = false;
                    albumSettings.Save();
                }
            }
        }

		public void Initialize()
		{
            // Runs first so the language and the other values below are read from the upgraded
            // settings.
            this.UpgradeSettings();

            dbManager = MyAlbumMain.Instance().DBManager;

			// A stored language wins and is pushed to UILocalization. Otherwise the UI's current
			// language is stored, and that setter also saves the settings.
			if (CurrentLanguage != null && CurrentLanguage.Length > 0)
			{
				UILocalization.CurrentLanguage = CurrentLanguage;
			}
			else
			{
				CurrentLanguage = UILocalization.CurrentLanguage;
			}

            photoesDirSetting = this.dbManager.GetSystemSetting("PhotoDir");
			if( photoesDirSetting == null )
			{
				// With no stored row, the default is a "photoes" folder under the current working
				// directory, saved as its full path.
				DirectoryInfo di = new DirectoryInfo(@"photoes");
				photoesDirSetting = dbManager.AddSystemSetting("PhotoDir", di.FullName);
			}

			passwordSetting = dbManager.GetSystemSetting("password");

			// Sound-file rows whose file no longer exists are deleted from the database.
			ArrayList soundFilesSetting = dbManager.GetSystemSettings(SOUND_FILES);

			if (soundFilesSetting.Count > 0)
			{
				foreach(object obj in soundFilesSetting)
				{
					BizSystemSetting soundFile = obj as BizSystemSetting;
					FileInfo fileInfo = new FileInfo(soundFile.Value);
					if (!fileInfo.Exists)
						soundFile.Delete();
				}
			}
		}
	}
}
