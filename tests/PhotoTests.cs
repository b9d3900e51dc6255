/*
 * Tests the photo side of the main window on an album that the constructor adds. The areas covered
 * are adding photos from the folder tab or by dropping files, editing, reordering, sorting and
 * navigation, the EXIF view, dragging photos to another album, and moving files in and out of a
 * locked album. The helpers generate titled image files; Stored reads the photo titles in database
 * order and Shown reads the thumbnail captions, so tests can check that the two agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExpTreeLib;
using MyAlbum.Controls;
using MyAlbum.DBAdapter;
using MyAlbum.Document;
using MyAlbum.UI;
using Xunit;

namespace MyAlbum.Tests
{
    public class PhotoTests : IDisposable
    {
        private readonly MainWindow w = new MainWindow();
        private readonly Album album;

        public PhotoTests()
        {
            // Each test starts with this one empty album, because xUnit runs the constructor once
            // per test.
            album = w.AddAlbum("Summer");
        }

        public void Dispose()
        {
            w.Dispose();
        }

        private Thumbnail Current { get { return MainWindow.Get<Thumbnail>(w.Form, "currentAlbumThumbnail"); } }

        private string Folder(params string[] titles)
        {
            // Only the directory of the generated files is returned, for tests that browse the
            // folder rather than drop the files.
            return Path.GetDirectoryName(w.Images(Color.SteelBlue, 160, 120, titles)[0]);
        }

        private void DropFiles(params string[] titles)
        {
            w.DropFiles(w.Images(Color.SteelBlue, 160, 120, titles));
        }

        private string[] Stored()
        {
            return album.LoadPhotoes().Cast<Photo>().Select(p => p.Title).ToArray();
        }

        private string[] Shown(ThumbnailList list)
        {
            return list.GetThumbnails().Cast<Thumbnail>().Select(t => t.Text).ToArray();
        }

        [Fact]
        public void PhotoesAreAddedFromTheFolderTab()
        {
            string dir = Folder("a", "b", "c");
            // broken.jpg is not a valid image, so the list is expected to settle at three items,
            // not four. WaitFor is used because the folder view fills in over time.
            File.WriteAllText(Path.Combine(dir, "broken.jpg"), "no image");
            MainWindow.Call(w.Form, "folderExpTreeControl_ExpTreeNodeSelected", dir, new CShItem(dir, false));
            ListView files = w.Control<ListView>("folderThumbnailListView");
            MainWindow.WaitFor(() => files.Items.Count == 3);

            w.Click("selectAllFolderThumbnailButton_Click");
            Assert.All(files.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
            w.Click("unselectAllFolderThumbnailButton_Click");
            Assert.Empty(w.Control<ThumbnailList>("folderThumbnailList").GetSelectedThumbnails());
            // Every item except a.jpg is checked, going by the file name in the second column, so
            // only b and c are added.
            foreach (ListViewItem item in files.Items) item.Checked = item.SubItems[1].Text != "a.jpg";
            w.Click("addPhotoes2AlbumButtonXP_Click");

            // The stored titles are sorted before comparing, so the test does not depend on the
            // order of adding. The shown thumbnails must still match the stored order exactly.
            Assert.Equal(new[] { "b", "c" }, Stored().OrderBy(t => t));
            Assert.Equal(Stored(), Shown(w.Photoes));
            Assert.All(album.LoadPhotoes().Cast<Photo>(), p => Assert.True(File.Exists(p.ImageFileFullPath)));
            Assert.Equal(new DateTime(2007, 1, 2), album.LoadPhotoes().Cast<Photo>().Single(p => p.Title == "b").TakenDateTime);
        }

        [Fact]
        public void TheSelectedPhotoIsDrawnOnTheScreenAtOnceLargeOrSmall()
        {
            // One picture larger and one smaller than the box check that both sizes are painted
            // right after selection.
            w.DropFiles(w.Images(Color.Red, 320, 240, "large").Concat(w.Images(Color.Blue, 160, 120, "small")).ToArray());
            PictureBox picture = w.Control<ScalablePictureBox>("albumScrollablePictureBox").PictureBox;
            foreach (Thumbnail thumbnail in w.Photoes.GetThumbnails())
            {
                w.Select(thumbnail);
                Color expected = thumbnail.Text == "large" ? Color.Red : Color.Blue;
                using (Bitmap screen = new Bitmap(1, 1))
                {
                    using (Graphics g = Graphics.FromImage(screen))
                    {
                        // A single screen pixel near the bottom centre of the box is copied. Red
                        // and blue must fall within 60 in total; for example, a drawn red of
                        // (250,0,5) gives 5+5=10.
                        g.CopyFromScreen(picture.PointToScreen(new Point(picture.Width / 2, picture.Height - 10)), Point.Empty, screen.Size);
                    }
                    Color drawn = screen.GetPixel(0, 0);
                    Assert.True(Math.Abs(drawn.R - expected.R) + Math.Abs(drawn.B - expected.B) < 60, thumbnail.Text + " drawn as " + drawn);
                }
            }
        }

        [Fact]
        public void TheFolderTabsStatusBarReportsTheSelectedFileAsLoaded()
        {
            string dir = Folder("a", "b");
            MainWindow.Call(w.Form, "folderExpTreeControl_ExpTreeNodeSelected", dir, new CShItem(dir, false));
            w.Control<TabControl>("detailTabControl").SelectedTab = w.Control<TabPage>("folderTabPage");
            ListView files = w.Control<ListView>("folderThumbnailListView");
            MainWindow.WaitFor(() => files.Items.Count == 2);
            // Selecting the last folder thumbnail, b.jpg, with the folder tab shown must set the
            // file name panel to "Loaded: " followed by its full path.
            w.Select(w.Control<ThumbnailList>("folderThumbnailList").GetThumbnails().Cast<Thumbnail>().Last());
            Assert.Equal("Loaded: " + Path.Combine(dir, "b.jpg"), w.Control<StatusBarPanel>("sbpnlFileName").Text);
        }

        [Fact]
        public void TitleDateAndDescriptionEditsAreStored()
        {
            DropFiles("a", "b");
            // These edits apply to the first photo. Moving to the next photo is what stores them,
            // and the first thumbnail's caption must then show the new title.
            w.Control<TextBox>("photoTitleTextBox").Text = "Beach";
            w.Control<TextBox>("photoDescTextBox").Text = "at noon";
            w.Control<DateTimePicker>("photoTakenDateTimePicker").Value = new DateTime(2001, 2, 3, 4, 5, 6);
            w.Click("showNextPhoto");

            BizPhoto stored = BizPhoto.GetPhotoes(album.OID)[0];
            Assert.Equal("Beach", stored.Title);
            Assert.Equal("at noon", stored.Description);
            Assert.Equal(new DateTime(2001, 2, 3, 4, 5, 6), stored.TakenDateTime);
            Assert.Equal("Beach", w.Photoes.GetFirstThumbnail().Text);
        }

        [Fact]
        public void EachPhotoKeepsItsOwnTitleDateAndDescription()
        {
            DropFiles("a", "b", "c");
            Thumbnail[] shown = w.Photoes.GetThumbnails().Cast<Thumbnail>().ToArray();
            // The description and date are edited on photo 0 and the title on photo 2, with
            // selection moves in between. Each row must keep only its own changes, while photo b
            // keeps its generated title and date.
            w.Control<TextBox>("photoTitleTextBox").Text = "Beach";
            w.Control<TextBox>("photoDescTextBox").Text = "at noon";
            w.Control<DateTimePicker>("photoTakenDateTimePicker").Value = new DateTime(2001, 2, 3);
            w.Select(shown[1]);
            w.Select(shown[2]);
            w.Control<TextBox>("photoTitleTextBox").Text = "Hill";
            w.Select(shown[0]);
            w.Form.ValidateChildren();
            List<BizPhoto> stored = BizPhoto.GetPhotoes(album.OID);
            Assert.Equal(new[] { "Beach", "b", "Hill" }, stored.Select(p => p.Title));
            Assert.Equal("at noon", stored[0].Description);
            Assert.DoesNotContain("at noon", stored.Skip(1).Select(p => p.Description));
            Assert.Equal(new[] { new DateTime(2001, 2, 3), new DateTime(2007, 1, 2), new DateTime(2007, 1, 3) }, stored.Select(p => p.TakenDateTime));
        }

        [Fact]
        public void PhotoesMoveUpAndDownAndSortByTitleAndDate()
        {
            DropFiles("b", "c", "a");
            // After the drop the first photo, b, is selected. Down moves it after c, and Up moves
            // it back.
            w.Click("albumPhotoDownToolStripButton_Click");
            Assert.Equal(new[] { "c", "b", "a" }, Stored());
            Assert.Equal(new[] { "c", "b", "a" }, Shown(w.Photoes));
            w.Click("albumPhotoUpToolStripButton_Click");
            Assert.Equal(new[] { "b", "c", "a" }, Stored());

            w.Click("sortAlbumPhotoesByTitleAscendingToolStripMenuItem_Click");
            Assert.Equal(new[] { "a", "b", "c" }, Stored());
            w.Click("sortAlbumPhotoesByTitleDescendingToolStripMenuItem_Click");
            Assert.Equal(new[] { "c", "b", "a" }, Stored());
            // The date sorts follow the dates of the generated files, where b is oldest and a
            // newest, so ascending gives b, c, a.
            w.Click("sortAlbumPhotoesByDateAscendingToolStripMenuItem_Click");
            Assert.Equal(new[] { "b", "c", "a" }, Stored());
            w.Click("sortAlbumPhotoesByDateDescendingToolStripMenuItem_Click");
            Assert.Equal(new[] { "a", "c", "b" }, Stored());
            Assert.Equal(new[] { "a", "c", "b" }, Shown(w.Photoes));
        }

        [Fact]
        public void PreviousAndNextWrapAndDeleteShowsTheNextPhoto()
        {
            DropFiles("a", "b", "c");
            // Previous from the first photo wraps to the last one, c, and Next from there wraps
            // back to a.
            w.Click("showPrevPhoto");
            Assert.Equal("c", Current.Text);
            w.Click("showNextPhoto");
            Assert.Equal("a", Current.Text);
            string file = ((Photo)Current.PhotoModel).ImageFileFullPath;

            w.Answer(MainWindow.Press(DialogResult.Yes));
            // Deleting a renumbers the rest to SeqNo 1 and 2, removes a's file and makes b
            // current, with its image shown.
            w.Click("deletePhotoButton_Click");
            Assert.Equal(new[] { "b", "c" }, Stored());
            Assert.Equal(new[] { 1, 2 }, BizPhoto.GetPhotoes(album.OID).Select(p => p.SeqNo));
            Assert.False(File.Exists(file));
            Assert.Equal("b", Current.Text);
            Assert.NotNull(w.Control<ScalablePictureBox>("albumScrollablePictureBox").Image);
        }

        [Fact]
        public void ExifTabAndInformationOverlayFollowTheCurrentPhoto()
        {
            DropFiles("a");
            ScalablePictureBox picture = w.Control<ScalablePictureBox>("albumScrollablePictureBox");
            Assert.True(picture.ShowExifInfo);
            // The checkbox drives both the overlay flag and the saved setting. It is switched back
            // on afterwards, because that setting lives in SystemSettings.Instance rather than in
            // this window.
            w.Control<CheckBox>("showImageInfoCheckBox").Checked = false;
            Assert.False(picture.ShowExifInfo);
            Assert.False(SystemSettings.Instance().ShowImageInformationAlbumForm);
            w.Control<CheckBox>("showImageInfoCheckBox").Checked = true;

            TabControl tabs = w.Control<TabControl>("mainTabControl");
            // The EXIF tab is selected and the UI is pumped before the list is read. The image
            // width row's value must start with 160.
            tabs.SelectedTab = w.Control<TabPage>("exifTabPage");
            MainWindow.Pump();
            ListView exif = (ListView)w.Control<ExifInfoControl>("exifInfoControl").Controls[0];
            Assert.Contains(exif.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text.Contains("Image Width") && i.SubItems[2].Text.StartsWith("160"));
        }

        [Fact]
        public void PhotoesDraggedWithTheMouseOntoAnotherAlbumMoveThereWithTheirFiles()
        {
            DropFiles("a", "b", "c");
            AlbumControl source = w.Albums.SelectedAlbum;
            AlbumControl target = w.AddAlbumControl("Winter");
            w.Select(source);
            // Each pass drags the current first thumbnail onto the upper quarter of the target
            // album and waits until the source list has shrunk by one. The three passes therefore
            // move a, b and c in that order.
            for (int left = 2; left >= 0; left--)
            {
                Thumbnail dragged = w.Photoes.GetFirstThumbnail();
                MainWindow.Drag(dragged, new Point(dragged.Width / 2, 30), target, new Point(target.Width / 2, target.Height / 4));
                MainWindow.WaitFor(() => w.Photoes.GetThumbnails().Count == left);
            }

            Assert.Empty(Stored());
            // Afterwards the source album must have no rows and no files, and the target must hold
            // all three titles with their files present.
            Assert.Empty(Directory.GetFiles(album.AlbumDir));
            ArrayList moved = ((Album)target.AlbumModel).LoadPhotoes();
            Assert.Equal(new[] { "a", "b", "c" }, moved.Cast<Photo>().Select(p => p.Title));
            Assert.All(moved.Cast<Photo>(), p => Assert.True(File.Exists(p.ImageFileFullPath), p.Title + " has no file"));
        }

        [Fact]
        public void APhotoMovedBetweenALockedAndAnUnlockedAlbumStaysReadable()
        {
            DropFiles("a");
            Photo photo = (Photo)album.LoadPhotoes()[0];
            Album locked = w.AddAlbum("Winter");
            // Locked is set on the model directly, with no password dialog. MoveTo then gives the
            // path the encrypted extension, and Picture still decodes to width 160.
            locked.Locked = true;
            photo.MoveTo(locked);
            Assert.EndsWith(MyAlbumMain.EncryptedFileNameExt, photo.ImageFileFullPath);
            using (Image picture = photo.Picture) Assert.Equal(160, picture.Width);
            // Moving the photo back restores a .jpg path that decodes the same way.
            photo.MoveTo(album);
            Assert.EndsWith(".jpg", photo.ImageFileFullPath);
            using (Image picture = photo.Picture) Assert.Equal(160, picture.Width);
        }

        [Fact]
        public void SortingByDateFollowsAnEditedDate()
        {
            DropFiles("a", "b", "c");
            w.Select(w.Photoes.GetLastThumbnail());
            // The last photo, c, gets the earliest date, and selecting another photo stores that
            // date. Ascending date order then puts c first, followed by a and b.
            w.Control<DateTimePicker>("photoTakenDateTimePicker").Value = new DateTime(2000, 1, 1);
            w.Select(w.Photoes.GetFirstThumbnail());
            w.Click("sortAlbumPhotoesByDateAscendingToolStripMenuItem_Click");
            Assert.Equal(new[] { "c", "a", "b" }, Stored());
        }
    }
}
