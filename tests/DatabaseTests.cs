/*
 * Tests the storage layer (categories, albums, photos, searches, system settings and compaction)
 * against a temporary database. xUnit builds a new instance of this class for every test, so each
 * test starts with its own TempDatabase, and Dispose releases it afterwards. The tests work
 * through the Biz objects and the DBManager.Instance() singleton. Some tests close and reopen the
 * database, or read the private table adapters by reflection, to check what was actually written
 * rather than what the objects hold in memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using MyAlbum.DBAdapter;
using Xunit;

namespace MyAlbum.Tests
{
    public class DatabaseTests : IDisposable
    {
        private readonly TempDatabase db = new TempDatabase();

        public void Dispose()
        {
            db.Dispose();
        }

        /// <summary>
        /// Creates a green picture, adds it as a photo, and disposes the bitmap as soon as AddPhoto
        /// returns, so the test depends on AddPhoto being done with the bitmap by then.
        /// </summary>
        private static BizPhoto AddPhoto(BizAlbum album, string title, string description, DateTime taken)
        {
            using (Bitmap picture = TempDatabase.Picture(Color.Green))
            {
                return album.AddPhoto(title, description, taken, picture);
            }
        }

        [Fact]
        public void CategoryAlbumPhotoRoundTripInTheDatabaseFolder()
        {
            BizCategory travel = new BizCategory();
            travel.Topic = "Travel";
            BizCategory family = new BizCategory();
            family.Topic = "Family";
            BizAlbum sea = travel.AddAlbum("Sea", TempDatabase.Picture(Color.Blue));
            BizAlbum hills = travel.AddAlbum("Hills", TempDatabase.Picture(Color.Blue));
            BizAlbum home = family.AddAlbum("Home", TempDatabase.Picture(Color.Blue));
            AddPhoto(sea, "Beach", null, new DateTime(2007, 5, 6, 7, 8, 9));
            AddPhoto(sea, "Boat", "a red boat", new DateTime(2008, 1, 1));

            Assert.True(File.Exists(Path.Combine(db.Dir, TempDatabase.Name)));
            // OIDs follow creation order starting at 1. SeqNo counts within each parent: the
            // categories get 1 and 2, Travel's albums get 1 and 2, and Family's first album starts
            // again at 1.
            Assert.Equal(new long[] { 1, 2 }, new[] { travel.OID, family.OID });
            Assert.Equal(new[] { 1, 2 }, new[] { travel.SeqNo, family.SeqNo });
            Assert.Equal(new[] { 1, 2, 1 }, new[] { sea.SeqNo, hills.SeqNo, home.SeqNo });

            // Closing and reopening the file makes the reads that follow come from what was
            // stored, not from the objects created above.
            DBManager.Instance().CloseDB();
            DBManager.Instance().OpenDB(db.Dir, TempDatabase.Name);
            ArrayList categories = BizCategory.GetCategories();
            Assert.Equal(new[] { "Travel", "Family" }, new[] { ((BizCategory)categories[0]).Topic, ((BizCategory)categories[1]).Topic });
            BizAlbum loaded = BizAlbum.LoadAlbum(sea.OID);
            Assert.Equal("Sea", loaded.Title);
            // A new album is stored with ShowAtScreenSaver on and Locked off.
            Assert.True(loaded.ShowAtScreenSaver);
            Assert.False(loaded.Locked);
            Assert.Equal(travel.OID, loaded.CategoryOID);
            List<BizPhoto> photoes = loaded.GetPhotoes();
            Assert.Equal(2, loaded.PhotoesCount);
            Assert.Equal(new[] { 1, 2 }, new[] { photoes[0].SeqNo, photoes[1].SeqNo });
            // A null description comes back as null, not as an empty string.
            Assert.Null(photoes[0].Description);
            Assert.Equal(new DateTime(2007, 5, 6, 7, 8, 9), photoes[0].TakenDateTime);
            Assert.Equal(64, photoes[1].Thumbnail.Width);
            // The 0xF0F0F0 mask drops alpha and the low four bits of each channel, so small JPEG
            // errors pass. For example, a pixel of 0x058207 masks to 0x008000, which is
            // Color.Green's 0x008000.
            Assert.Equal(Color.Green.ToArgb() & 0xF0F0F0, ((Bitmap)photoes[1].Thumbnail).GetPixel(10, 10).ToArgb() & 0xF0F0F0);

            loaded.Locked = true;
            // After these two calls the stored row has Locked set, and Family holds Home plus the
            // moved Sea, which makes two albums.
            loaded.MoveTo(family);
            Assert.True(BizAlbum.LoadAlbum(sea.OID).Locked);
            Assert.Equal(2, family.GetAlbumsCount());
        }

        [Fact]
        public void StoredImagesHoldExactlyTheirJpegBytes()
        {
            // A noisy picture gives a JPEG written in several pieces, so the stream's buffer grows
            // past the bytes written.
            Bitmap noisy = new Bitmap(400, 300);
            // The fixed seed makes the noise the same on every run.
            Random random = new Random(1);
            for (int y = 0; y < 300; y++)
                for (int x = 0; x < 400; x++)
                    noisy.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
            BizCategory travel = new BizCategory();
            travel.Topic = "Travel";
            BizAlbum sea = travel.AddAlbum("Sea", noisy);
            BizPhoto beach = sea.AddPhoto("Beach", null, new DateTime(2007, 5, 6), noisy);

            // The private table adapters are read by reflection so the raw stored byte arrays can
            // be checked directly, bypassing the Biz objects.
            System.Reflection.BindingFlags field = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            var albums = (MyAlbum.DBAdapter.AlbumDataSetTableAdapters.AlbumTableAdapter)typeof(DBManager).GetField("albumTableAdapter", field).GetValue(DBManager.Instance());
            var photoes = (MyAlbum.DBAdapter.AlbumDataSetTableAdapters.PhotoTableAdapter)typeof(DBManager).GetField("photoTableAdapter", field).GetValue(DBManager.Instance());
            byte[] albumImage = ((AlbumDataSet.AlbumRow)albums.GetAlbum(sea.OID).Rows[0]).imageData;
            byte[] thumbnail = ((AlbumDataSet.PhotoRow)photoes.GetPhotoesByAlbumOID(sea.OID).Rows[0]).thumbnailImageData;
            foreach (byte[] jpeg in new[] { albumImage, thumbnail })
            {
                // A JPEG ends with the FF D9 end-of-image marker, so any slack bytes after the
                // image data would fail this check.
                Assert.Equal(new byte[] { 0xFF, 0xD9 }, new[] { jpeg[jpeg.Length - 2], jpeg[jpeg.Length - 1] });
            }
            // The stored album image still decodes at the full 400-pixel width.
            Assert.Equal(400, BizAlbum.LoadAlbum(sea.OID).AlbumImage.Width);
        }

        [Fact]
        public void SearchByDateAndByTextJoinsAlbumAndCategory()
        {
            BizCategory travel = new BizCategory();
            travel.Topic = "Travel";
            BizAlbum sea = travel.AddAlbum("Sea", TempDatabase.Picture(Color.Blue));
            AddPhoto(sea, "Beach", null, new DateTime(2007, 5, 6));
            AddPhoto(sea, "Boat", "a SEA view", new DateTime(2007, 12, 31, 23, 0, 0));
            AddPhoto(sea, "Later", "nothing", new DateTime(2009, 1, 1));

            // The range catches Beach (6 May) and Boat (31 Dec at 23:00) but not Later (2009),
            // which gives 2. Each result also carries its album's title and its category's topic
            // and OID.
            List<BizPhotoExt> in2007 = DBManager.Instance().GetPhotoesByDate(new DateTime(2007, 1, 1), new DateTime(2007, 12, 31, 23, 59, 59));
            Assert.Equal(2, in2007.Count);
            Assert.Equal("Sea", in2007[0].AlbumTitle);
            Assert.Equal("Travel", in2007[0].CategoryTopic);
            Assert.Equal(travel.OID, in2007[0].CategoryOID);

            // The lower-case "sea" matches Boat's "a SEA view" but does not match Beach through
            // its album title "Sea". So the match ignores case and looks at the photo's own text.
            List<BizPhotoExt> byText = DBManager.Instance().GetPhotoesByText("sea");
            Assert.Single(byText);
            Assert.Equal("Boat", byText[0].Title);
            // Beach has no description, so this match comes from its title.
            Assert.Single(DBManager.Instance().GetPhotoesByText("Beach"));
            // An empty search text matches all three photos.
            Assert.Equal(3, DBManager.Instance().GetPhotoesByText("").Count);
        }

        [Fact]
        public void DeletingACategoryRemovesItsAlbumsAndPhotos()
        {
            BizCategory travel = new BizCategory();
            travel.Topic = "Travel";
            BizAlbum sea = travel.AddAlbum("Sea", TempDatabase.Picture(Color.Blue));
            BizPhoto beach = AddPhoto(sea, "Beach", null, new DateTime(2007, 5, 6));

            // Deleting the category also removes its album and that album's photos, as the next
            // four checks show.
            travel.Delete();

            Assert.Equal(0, BizCategory.GetCategoriesCount());
            Assert.Null(BizAlbum.LoadAlbum(sea.OID));
            Assert.Equal(0, BizPhoto.GetPhotoesCount(sea.OID));
            // A null search text gives an empty list, not null, once no photos remain.
            Assert.Empty(DBManager.Instance().GetPhotoesByText(null));
        }

        [Fact]
        public void SystemSettingsHoldSeveralRowsPerIdAndNullValues()
        {
            DBManager manager = DBManager.Instance();
            // An id with no rows gives null, not an empty setting.
            Assert.Null(manager.GetSystemSetting("soundFiles"));
            // The same id can hold several rows, and a setting may be stored with a null value.
            manager.AddSystemSetting("soundFiles", "a.wav");
            manager.AddSystemSetting("soundFiles", "b.wav");
            BizSystemSetting password = manager.AddSystemSetting("password", null);

            Assert.Null(manager.GetSystemSetting("password").Value);
            // Assigning Value stores it right away, because a fresh GetSystemSetting read sees it.
            password.Value = "secret";
            Assert.Equal("secret", manager.GetSystemSetting("password").Value);
            ArrayList sounds = manager.GetSystemSettings("soundFiles");
            Assert.Equal(new[] { "a.wav", "b.wav" }, new[] { ((BizSystemSetting)sounds[0]).Value, ((BizSystemSetting)sounds[1]).Value });
            ((BizSystemSetting)sounds[0]).Delete();
            // After deleting a.wav, the single-value lookup returns the remaining row.
            Assert.Equal("b.wav", manager.GetSystemSetting("soundFiles").Value);
            manager.DeleteSystemSettings("soundFiles");
            Assert.Empty(manager.GetSystemSettings("soundFiles"));
        }

        [Fact]
        public void CompressDatabaseKeepsTheDataAndLeavesNoBackup()
        {
            BizCategory travel = new BizCategory();
            travel.Topic = "Travel";
            travel.AddAlbum("Sea", TempDatabase.Picture(Color.Blue));

            // Compaction must leave no ".bak" file beside the database and must keep the category
            // and its album.
            DBManager.Instance().CompressDatabase();

            Assert.False(File.Exists(Path.Combine(db.Dir, TempDatabase.Name + ".bak")));
            Assert.Equal(1, BizCategory.GetCategoriesCount());
            Assert.Equal("Sea", ((BizAlbum)travel.GetAlbums()[0]).Title);
        }
    }
}
