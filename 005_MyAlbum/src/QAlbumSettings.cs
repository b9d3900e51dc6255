/*
 * Holds the album application's per-user preferences as typed properties over the
 * ApplicationSettingsBase store, with one shared instance exposed through Default. Each property
 * reads and writes the base indexer under a key equal to its own name and casts the stored object
 * back to its declared type. Defaults come from the DefaultSettingValue strings, which the base
 * class converts to the property type the first time a value is read without a stored entry.
 * Changes are kept in memory until Save is called on the instance.
 */
namespace MyAlbum {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class QAlbumSettings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// Created once when the type is first used; wrapping it with Synchronized makes reads and
        /// writes through this shared instance lock on the settings, and the cast is needed because
        /// Synchronized is typed to return SettingsBase.
        /// </summary>
        private static QAlbumSettings defaultInstance = ((QAlbumSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new QAlbumSettings())));
        
#region マイ設定関数
        /// <summary>
        /// UserScopedSetting makes every property here writable and stored per user, so a change
        /// made through one user account does not affect another's values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CurrentLanguage {
            get {
                // The indexer key must match the property name exactly, because the base class
                // looks the setting up by that name; renaming the property without the key (or the
                // reverse) makes the lookup fail at run time.
                return ((string)(this["CurrentLanguage"]));
            }
            set {
                                // Assigning through the indexer raises SettingChanging first,
                                // where a handler can cancel the change, and PropertyChanged after
                                // the value is stored.
                                this["CurrentLanguage"] = value;
            }
        }
        
        /// <summary>
        /// Declared as long, so the default text "60" is parsed to a long value of 60, and any code
        /// reading it into an int needs its own conversion.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public long PhotoCompressLevel {
            get {
                // The cast unboxes the stored object, so it succeeds only if the stored value is a
                // boxed long; a boxed int of the same number would throw InvalidCastException.
                return ((long)(this["PhotoCompressLevel"]));
            }
            set {
                this["PhotoCompressLevel"] = value;
            }
        }
        
        /// <summary>
        /// The default "20" is parsed into an int; no range is enforced here, so zero or negative
        /// values are stored just as they are given.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int PhotoFrameThickness4Print {
            get {
                return ((int)(this["PhotoFrameThickness4Print"]));
            }
            set {
                this["PhotoFrameThickness4Print"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowImageInformationAlbumForm {
            get {
                return ((bool)(this["ShowImageInformationAlbumForm"]));
            }
            set {
                this["ShowImageInformationAlbumForm"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowImageInformationSlideShowForm {
            get {
                return ((bool)(this["ShowImageInformationSlideShowForm"]));
            }
            set {
                this["ShowImageInformationSlideShowForm"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseTransitionEffectSlideShowForm {
            get {
                return ((bool)(this["UseTransitionEffectSlideShowForm"]));
            }
            set {
                this["UseTransitionEffectSlideShowForm"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastSelectedPath4AddingPhotoes {
            get {
                return ((string)(this["LastSelectedPath4AddingPhotoes"]));
            }
            set {
                this["LastSelectedPath4AddingPhotoes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StretchPhoto4Print {
            get {
                return ((bool)(this["StretchPhoto4Print"]));
            }
            set {
                this["StretchPhoto4Print"] = value;
            }
        }
        
        /// <summary>
        /// The default text "Yellow" is converted to a Color through the Color type converter,
        /// which accepts named colors as well as other forms it recognizes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Yellow")]
        public global::System.Drawing.Color PhotoFrameColor4Print {
            get {
                // Color is a struct, so the unboxing cast yields a copy, and changing that copy
                // does not change the stored setting until it is assigned back through the setter.
                return ((global::System.Drawing.Color)(this["PhotoFrameColor4Print"]));
            }
            set {
                this["PhotoFrameColor4Print"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color PhotoMaskColor4Print {
            get {
                return ((global::System.Drawing.Color)(this["PhotoMaskColor4Print"]));
            }
            set {
                this["PhotoMaskColor4Print"] = value;
            }
        }
        
        /// <summary>
        /// Held as an int with default 5; the value is returned as stored, with no check for zero
        /// or negative numbers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int SlideShowTimeInterval {
            get {
                return ((int)(this["SlideShowTimeInterval"]));
            }
            set {
                this["SlideShowTimeInterval"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SlideShowRepeat {
            get {
                return ((bool)(this["SlideShowRepeat"]));
            }
            set {
                this["SlideShowRepeat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SlideShowShowTitle {
            get {
                return ((bool)(this["SlideShowShowTitle"]));
            }
            set {
                this["SlideShowShowTitle"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowFolderImageInformationAlbumForm {
            get {
                return ((bool)(this["ShowFolderImageInformationAlbumForm"]));
            }
            set {
                this["ShowFolderImageInformationAlbumForm"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseThumbnailPanelInFolderTree {
            get {
                return ((bool)(this["UseThumbnailPanelInFolderTree"]));
            }
            set {
                this["UseThumbnailPanelInFolderTree"] = value;
            }
        }
        
        /// <summary>
        /// Typed as short, so only values from -32768 to 32767 fit, and the default "20" is parsed
        /// into a short rather than an int.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public short SlideShowTransitionTimerInterval {
            get {
                // Unboxing requires a stored short exactly; assigning an int literal through the
                // setter does not compile without a cast, which keeps the stored type consistent.
                return ((short)(this["SlideShowTransitionTimerInterval"]));
            }
            set {
                this["SlideShowTransitionTimerInterval"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to true, so a user with no stored value for this key reads true until something
        /// assigns false and saves.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired {
            get {
                return ((bool)(this["UpgradeRequired"]));
            }
            set {
                this["UpgradeRequired"] = value;
            }
        }
        
        /// <summary>
        /// Like the other boolean display flags here, this starts as true and keeps whatever value
        /// is last assigned and saved for the current user.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowImageInformationSelectedPhotoForm {
            get {
                return ((bool)(this["ShowImageInformationSelectedPhotoForm"]));
            }
            set {
                this["ShowImageInformationSelectedPhotoForm"] = value;
            }
        }
#endregion
        
        /// <summary>
        /// Returns the one synchronized instance built at type initialization; callers read and
        /// write settings through it, and must call Save on it for changes to outlast the process.
        /// </summary>
        public static QAlbumSettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
