/*
 * Drives the album program's main window the way a user would, then checks the result in three
 * places: the window's controls, the rows read back through the BizCategory, BizAlbum and BizPhoto
 * adapters, and the folders and files on disk. The private helpers wrap the repeated steps, such
 * as adding or selecting a category, dropping generated images and reading stored titles, so each
 * test reads as a sequence of user actions. Dialog answers are set up before the click that opens
 * the dialog. xUnit creates a new class instance for each test, so every test gets its own
 * MainWindow, and Dispose releases it afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MyAlbum.Controls;
using MyAlbum.DBAdapter;
using MyAlbum.Document;
using MyAlbum.UI;
using Xunit;

namespace MyAlbum.Tests
{
    public class MainWindowTests : IDisposable
    {
        private readonly MainWindow w = new MainWindow();

        public void Dispose()
        {
            w.Dispose();
        }

        /// <summary>
        /// The cast goes through the selected album control, so this throws a
        /// NullReferenceException when nothing is selected, for example after an album is deleted.
        /// </summary>
        private Album SelectedAlbum { get { return (Album)w.Albums.SelectedAlbum.AlbumModel; } }
        /// <summary>
        /// The current thumbnail is looked up by the form member name, so renaming that member
        /// breaks these tests only when they run.
        /// </summary>
        private Photo CurrentPhoto { get { return (Photo)MainWindow.Get<Thumbnail>(w.Form, "currentAlbumThumbnail").PhotoModel; } }

        private void AddCategory(string topic)
        {
            // The topic is given as the answer before the click, because the add handler asks for
            // it in a dialog.
            w.Answer(MainWindow.Type("textBox", topic));
            w.Click("addCategoryButton_Click");
        }

        private void SelectCategory(int row)
        {
            // The grid's current row is set and its row-select event is raised. Pump then runs the
            // pending UI work, so the album pane shows the chosen category before the next step.
            BZDataGrid grid = w.Control<BZDataGrid>("categoryDataGrid");
            grid.CurrentRowIndex = row;
            grid.FireRowSelectChanged(row);
            MainWindow.Pump();
        }

        private void DropFiles(params string[] titles)
        {
            // Each title becomes a red 160 by 120 image file, and that title is what later appears
            // as the photo's Title.
            w.DropFiles(w.Images(Color.Red, 160, 120, titles));
        }

        private string[] Titles()
        {
            // Titles come back in LoadPhotoes order, which the tests treat as the album's stored
            // sequence.
            return SelectedAlbum.LoadPhotoes().Cast<Photo>().Select(p => p.Title).ToArray();
        }

        [Fact]
        public void StartsOnANewDatabaseWithOneCategory()
        {
            // A fresh window must hold exactly one category, both in memory and in the database.
            // That category is selected at row 0 and has a folder inside the photo directory.
            Assert.Single(w.Main.Categories);
            Assert.Equal(1, BizCategory.GetCategoriesCount());
            Assert.Equal(0, w.Control<BZDataGrid>("categoryDataGrid").CurrentRowIndex);
            Assert.StartsWith(w.PhotoDir, w.Main.Categories[0].CategoryDir);
            Assert.True(Directory.Exists(w.Main.Categories[0].CategoryDir));
        }

        [Fact]
        public void CategoriesAreAddedRenamedReorderedAndDeletedWhenEmpty()
        {
            AddCategory("Travel");
            Assert.Equal(2, w.Main.Categories.Count);
            Category travel = w.Main.Categories[1];

            // The rename and the reorder both happen between BeginEdit and EndEdit. Giving Trips
            // SeqNo 1 moves it ahead of the default topic, so the same object is now at index 0
            // and is first in the stored order.
            travel.BeginEdit();
            travel.Topic = "Trips";
            travel.SeqNo = 1;
            travel.EndEdit();
            Assert.Same(travel, w.Main.Categories[0]);
            Assert.Equal(new[] { "Trips", "No topic" }, BizCategory.GetCategories().Cast<BizCategory>().Select(c => c.Topic));

            // After the reorder, row 1 is the default topic. Once it holds an album, the delete
            // leaves both categories in place even though an OK answer is queued.
            SelectCategory(1);
            w.AddAlbum("Summer");
            w.Answer(MainWindow.Press(DialogResult.OK));
            w.Click("deleteCategory_Click");
            Assert.Equal(2, BizCategory.GetCategoriesCount());

            // Row 0 is the empty Trips category, so this delete goes through and only the default
            // topic remains.
            SelectCategory(0);
            w.Click("deleteCategory_Click");
            Assert.Equal(new[] { "No topic" }, BizCategory.GetCategories().Cast<BizCategory>().Select(c => c.Topic));
            Assert.Single(w.Main.Categories);
        }

        [Fact]
        public void AlbumsAreAddedRenamedCoveredFlaggedAndDeleted()
        {
            Album album = w.AddAlbum("Summer");
            Assert.True(Directory.Exists(album.AlbumDir));
            Assert.Single(w.Albums.Controls);

            // The title and screen saver edits are stored at once, with no click or validation
            // step, as the reload from BizAlbum shows.
            w.Control<TextBox>("albumTitleTextBox").Text = "Winter";
            w.Control<CheckBox>("showAtScreenSaverCheckBox").Checked = false;
            BizAlbum stored = BizAlbum.LoadAlbum(album.OID);
            Assert.Equal("Winter", stored.Title);
            Assert.False(stored.ShowAtScreenSaver);

            DropFiles("red");
            w.Click("setImageButton_Click");
            // Only one pixel near the corner is sampled, and the colour test is loose, so
            // re-encoding or scaling of the cover still passes as long as it stays clearly red.
            Color cover = ((Bitmap)BizAlbum.LoadAlbum(album.OID).AlbumImage).GetPixel(5, 5);
            Assert.True(cover.R > 200 && cover.G < 60, cover.ToString());

            // After the Yes answer, nothing is selected, the category has no albums, the album
            // folder is gone and the photo list is empty.
            w.Answer(MainWindow.Press(DialogResult.Yes));
            w.Click("deleteAlbumButton_Click");
            Assert.Null(w.Albums.SelectedAlbum);
            Assert.Equal(0, BizAlbum.GetAlbumsCount(w.Main.Categories[0].OID));
            Assert.False(Directory.Exists(album.AlbumDir));
            Assert.Equal(0, w.Photoes.ThumbnailCount);
        }

        [Fact]
        public void AnAlbumsTitleIsDrawnOnItsControl()
        {
            AlbumControl album = w.AddAlbumControl("Summer");
            // The title band is everything above the topmost child control.
            int top = album.Controls.Cast<Control>().Min(c => c.Top);
            using (Bitmap drawn = new Bitmap(album.Width, album.Height))
            {
                album.DrawToBitmap(drawn, new Rectangle(Point.Empty, album.Size));
                int titlePixels = 0;
                for (int x = 0; x < drawn.Width; x++)
                    for (int y = 0; y < top; y++)
                    {
                        Color c = drawn.GetPixel(x, y);
                        // A pixel counts as title text when it is dark blue: red and green below
                        // 80 and blue above 100. More than 20 such pixels in the band means the
                        // title was painted there.
                        if (c.R < 80 && c.G < 80 && c.B > 100) titlePixels++;
                    }
                Assert.True(titlePixels > 20, titlePixels + " title pixels");
            }
        }

        [Fact]
        public void EachAlbumKeepsItsOwnTitleAndScreenSaverMark()
        {
            w.AddAlbum("Alpha");
            AlbumControl alpha = w.Albums.SelectedAlbum;
            w.AddAlbum("Beta");
            AlbumControl beta = w.Albums.SelectedAlbum;
            // Title and screen saver edits are made while different albums are selected. Selection
            // then moves back and forth, and ValidateChildren flushes any pending edit. The stored
            // rows must show each change only on the album it was made for, in creation order.
            w.Control<TextBox>("albumTitleTextBox").Text = "Beta 2";
            w.Select(alpha);
            w.Control<CheckBox>("showAtScreenSaverCheckBox").Checked = false;
            w.Select(beta);
            w.Select(alpha);
            w.Form.ValidateChildren();
            BizAlbum[] stored = BizAlbum.GetAlbums(w.Main.Categories[0].OID).Cast<BizAlbum>().ToArray();
            Assert.Equal(new[] { "Alpha", "Beta 2" }, stored.Select(a => a.Title));
            Assert.Equal(new[] { false, true }, stored.Select(a => a.ShowAtScreenSaver));
        }

        [Fact]
        public void AlbumOrderIsKeptAfterARestart()
        {
            w.AddAlbum("A");
            w.AddAlbum("B");
            w.AddAlbum("C");
            // With C selected, the left button swaps it with B.
            w.Click("leftButton_Click");
            // A new Category built from a freshly read BizCategory shows the stored order rather
            // than the window's copy.
            Assert.Equal(new[] { "A", "C", "B" }, new Category(w.Main.Categories[0].GetBizCategory()).Alubms.Cast<Album>().Select(a => a.Title));
            w.Click("rightButton_Click");
            Assert.Equal(new[] { "A", "B", "C" }, BizAlbum.GetAlbums(w.Main.Categories[0].OID).Cast<BizAlbum>().Select(a => a.Title));
        }

        [Fact]
        public void AnAlbumDroppedOnAnotherCategoryMovesThereWithItsPhotoes()
        {
            AddCategory("Travel");
            Album album = w.AddAlbum("Summer");
            DropFiles("red");
            string oldDir = album.AlbumDir;
            AlbumControl control = w.Albums.SelectedAlbum;

            // OnAlbumDropped is invoked by name with a category row index. Row 0 is the album's
            // own category, so the album stays selected.
            MainWindow.Call(w.Form, "OnAlbumDropped", 0, control);
            Assert.Same(control, w.Albums.SelectedAlbum);

            // Dropping on row 1 moves the album there. The test checks that its CategoryOID
            // changes, its old folder disappears, its photo file exists at the new path and it
            // leaves the current view.
            MainWindow.Call(w.Form, "OnAlbumDropped", 1, control);
            Assert.Equal(w.Main.Categories[1].OID, BizAlbum.LoadAlbum(album.OID).CategoryOID);
            Assert.False(Directory.Exists(oldDir));
            Assert.True(File.Exists(((Photo)album.LoadPhotoes()[0]).ImageFileFullPath));
            Assert.Null(w.Albums.SelectedAlbum);
        }

        [Fact]
        public void AnAlbumDroppedOnAnotherCategoryTakesItsLastPlaceAndMovesThere()
        {
            w.AddAlbum("Summer");
            AddCategory("Travel");
            SelectCategory(1);
            w.AddAlbum("Winter");
            SelectCategory(0);
            // Summer, from the default category, is dropped onto Travel, which already holds
            // Winter.
            MainWindow.Call(w.Form, "OnAlbumDropped", 1, w.Albums.GetDefaultAlbum());

            SelectCategory(1);
            List<BizAlbum> stored = BizAlbum.GetAlbums(w.Main.Categories[1].OID).Cast<BizAlbum>().ToList();
            Assert.Equal(new[] { "Winter", "Summer" }, stored.Select(a => a.Title));
            // The moved album is appended with SeqNo 2 after Winter's 1. Moving it left afterwards
            // must then work on those numbers.
            Assert.Equal(new[] { 1, 2 }, stored.Select(a => a.SeqNo));
            w.Select(w.Albums.Controls.Cast<AlbumControl>().Single(a => a.AlbumModel.Title == "Summer"));
            w.Click("leftButton_Click");
            Assert.Equal(new[] { "Summer", "Winter" }, BizAlbum.GetAlbums(w.Main.Categories[1].OID).Cast<BizAlbum>().Select(a => a.Title));
        }

        [Fact]
        public void LockingEncryptsThePhotoFilesAndUnlockingRestoresThem()
        {
            Album album = w.AddAlbum("Private");
            DropFiles("red");
            Photo photo = CurrentPhoto;
            string plain = photo.ImageFileFullPath;
            byte[] before = File.ReadAllBytes(plain);

            // The first answer fills both password boxes with the same text and then presses OK.
            // Unanswered must be zero afterwards, which shows the dialog consumed it.
            w.Answer(f => { ((TextBox)f.Controls.Find("confirmTextBox", true)[0]).Text = "secret"; MainWindow.Type("passwdTextBox", "secret")(f); },
                MainWindow.Press(DialogResult.OK));
            w.Click("lockUnlockAlbumButtonXP_Click");
            Assert.Equal(0, w.Unanswered);
            Assert.True(BizAlbum.LoadAlbum(album.OID).Locked);
            // The plain file is replaced by one with the encrypted extension whose first 16 bytes
            // differ. Photo.Picture must still decode it to the 160-pixel-wide image.
            Assert.False(File.Exists(plain));
            byte[] encrypted = File.ReadAllBytes(plain + MyAlbumMain.EncryptedFileNameExt);
            Assert.NotEqual(before.Take(16), encrypted.Take(16));
            using (Image picture = photo.Picture) Assert.Equal(160, picture.Width);

            // Changing the language re-reads the captions, and the lock button must now offer
            // Unlock.
            UILocalization.ChangeLanguage("en-US");
            Assert.Equal("Unlock", w.Control<ButtonXP>("lockUnlockAlbumButtonXP").Text);

            // Unlocking needs only an OK press. The original bytes must come back unchanged, and
            // the encrypted file must be gone.
            w.Answer(MainWindow.Press(DialogResult.OK));
            w.Click("lockUnlockAlbumButtonXP_Click");
            Assert.False(BizAlbum.LoadAlbum(album.OID).Locked);
            Assert.Equal(before, File.ReadAllBytes(plain));
            Assert.False(File.Exists(plain + MyAlbumMain.EncryptedFileNameExt));
        }

        [Fact]
        public void DroppedFilesBecomePhotoesOfTheAlbum()
        {
            Album album = w.AddAlbum("Summer");
            DropFiles("red", "green");
            DropFiles("blue");
            // The two drops append in drop order, giving three photos, each with its own file.
            Assert.Equal(new[] { "red", "green", "blue" }, Titles());
            Assert.Equal(3, w.Photoes.ThumbnailCount);
            foreach (Photo photo in album.LoadPhotoes()) Assert.True(File.Exists(photo.ImageFileFullPath));
            Thumbnail first = w.Photoes.GetFirstThumbnail();
            // The first thumbnail must have exactly one selection handler, which catches the
            // handler being subscribed again on a later drop.
            Assert.Single(((Delegate)MainWindow.Get<object>(first, "OnThumbnailSelected")).GetInvocationList());
            first.SelectThumbnail();
            Assert.Equal("red", CurrentPhoto.Title);
            Assert.NotNull(MainWindow.Get<Image>(w.Form, "currentPhoto"));
        }
    }
}
