/*
 * Holds the application's chosen culture and looks up localized strings from an embedded resource
 * set. The static constructor creates the resource manager and falls back to en-US unless the
 * current culture's name is one of four supported ones. Setting CurrentLanguage replaces the
 * stored culture and applies it to the calling thread. ChangeLanguage does that and then raises
 * OnUpdateUI so subscribers can refresh their text. Lookups turn dots in keys into underscores,
 * and the list lookups read keys numbered from 1 up to the first missing one.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Configuration;

namespace MyAlbum
{
    public static class UILocalization
    {

        /// <summary>
        /// Captured once, when the type is initialized, so it keeps the culture that was current
        /// before any language change.
        /// </summary>
        public static CultureInfo OSCulture = CultureInfo.CurrentCulture;
        public delegate void UpdateUI();
        public static event UpdateUI OnUpdateUI;
        private static ResourceManager s_ResourceManager = null;
        private static CultureInfo s_CurrentCulture = null;

        static UILocalization()
        {
            s_ResourceManager = new ResourceManager("MyAlbum.UILocalizationResource", Assembly.GetExecutingAssembly());
            s_CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;

            // The comparison uses the full culture name, so for example "fr-FR", or even plain
            // "en", is replaced by "en-US".
            if (
                CurrentLanguage != "en-US" &&
                CurrentLanguage != "ja-JP" &&
                CurrentLanguage != "ko-KR" &&
                CurrentLanguage != "zh-CN"
            )
            {
                CurrentLanguage = "en-US";
            }
        }

        public static CultureInfo CurrentCulture
        {
            get { return s_CurrentCulture; }
        }

        public static string CurrentLanguage
        {
            get { return s_CurrentCulture.Name; }
            set 
            {
                // An unknown name makes the CultureInfo constructor throw before the assignment,
                // so the stored culture stays as it was.
                s_CurrentCulture = new CultureInfo(value);
                // Only the calling thread changes; other threads keep their own culture.
                System.Threading.Thread.CurrentThread.CurrentUICulture = s_CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = s_CurrentCulture;

            }
        }

        public static void ChangeLanguage(string languageCode)
        {
            try
            {
                CurrentLanguage = languageCode;
                // Raised after the culture is set, so handlers that re-read strings get the new
                // language; any exception from the setter or the handlers is swallowed.
                OnUpdateUI();
            }
            catch { }

        }

        public static string GetConfigString(string key)
        {
            // For example "Menu.File" is looked up as "Menu_File".
            string str_keyU = key.Replace('.', '_');

            try
            {
                // With no culture argument, GetString uses the thread's CurrentUICulture, which
                // the CurrentLanguage setter keeps in step.
                string str_localizedValue = s_ResourceManager.GetString(str_keyU);
                if (str_localizedValue == null) { str_localizedValue = "Not defined"; }

                return str_localizedValue;
            }
            catch
            {
                return "Not defined";
            }
        }

        public static string[] GetConfigStrings(string key)
        {
            string str_keyU = key.Replace('.', '_');

            try
            {

                ArrayList str_localizedValues = new ArrayList();

                // If "Tips_1" and "Tips_2" exist but "Tips_3" does not, two strings come back; any
                // keys after a gap are never read.
                for (int i = 1; ;i++)
                {
                    string str =  s_ResourceManager.GetString(str_keyU + i);
                    if (str == null)
                    {
                        break;
                    }
                    str_localizedValues.Add(str);
                }
                string[] array = new string[str_localizedValues.Count];
                for (int i = 0; i < str_localizedValues.Count; i++)
                {
                    array[i] = str_localizedValues[i] as String;
                }
                return array;
            }
            catch
            {
                // A failed lookup yields one placeholder entry rather than an empty array.
                string[] temp = new string[1];
                temp[0] = "Not defined";
                return temp;
            }
        }

        public static string[] GetSelectableLanguagesFromConfigStrings()
        {
            try
            {
                ArrayList str_selectableLanguage = new ArrayList();

                for (int i = 1; ;i++)
                {
                    // Reads Language1, Language2 and so on from appSettings; if Language1 is
                    // absent the result is an empty array.
                    string str = ConfigurationManager.AppSettings["Language" + i];
                    if (str == null)
                    {
                        break;
                    }
                    str_selectableLanguage.Add(str);
                }
                string[] array = new string[str_selectableLanguage.Count];
                for (int i = 0; i < str_selectableLanguage.Count; i++)
                {
                    array[i] = str_selectableLanguage[i] as String;
                }
                return array;
            }
            catch
            {
                string[] temp = new string[1];
                temp[0] = "No Selectable Language";
                return temp;
            }
        }
    }
}
