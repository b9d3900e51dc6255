/*
 * End-to-end tests of the main form's buttons and menus, driven through the MainWindow helper on a
 * temporary database. Each test queues dialog answers with w.Answer before firing a handler by
 * name with w.Click, so the modal dialogs that handler opens are answered in that order.
 * w.Unanswered then tells whether every queued answer was used. AddAlbumWithPhotoes seeds an album
 * "Summer" whose photos are dated one day apart, which the date search depends on. xUnit makes a
 * new instance for each test, so each test has its own MainWindow, disposed in Dispose.
 */
using System;
using System.Collections;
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
    public class SystemTests : IDisposable
    {
        private readonly MainWindow w = new MainWindow();

        public void Dispose()
        {
            w.Dispose();
        }

        private Album AddAlbumWithPhotoes(params string[] titles)
        {
            // Photo i is dated 10 + i March 2007 at noon, so "sea", "hill" and "seaside" fall on
            // the 10th, 11th and 12th.
            Album album = w.AddAlbum("Summer");
            string[] files = w.Images(Color.Teal, 80, 60, titles);
            for (int i = 0; i < titles.Length; i++)
            {
                // The thumbnail is disposed after AddPhoto, while the image file comes from
                // w.Images.
                using (Bitmap thumbnail = TempDatabase.Picture(Color.Teal, 40, 30))
                    album.AddPhoto(titles[i], "about " + titles[i], new DateTime(2007, 3, 10 + i, 12, 0, 0), thumbnail, files[i]);
            }
            return album;
        }

        /// <summary>
        /// The confirmation box is filled directly, and the password box is left to
        /// MainWindow.Type.
        /// </summary>
        private static Action<Form> SetPassword(string password, string confirmation)
        {
            return f =>
            {
                ((TextBox)f.Controls.Find("confirmTextBox", true)[0]).Text = confirmation;
                MainWindow.Type("passwdTextBox", password)(f);
            };
        }

        private string[] Searched()
        {
            // Titles come back in the list's current order.
            return w.Control<ThumbnailList>("searchedThumbnailList").GetThumbnails().Cast<Thumbnail>().Select(t => t.Text).ToArray();
        }

        [Fact]
        public void SearchesByTextAndByDateAndStepsThroughTheResults()
        {
            AddAlbumWithPhotoes("sea", "hill", "seaside");
            // Closing the window with no text typed closes the dialog.
            SearchPhotoByTextDialog closed = new SearchPhotoByTextDialog();
            closed.Show();
            ((TextBox)closed.Controls.Find("searchTextBox", true)[0]).Text = "";
            MainWindow.Pump();
            closed.Close();
            Assert.True(closed.IsDisposed);

            // The answers are queued before the click because the handler opens the dialogs
            // itself.
            w.Answer(MainWindow.Type("searchTextBox", "sea"), MainWindow.Press(DialogResult.OK));
            w.Click("searchByTextButtonXP_Click");
            MainWindow.WaitFor(() => w.Unanswered == 0);
            // "sea" matches "sea" and "seaside" but not "hill", and the result is sorted because
            // the list order is not asserted until the sort below.
            Assert.Equal(new[] { "sea", "seaside" }, Searched().OrderBy(t => t));
            Assert.Equal("Summer", w.Control<TextBox>("searchedPhotoAlbumTitleTextBox").Text);

            w.Click("sortByTitleSearchedThumbnailToolStripMenuItem_Click");
            Assert.Equal(new[] { "sea", "seaside" }, Searched());
            // After the title sort, "next" moves from "sea" to "seaside".
            w.Click("showNextSearchedPhotoButtonXP_Click");
            Assert.Equal("seaside", w.Control<TextBox>("searchedPhotoTitleTextBox").Text);

            // Hill at noon on the 11th lies before the 18:00 start, and seaside at noon on the
            // 12th lies after the 01:00 end, yet both are expected while sea on the 10th is not,
            // so the search is expected to match by day.
            w.Answer(f =>
            {
                ((DateTimePicker)f.Controls.Find("fromDateTimePicker", true)[0]).Value = new DateTime(2007, 3, 11, 18, 0, 0);
                ((DateTimePicker)f.Controls.Find("toDateTimePicker", true)[0]).Value = new DateTime(2007, 3, 12, 1, 0, 0);
                ((Button)f.AcceptButton).PerformClick();
            }, MainWindow.Press(DialogResult.OK));
            w.Click("searchByDateButtonXP_Click");
            MainWindow.WaitFor(() => w.Unanswered == 0);
            Assert.Equal(new[] { "hill", "seaside" }, Searched().OrderBy(t => t));
        }

        [Fact]
        public void PasswordIsChangedAndTheUserLogsOutAndInAgain()
        {
            // Five answers are queued: a mismatched pair, OK on the message that follows, an empty
            // pair, OK again, and then a matching pair.
            w.Answer(SetPassword("one", "two"), MainWindow.Press(DialogResult.OK), SetPassword("", ""), MainWindow.Press(DialogResult.OK),
                SetPassword("secret", "secret"));
            w.Click("changePasswdButtonXP_Click");
            Assert.Equal(0, w.Unanswered);
            // Only the matching pair reaches the stored "password" setting.
            Assert.Equal("secret", DBManager.Instance().GetSystemSetting("password").Value);

            w.Answer(MainWindow.Press(DialogResult.OK));
            w.Click("logOutButtonXP_Click");
            Assert.False(w.Main.IsLogined());

            // The wrong password needs an OK on the message after it before the right one is
            // typed.
            w.Answer(MainWindow.Type("passwdTextBox", "wrong"), MainWindow.Press(DialogResult.OK), MainWindow.Type("passwdTextBox", "secret"));
            Assert.True(w.Main.Logined);
            Assert.Equal(0, w.Unanswered);
            Assert.True(w.Main.IsLogined());
        }

        [Fact]
        public void CompressingTheDatabaseKeepsTheAlbums()
        {
            Album album = AddAlbumWithPhotoes("sea");
            w.Answer(MainWindow.Press(DialogResult.OK));
            w.Click("compressDBButtonXP_Click");
            Assert.Equal(0, w.Unanswered);
            Assert.Equal("Summer", BizAlbum.LoadAlbum(album.OID).Title);
            Assert.Equal(1, BizPhoto.GetPhotoesCount(album.OID));
            // Compression must leave no .bak copy of the database behind.
            Assert.False(File.Exists(Path.Combine(w.Db.Dir, TempDatabase.Name + ".bak")));
        }

        [Fact]
        public void ThePhotoFolderMovesWithItsPhotoes()
        {
            Album album = AddAlbumWithPhotoes("sea");
            string target = Path.Combine(w.Db.Dir, "elsewhere");
            Directory.CreateDirectory(target);
            // SelectedPath is preset on the form's dialog component so the move handler gets
            // target as the chosen folder.
            MainWindow.Get<FolderBrowserDialog>(w.Form, "folderBrowserDialog").SelectedPath = target;
            w.Answer(MainWindow.Press(DialogResult.OK));
            w.Click("OnMovePhotoeDir");

            // Photos end up in a "photoes" folder under the target, and the old folder is removed.
            string moved = Path.Combine(target, "photoes");
            Assert.Equal(moved, DBManager.Instance().GetSystemSetting("PhotoDir").Value);
            Assert.Equal(moved, w.Control<TextBox>("currentPhotoDirectoryTextBox").Text);
            Assert.False(Directory.Exists(w.PhotoDir));
            Assert.True(File.Exists(((Photo)album.LoadPhotoes()[0]).ImageFileFullPath));
            Assert.StartsWith(moved, ((Photo)album.LoadPhotoes()[0]).ImageFileFullPath);
        }

        [Fact]
        public void OptionsAreKeptInTheSettings()
        {
            w.Control<TabControl>("mainTabControl").SelectedTab = w.Control<TabPage>("optionsTabPage");
            MainWindow.Pump();
            BZNumEdit level = w.Control<BZNumEdit>("photoCompressLevelNumEdit");
            Assert.Equal(SystemSettings.Instance().PhotoCompressLevel.ToString(), level.Text);
            // The new value always differs from the current one: 75 becomes 76, and anything else
            // becomes 75.
            long next = SystemSettings.Instance().PhotoCompressLevel == 75 ? 76 : 75;
            level.Text = next.ToString();
            // WriteValue pushes the typed text through the binding into SystemSettings without
            // leaving the control.
            level.DataBindings["LargeIntegerValue"].WriteValue();
            Assert.Equal(next, SystemSettings.Instance().PhotoCompressLevel);

            w.Control<CheckBox>("showExif4SearchedPhotoCheckBox").Checked = false;
            // Unchecking the box changes both the setting and the picture box's ShowExifInfo.
            Assert.False(SystemSettings.Instance().ShowImageInformationSearchedPhotoForm);
            Assert.False(w.Control<ScalablePictureBox>("searchedPhotoesScrollablePictureBox").ShowExifInfo);
            w.Control<CheckBox>("showExif4SearchedPhotoCheckBox").Checked = true;
        }

        [Fact]
        public void MenusFollowTheChosenLanguageWhichIsKept()
        {
            ToolStripMenuItem category = w.Control<ToolStripMenuItem>("toolStripMenuItemCategory");
            // The three arrays run in parallel by index: each language's menu click expects that
            // menu text and culture name.
            string[] languages = { "JP", "CN", "KR", "EN" };
            string[] expected = { "カテゴリ(&C)", "类别(&C)", "카테고리(&C)", "&Category" };
            string[] cultures = { "ja-JP", "zh-CN", "ko-KR", "en-US" };
            for (int i = 0; i < languages.Length; i++)
            {
                w.Click("toolStripMenuItemLang" + languages[i] + "_Click");
                Assert.Equal(expected[i], category.Text);
                Assert.Equal(cultures[i], SystemSettings.Instance().CurrentLanguage);
            }
        }

        [Fact]
        public void AboutBoxNamesTheProgramAndExitAsksFirst()
        {
            w.Click("toolStripMenuItemHelpVersion_Click");
            // Single also asserts that exactly one AboutBox is open.
            AboutBox about = Application.OpenForms.OfType<AboutBox>().Single();
            Assert.Equal("My Album", about.Controls.Find("labelProductName", true)[0].Text);
            Assert.StartsWith("Copyright", about.Controls.Find("labelCopyright", true)[0].Text);
            about.Close();

            // Answering No keeps the window open.
            w.Answer(MainWindow.Press(DialogResult.No));
            w.Click("toolStripMenuItemSystemExit_Click");
            Assert.True(w.Form.Visible);

            // A category renamed in the grid, its cell still open, is kept on exit.
            BZDataGrid grid = w.Control<BZDataGrid>("categoryDataGrid");
            // Column style 1 is the topic column, and row 0 holds the one category.
            DataGridTextBoxColumn topic = (DataGridTextBoxColumn)w.Control<DataGridTableStyle>("categoryDataGridTableStyle").GridColumnStyles[1];
            grid.CurrentCell = new DataGridCell(0, 1);
            grid.BeginEdit(topic, 0);
            ((DataGridTextBox)topic.TextBox).IsInEditOrNavigateMode = false;
            topic.TextBox.Text = "Trips";
            w.Answer(MainWindow.Press(DialogResult.Yes));
            w.Click("toolStripMenuItemSystemExit_Click");
            // Answering Yes closes the window, and the pending edit must be saved first.
            Assert.True(w.Form.IsDisposed || !w.Form.Visible);
            Assert.Equal("Trips", BizCategory.GetCategories().Cast<BizCategory>().Single().Topic);
        }
    }
}
