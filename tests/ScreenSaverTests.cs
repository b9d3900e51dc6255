/*
 * Drives the screen saver class against a temporary database. The constructor writes the registry
 * values it reads, Album builds categories, albums and photo files with a distinct colour for each
 * photo, and Show creates a saver by reflection and calls its timer handler directly. Each shown
 * photo is identified by the LastPhotoOID setting and confirmed by the colour of the picture the
 * saver returns, so the test checks both which photo is chosen and that its file was loaded.
 * Dispose stops each saver's timer and disposes its forms before removing the database.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MyAlbum.DBAdapter;
using Xunit;

namespace MyAlbum.Tests
{
    public class ScreenSaverTests : IDisposable
    {
        /// <summary>
        /// These flags reach the private and static members of the saver and of the settings
        /// object.
        /// </summary>
        private static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly TempDatabase db = new TempDatabase();
        private readonly Dictionary<long, Color> colours = new Dictionary<long, Color>();
        private readonly List<object> savers = new List<object>();
        /// <summary>
        /// The settings type is fetched by name through reflection. Writing its Last*OID properties
        /// decides where the saver resumes.
        /// </summary>
        private readonly object settings = typeof(AlbumManagerScreenSaver).Assembly.GetType("MyAlbum.ScreenSaverSettings").GetProperty("Default").GetValue(null);

        public ScreenSaverTests()
        {
            // The registry key that the installer writes on Windows, read as the program names it.
            string source = Path.Combine(TestPaths.Root, "006_MyAlbum", "src", "AlbumManagerScreenSaver.cs");
            string key = "";
            // Each OpenSubKey literal in the saver's source is appended as a lower-case path
            // segment, giving the nested key folder under LocalMachine.
            foreach (Match m in Regex.Matches(File.ReadAllText(source), "OpenSubKey\\(\"([^\"]+)\"\\)"))
            {
                key = Path.Combine(key, m.Groups[1].Value.ToLowerInvariant());
            }
            string registry = Path.Combine(db.Dir, "registry");
            // MONO_REGISTRY_PATH points Mono's file-based registry at the temp folder. There,
            // values.xml holds the QAlbumPath, dbdir and dbname values.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            Directory.CreateDirectory(Path.Combine(registry, "LocalMachine", key));
            File.WriteAllText(Path.Combine(registry, "LocalMachine", key, "values.xml"),
                "<values><value name=\"QAlbumPath\" type=\"string\">" + db.Dir + "/</value>" +
                "<value name=\"dbdir\" type=\"string\">" + db.Dir + "</value>" +
                "<value name=\"dbname\" type=\"string\">" + TempDatabase.Name + "</value></values>");
            DBManager.Instance().AddSystemSetting("PhotoDir", Path.Combine(db.Dir, "photoes"));
        }

        public void Dispose()
        {
            foreach (object saver in savers)
            {
                ((Timer)saver.GetType().GetField("_timer", Any).GetValue(saver)).Stop();
                foreach (Form form in (Form[])saver.GetType().GetField("_screenSaverForms", Any).GetValue(saver)) form.Dispose();
            }
            db.Dispose();
        }

        private BizAlbum Album(BizCategory category, string title, int photoes, bool locked = false, bool shown = true)
        {
            BizAlbum album = category.AddAlbum(title, TempDatabase.Picture(Color.White));
            album.Locked = locked;
            album.ShowAtScreenSaver = shown;
            for (int i = 0; i < photoes; i++)
            {
                // Each new photo's colour steps by 40 from those already made: (0,255,0), then
                // (40,215,0), and so on. With eight or more photos in one test, red would pass 255
                // and FromArgb would throw.
                Color colour = Color.FromArgb(40 * colours.Count, 255 - 40 * colours.Count, 0);
                BizPhoto photo = album.AddPhoto(title + i, null, DateTime.Now, TempDatabase.Picture(colour));
                // The file follows the Topic, Album and Photo naming with the OIDs, under the
                // photoes folder registered in the constructor.
                string dir = Path.Combine(db.Dir, "photoes", "Topic" + category.OID, "Album" + album.OID);
                Directory.CreateDirectory(dir);
                TempDatabase.Picture(colour).Save(Path.Combine(dir, "Photo" + photo.OID + ".jpg"), ImageFormat.Jpeg);
                colours[photo.OID] = colour;
            }
            return album;
        }

        private static BizCategory Category(string topic)
        {
            BizCategory category = new BizCategory();
            category.Topic = topic;
            return category;
        }

        private void Save(long categoryOID, long albumOID, long photoOID)
        {
            settings.GetType().GetProperty("LastCategoryOID").SetValue(settings, categoryOID);
            settings.GetType().GetProperty("LastAlbumOID").SetValue(settings, albumOID);
            settings.GetType().GetProperty("LastPhotoOID").SetValue(settings, photoOID);
        }

        // Starts the screen saver as /s does, then lets its timer tick the given times and
        // returns the photo OIDs shown, checked against the colour of the file it loaded.
        private List<long> Show(int ticks)
        {
            // The shared database connection is closed before each new saver is created.
            DBManager.Instance().CloseDB();
            object saver = Activator.CreateInstance(typeof(AlbumManagerScreenSaver), true);
            savers.Add(saver);
            List<long> shown = new List<long>();
            for (int i = 0; i < ticks; i++)
            {
                // The timer handler is invoked directly with a null sender, so the test controls
                // each step without waiting for the timer.
                saver.GetType().GetMethod("ShowPhotoTimerEventHandler", Any).Invoke(saver, new object[] { null, EventArgs.Empty });
                long oid = (long)settings.GetType().GetProperty("LastPhotoOID").GetValue(settings);
                using (Bitmap picture = (Bitmap)((AlbumManagerScreenSaver)saver).GetCurrentPhoto())
                {
                    // Comparing G/16 buckets tolerates small JPEG changes, while colours 40 apart
                    // never share a bucket; for example, 255/16=15 and 215/16=13.
                    Assert.Equal(colours[oid].G / 16, picture.GetPixel(5, 5).G / 16);
                }
                shown.Add(oid);
            }
            return shown;
        }

        [Fact]
        public void ShowsUsableAlbumsAcrossCategoriesAndResumesWhereItStopped()
        {
            BizCategory first = Category("first");
            BizAlbum a1 = Album(first, "a1", 2);
            Album(first, "locked", 1, locked: true);
            Album(first, "hidden", 1, shown: false);
            Album(first, "empty", 0);
            Album(Category("only empty"), "empty", 0);
            BizCategory second = Category("second");
            BizAlbum b1 = Album(second, "b1", 1);
            long p1 = a1.GetPhotoes()[0].OID, p2 = a1.GetPhotoes()[1].OID, p3 = b1.GetPhotoes()[0].OID;

            Save(0, 0, 0);
            // The locked, hidden and empty albums are skipped, along with the category that holds
            // only an empty album. The first tick shows p2, then p3 from the second category, and
            // then the order wraps to p1.
            Assert.Equal(new[] { p2, p3, p1, p2 }, Show(4));

            // With a1 and p2 saved as the last shown, the next ticks continue with p3 and then
            // wrap to p1.
            Save(first.OID, a1.OID, p2);
            Assert.Equal(new[] { p3, p1 }, Show(2));
        }
    }
}
