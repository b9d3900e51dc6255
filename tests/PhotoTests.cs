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
            w.Answer(MainWindow.Type("textBox", "Summer"));
            w.Click("addAlbumButton_Click");
            album = (Album)Albums.SelectedAlbum.AlbumModel;
        }

        public void Dispose()
        {
            w.Dispose();
        }

        private AlbumListControl Albums { get { return w.Control<AlbumListControl>("albumList"); } }
        private ThumbnailList Photoes { get { return w.Control<ThumbnailList>("thumbnailList"); } }
        private Thumbnail Current { get { return MainWindow.Get<Thumbnail>(w.Form, "currentAlbumThumbnail"); } }

        private string Folder(params string[] titles)
        {
            string dir = Path.Combine(w.Db.Dir, "in");
            Directory.CreateDirectory(dir);
            for (int i = 0; i < titles.Length; i++)
            {
                string path = Path.Combine(dir, titles[i] + ".jpg");
                using (Bitmap b = TempDatabase.Picture(Color.FromArgb(50 * i, 100, 200), 160, 120)) b.Save(path, ImageFormat.Jpeg);
                File.SetLastWriteTime(path, new DateTime(2007, 1, 1).AddDays(i));
            }
            return dir;
        }

        private void DropFiles(params string[] titles)
        {
            string dir = Folder(titles);
            MainWindow.Call(w.Form, "OnFileDropped", Albums.SelectedAlbum, titles.Select(t => Path.Combine(dir, t + ".jpg")).ToArray());
            MainWindow.Pump();
            Photoes.GetFirstThumbnail().SelectThumbnail();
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
            File.WriteAllText(Path.Combine(dir, "broken.jpg"), "no image");
            MainWindow.Call(w.Form, "folderExpTreeControl_ExpTreeNodeSelected", dir, new CShItem(dir, false));
            ListView files = w.Control<ListView>("folderThumbnailListView");
            MainWindow.WaitFor(() => files.Items.Count == 3);

            w.Click("selectAllFolderThumbnailButton_Click");
            Assert.All(files.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
            w.Click("unselectAllFolderThumbnailButton_Click");
            Assert.Empty(w.Control<ThumbnailList>("folderThumbnailList").GetSelectedThumbnails());
            foreach (ListViewItem item in files.Items) item.Checked = item.SubItems[1].Text != "a.jpg";
            w.Click("addPhotoes2AlbumButtonXP_Click");

            Assert.Equal(new[] { "b", "c" }, Stored().OrderBy(t => t));
            Assert.Equal(Stored(), Shown(Photoes));
            Assert.All(album.LoadPhotoes().Cast<Photo>(), p => Assert.True(File.Exists(p.ImageFileFullPath)));
            Assert.Equal(new DateTime(2007, 1, 2), album.LoadPhotoes().Cast<Photo>().Single(p => p.Title == "b").TakenDateTime);
        }

        [Fact]
        public void TitleDateAndDescriptionEditsAreStored()
        {
            DropFiles("a", "b");
            w.Control<TextBox>("photoTitleTextBox").Text = "Beach";
            w.Control<TextBox>("photoDescTextBox").Text = "at noon";
            w.Control<DateTimePicker>("photoTakenDateTimePicker").Value = new DateTime(2001, 2, 3, 4, 5, 6);
            w.Click("showNextPhoto");

            BizPhoto stored = BizPhoto.GetPhotoes(album.OID)[0];
            Assert.Equal("Beach", stored.Title);
            Assert.Equal("at noon", stored.Description);
            Assert.Equal(new DateTime(2001, 2, 3, 4, 5, 6), stored.TakenDateTime);
            Assert.Equal("Beach", Photoes.GetFirstThumbnail().Text);
        }

        [Fact]
        public void PhotoesMoveUpAndDownAndSortByTitleAndDate()
        {
            DropFiles("b", "c", "a");
            w.Click("albumPhotoDownToolStripButton_Click");
            Assert.Equal(new[] { "c", "b", "a" }, Stored());
            Assert.Equal(new[] { "c", "b", "a" }, Shown(Photoes));
            w.Click("albumPhotoUpToolStripButton_Click");
            Assert.Equal(new[] { "b", "c", "a" }, Stored());

            w.Click("sortAlbumPhotoesByTitleAscendingToolStripMenuItem_Click");
            Assert.Equal(new[] { "a", "b", "c" }, Stored());
            w.Click("sortAlbumPhotoesByTitleDescendingToolStripMenuItem_Click");
            Assert.Equal(new[] { "c", "b", "a" }, Stored());
            w.Click("sortAlbumPhotoesByDateAscendingToolStripMenuItem_Click");
            Assert.Equal(new[] { "b", "c", "a" }, Stored());
            w.Click("sortAlbumPhotoesByDateDescendingToolStripMenuItem_Click");
            Assert.Equal(new[] { "a", "c", "b" }, Stored());
            Assert.Equal(new[] { "a", "c", "b" }, Shown(Photoes));
        }

        [Fact]
        public void PreviousAndNextWrapAndDeleteShowsTheNextPhoto()
        {
            DropFiles("a", "b", "c");
            w.Click("showPrevPhoto");
            Assert.Equal("c", Current.Text);
            w.Click("showNextPhoto");
            Assert.Equal("a", Current.Text);
            string file = ((Photo)Current.PhotoModel).ImageFileFullPath;

            w.Answer(MainWindow.Press(DialogResult.Yes));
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
            w.Control<CheckBox>("showImageInfoCheckBox").Checked = false;
            Assert.False(picture.ShowExifInfo);
            Assert.False(SystemSettings.Instance().ShowImageInformationAlbumForm);
            w.Control<CheckBox>("showImageInfoCheckBox").Checked = true;

            TabControl tabs = w.Control<TabControl>("mainTabControl");
            tabs.SelectedTab = w.Control<TabPage>("exifTabPage");
            MainWindow.Pump();
            ListView exif = (ListView)w.Control<ExifInfoControl>("exifInfoControl").Controls[0];
            Assert.Contains(exif.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text.Contains("Image Width") && i.SubItems[2].Text.StartsWith("160"));
        }

        [Fact]
        public void APhotoDraggedOntoAnotherAlbumMovesThere()
        {
            DropFiles("a", "b");
            AlbumControl source = Albums.SelectedAlbum;
            w.Answer(MainWindow.Type("textBox", "Winter"));
            w.Click("addAlbumButton_Click");
            AlbumControl target = Albums.SelectedAlbum;
            Albums.SelectAlbum(source);
            MainWindow.Pump();
            Thumbnail dragged = Photoes.GetFirstThumbnail();

            DragEventArgs drop = new DragEventArgs(new DataObject(dragged), 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Move);
            MainWindow.Call(target, "AlbumControl_DragDrop", target, drop);
            Assert.Equal(DragDropEffects.Move, drop.Effect);
            MainWindow.Call(dragged, "OnMovedToAnotherAlbum");

            Assert.Equal(new[] { "b" }, Stored());
            Assert.Equal(new[] { "b" }, Shown(Photoes));
            Photo moved = (Photo)((Album)target.AlbumModel).LoadPhotoes()[0];
            Assert.Equal("a", moved.Title);
            Assert.True(File.Exists(moved.ImageFileFullPath));
            Assert.Empty(Directory.GetFiles(album.AlbumDir, "*a*"));
        }
    }
}
