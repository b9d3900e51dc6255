using System;
using System.Drawing;
using System.IO;
using MyAlbum.DBAdapter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyAlbum.Tests
{
    /// <summary>
    /// A temp folder with a new database opened in it through DBManager, closed and removed after
    /// the test.
    /// </summary>
    public class TempDatabase : IDisposable
    {
        public readonly string Dir;
        public const string Name = "album.db";

        public TempDatabase()
        {
            Dir = Path.Combine(Path.GetTempPath(), "myalbum-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            DBManager.Instance().OpenDB(Dir, Name);
        }

        public static Bitmap Picture(Color color, int width = 64, int height = 48)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }

        public void Dispose()
        {
            DBManager.Instance().CloseDB();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}

namespace MyAlbum.Tests
{
    public static class TestPaths
    {
        /// <summary>The checkout's root folder, found above the test's output folder.</summary>
        public static string Root
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(dir.FullName, "006_MyAlbum"))) dir = dir.Parent;
                return dir.FullName;
            }
        }
    }
}
