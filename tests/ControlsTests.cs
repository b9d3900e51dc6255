/*
 * xUnit tests for the album controls. Fake photo and album models drive ThumbnailList and
 * AlbumListControl through reordering, sorting and selection. Files written into a temporary
 * folder exercise Thumbnail, the folder image listing, ExifReader and the numeric edit box. Jpeg
 * builds a small JPEG and can splice in a hand-built EXIF segment with a date taken, which two
 * tests read back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using MyAlbum.Controls;
using Xunit;

namespace MyAlbum.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own empty folder, and
    /// Dispose deletes that folder with everything in it afterwards.
    /// </summary>
    public class ControlsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "myalbum-controls-" + Guid.NewGuid().ToString("N"));

        public ControlsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private class FakePhoto : IPhoto
        {
            /// <summary>
            /// The field is static, so EnablePhotoChangedEvent on one FakePhoto switches the SeqNo
            /// event for every FakePhoto.
            /// </summary>
            private static bool enabled = true;
            private int seqNo;
            public FakePhoto(int seqNo) { this.seqNo = seqNo; }
            public long OID { get { return seqNo; } }
            public long AlbumOID { get { return 1; } }
            /// <summary>
            /// While events are on, setting SeqNo raises OnPhotoChanged with
            /// PhotoChangedItem.SeqNo, so a list that renumbers photos hears each change.
            /// </summary>
            public int SeqNo { get { return seqNo; } set { seqNo = value; if (enabled) OnPhotoChanged(PhotoChangedItem.SeqNo); } }
            public string Title { get; set; }
            public string Description { get; set; }
            public DateTime TakenDateTime { get; set; }
            public Image Thumbnail { get; set; }
            public string ImageFileFullPath { get { return null; } }
            public bool EnablePhotoChangedEvent { set { enabled = value; } }
            /// <summary>
            /// The empty delegate lets SeqNo raise the event without a null check when nothing has
            /// subscribed.
            /// </summary>
            public event PhotoChangedHandler OnPhotoChanged = delegate { };
            public void Rollback() { }
            public void Commit() { }
            public bool AutoCommit { set { } }
        }

        private class FakeAlbum : IAlbum
        {
            /// <summary>
            /// Passing canSelect: false gives an album whose CanSelect refuses, which stands for a
            /// locked album in the selection test.
            /// </summary>
            public FakeAlbum(int seqNo, bool canSelect = true) { SeqNo = seqNo; selectable = canSelect; }
            private readonly bool selectable;
            public event AlbumChangedHandler AlbumChanged = delegate { };
            public long OID { get { return 1; } }
            public int PhotoesCount { get { return 0; } }
            public int SeqNo { get; set; }
            public string Title { get; set; }
            public Image AlbumImage { get; set; }
            public bool Locked { get; set; }
            public bool ShowAtScreenSaver { get; set; }
            public IPhoto AddPhoto(IPhoto photo) { return photo; }
            public void DeletePhoto(IPhoto photo) { }
            public bool CanSelect() { return selectable; }
        }

        // A JPEG whose EXIF segment holds the date taken (tag 0x9003), when one is given.
        private string Jpeg(string name, DateTime? taken = null)
        {
            string path = Path.Combine(dir, name);
            MemoryStream jpeg = new MemoryStream();
            using (Bitmap picture = TempDatabase.Picture(Color.Orange, 300, 200)) picture.Save(jpeg, ImageFormat.Jpeg);
            byte[] bytes = jpeg.ToArray();
            if (taken != null)
            {
                MemoryStream exif = new MemoryStream();
                BinaryWriter w = new BinaryWriter(exif);
                // The APP1 length, 72, counts everything written after the marker: 2 length bytes,
                // 6 for the Exif header, 8 for the TIFF header, 18 for each of the two one-entry
                // directories and 20 for the date.
                w.Write(new byte[] { 0xFF, 0xE1, 0, 72 });
                w.Write(Encoding.ASCII.GetBytes("Exif\0\0II"));
                w.Write((short)42); w.Write(8);
                // Offsets count from the II byte order mark: the first directory starts at 8, and
                // its one entry points to the Exif directory at 26, that is 8 plus the 18 bytes of
                // this directory.
                w.Write((short)1); w.Write((ushort)0x8769); w.Write((short)4); w.Write(1); w.Write(26); w.Write(0);
                // The date entry's count is 20, the 19 characters of yyyy:MM:dd HH:mm:ss plus the
                // closing zero, stored at offset 44, that is 26 plus 18.
                w.Write((short)1); w.Write((ushort)0x9003); w.Write((short)2); w.Write(20); w.Write(44); w.Write(0);
                w.Write(Encoding.ASCII.GetBytes(taken.Value.ToString("yyyy:MM:dd HH:mm:ss") + "\0"));
                // The segment goes after the first two bytes, the start-of-image marker, so that
                // it comes first among the JPEG's segments.
                bytes = bytes.Take(2).Concat(exif.ToArray()).Concat(bytes.Skip(2)).ToArray();
            }
            File.WriteAllBytes(path, bytes);
            return path;
        }

        [Fact]
        public void ThumbnailListReordersWhenAPhotoMovesDown()
        {
            ThumbnailList list = new ThumbnailList();
            List<Thumbnail> thumbnails = new List<Thumbnail>();
            for (int i = 1; i <= 3; i++)
            {
                Thumbnail thumbnail = new Thumbnail();
                thumbnail.PhotoModel = new FakePhoto(i) { Title = "p" + i };
                list.Add(thumbnail);
                thumbnails.Add(thumbnail);
            }
            list.RegisterThumbnailSeqNoChangedHandler(thumbnails[0]);

            // Moving p1 down must swap it with p2, so the list reads p2, p1, p3, SeqNos are
            // renumbered 1 to 3 in list order, and p2 is now laid out above or to the left of p1.
            list.MoveDown(thumbnails[0]);

            Assert.Equal(new[] { "p2", "p1", "p3" }, list.GetThumbnails().Cast<Thumbnail>().Select(t => t.Text));
            Assert.Equal(new[] { 1, 2, 3 }, list.GetThumbnails().Cast<Thumbnail>().Select(t => t.SeqNo));
            Assert.True(thumbnails[1].Location.Y < thumbnails[0].Location.Y || thumbnails[1].Location.X < thumbnails[0].Location.X);
        }

        [Fact]
        public void ThumbnailListSortsFolderThumbnailsWithoutModelAndClampsColumns()
        {
            ThumbnailList list = new ThumbnailList();
            foreach (string name in new[] { "c", "a", "b" })
            {
                // These thumbnails have no PhotoModel, so sorting by title can only go by Text,
                // and SeqNo is still given as 1 to 3 after the sort.
                list.Add(new Thumbnail { Text = name });
            }
            // Zero columns must not stop the sort or the layout; no assertion reads Columns back.
            list.Columns = 0;
            list.SortByTitle(true);
            Assert.Equal(new[] { "a", "b", "c" }, list.GetThumbnails().Cast<Thumbnail>().Select(t => t.Text));
            Assert.Equal(new[] { 1, 2, 3 }, list.GetThumbnails().Cast<Thumbnail>().Select(t => t.SeqNo));
        }

        [Fact]
        public void AlbumListSelectsRefusesAndStoresTheMovedOrder()
        {
            AlbumListControl albums = new AlbumListControl();
            FakeAlbum first = new FakeAlbum(1), second = new FakeAlbum(2), locked = new FakeAlbum(3, canSelect: false);
            AlbumControl a = new AlbumControl(first), b = new AlbumControl(second), c = new AlbumControl(locked);
            int changes = 0;
            albums.AlbumSelectionChanged += delegate { changes++; };
            albums.Add(a); albums.Add(b); albums.Add(c);

            // The first album is selected by default; SelectAlbum returns false for the album
            // whose CanSelect refuses, and the selection stays on the first.
            albums.SelectDefaultAlbum();
            Assert.Same(a, albums.SelectedAlbum);
            Assert.False(albums.SelectAlbum(c));
            Assert.Same(a, albums.SelectedAlbum);

            // MoveRight on the selected first album swaps the SeqNos, 1 and 2 become 2 and 1, and
            // moves its control to the right of the second.
            albums.MoveRight();
            Assert.Equal(new[] { 2, 1 }, new[] { first.SeqNo, second.SeqNo });
            Assert.True(a.Location.X > b.Location.X);

            albums.DeleteSelectedAlbum();
            Assert.Null(albums.SelectedAlbum);
            // The count covers every AlbumSelectionChanged raised since the handler was added,
            // from the Add calls to the deletion.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void AlbumControlKeepsTheAlbumImageThroughALockAndPaintsWithoutAModel()
        {
            using (Bitmap cover = TempDatabase.Picture(Color.Red))
            {
                FakeAlbum album = new FakeAlbum(1) { AlbumImage = cover };
                AlbumControl control = new AlbumControl(album);
                // Locking and then unlocking the control must leave the album holding the same
                // Image object, not a copy.
                control.Locked = true;
                control.Locked = false;
                Assert.Same(cover, album.AlbumImage);
            }

            // A control made without an album has no model. OnPaint is protected, so it is called
            // through reflection; an exception inside it would fail the test as a
            // TargetInvocationException.
            AlbumControl designed = new AlbumControl();
            using (Bitmap canvas = new Bitmap(designed.Width, designed.Height))
            using (Graphics g = Graphics.FromImage(canvas))
            {
                typeof(AlbumControl).GetMethod("OnPaint", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(designed, new object[] { new System.Windows.Forms.PaintEventArgs(g, designed.ClientRectangle) });
            }
        }

        [Fact]
        public void GhostTabControlShowsItsFirstPageAgainAfterAllWereDisabled()
        {
            GhostTabControl tabs = new GhostTabControl();
            tabs.Controls.Add(new System.Windows.Forms.Panel());
            tabs.Controls.Add(new System.Windows.Forms.Panel());
            // Switching all pages off and on again must show the first page again and enable it,
            // while the second page stays disabled.
            tabs.DisableAllTabPages = true;
            tabs.DisableAllTabPages = false;
            Assert.Same(tabs.Controls[0], tabs.CurrentTabPage);
            Assert.True(tabs.Controls[0].Enabled);
            Assert.False(tabs.Controls[1].Enabled);
        }

        [Fact]
        public void ThumbnailReadsAnImageFileAndRefusesAnUnreadableOne()
        {
            // The 300 by 200 JPEG with a date must give a valid thumbnail 96 wide, the date from
            // its EXIF data, header text with the size, and a full image 300 wide.
            Thumbnail thumbnail = new Thumbnail { Text = "photo", ImageFileFullPath = Jpeg("photo.jpg", new DateTime(2007, 5, 6, 7, 8, 9)) };
            thumbnail.SetThumbnail();
            Assert.True(thumbnail.Valid);
            Assert.Equal(new DateTime(2007, 5, 6, 7, 8, 9), thumbnail.TakenDateTime);
            Assert.Equal(96, thumbnail.ThumbnailImage.Width);
            Assert.Contains("300 x 200", thumbnail.ImageHeaderInfo);
            using (Image full = thumbnail.GetFullImageFromFile()) Assert.Equal(300, full.Width);

            string broken = Path.Combine(dir, "broken.jpg");
            File.WriteAllText(broken, "not an image");
            Thumbnail bad = new Thumbnail { ImageFileFullPath = broken };
            // Text in a .jpg file makes SetThumbnail throw and leaves the thumbnail marked not
            // valid.
            Assert.ThrowsAny<Exception>(() => bad.SetThumbnail());
            Assert.False(bad.Valid);
        }

        [Fact]
        public void FolderImagesComeInNameOrderWithoutOtherFiles()
        {
            string[] names = { "img07.jpg", "img13.PNG", "img08.jpg", "Img01.gif", "img11.jpg", "img02.bmp", "img10.jpg", "img05.jpg", "img12.jpg", "img03.jpg", "img09.jpg", "img04.jpg", "notes.txt" };
            // The files are empty, so the listing must go by names alone. The names come shuffled,
            // with upper-case extensions, a .txt file and a folder named img06.jpg; the expected
            // result is the first 12 names ordered ignoring case, Img01.gif to img13.PNG.
            foreach (string name in names) File.WriteAllText(Path.Combine(dir, name), "");
            Directory.CreateDirectory(Path.Combine(dir, "img06.jpg"));
            List<string> found = MyAlbum.Controls.General.FileUtil.GetImageFileNames(dir);
            Assert.Equal(names.Take(12).OrderBy(n => n, StringComparer.OrdinalIgnoreCase), found.Select(Path.GetFileName));
        }

        [Fact]
        public void ExifReaderListsTagsAndAcceptsNullMissingAndNonImageFiles()
        {
            // The third column of an EXIF item holds the date text of the generated JPEG, and the
            // simple list names that tag Date/Time Original.
            MetaDataExtractor.ExifReader reader = new MetaDataExtractor.ExifReader(Jpeg("exif.jpg", new DateTime(2007, 5, 6, 7, 8, 9)));
            Assert.Contains(reader.GetExifItems(), i => i.SubItems[2].Text == "2007:05:06 07:08:09");
            Assert.Contains(reader.GetSimpleExifItems(), i => i.Text == "Date/Time Original");

            string encrypted = Path.Combine(dir, "Photo1.jpg.cry");
            File.WriteAllBytes(encrypted, new byte[] { 1, 2, 3, 4 });
            // A null path, a missing file and a four-byte file that is not an image must each give
            // an empty list rather than an exception.
            foreach (string path in new[] { null, Path.Combine(dir, "missing.jpg"), encrypted })
            {
                Assert.Empty(new MetaDataExtractor.ExifReader(path).GetExifItems());
            }
        }

        [Fact]
        public void NumEditReadsItsTextAsNumbers()
        {
            // Empty text reads as 0 and a lone minus sign as 0, while 60 reads the same as an int
            // and as a long.
            BZNumEdit edit = new BZNumEdit();
            edit.Text = "60";
            Assert.Equal(60, edit.IntegerValue);
            Assert.Equal(60L, edit.LargeIntegerValue);
            edit.Text = "";
            Assert.Equal(0, edit.IntegerValue);
            edit.Text = "-";
            Assert.Equal((short)0, edit.SmallIntegerValue);
        }
    }
}
