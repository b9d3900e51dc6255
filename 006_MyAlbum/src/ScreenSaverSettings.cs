/*
 * Keeps where the last screen saver run stopped as three user-scoped OIDs, for category, album and
 * photo, each read and written by name through the ApplicationSettingsBase indexer and 0 until a
 * value is stored.
 */
using System.Configuration;

namespace MyAlbum
{
    /// <summary>
    /// The screen saver's user settings: where the last run stopped.
    /// </summary>
    internal sealed class ScreenSaverSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Default always returns this one instance, wrapped by Synchronized so that access to it
        /// goes through a lock.
        /// </summary>
        private static ScreenSaverSettings defaultInstance = (ScreenSaverSettings)Synchronized(new ScreenSaverSettings());

        public static ScreenSaverSettings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public long LastCategoryOID
        {
            get { return (long)this["LastCategoryOID"]; }
            set { this["LastCategoryOID"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public long LastAlbumOID
        {
            get { return (long)this["LastAlbumOID"]; }
            set { this["LastAlbumOID"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public long LastPhotoOID
        {
            get { return (long)this["LastPhotoOID"]; }
            set { this["LastPhotoOID"] = value; }
        }
    }
}
