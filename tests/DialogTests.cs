/*
 * Drives the real main window through the MainWindow helper to test the slide show, photo editing,
 * printing, screen saver setup and date search dialogs. Each test gets a window holding album
 * "Summer" with three grey photos a, b and c, with a selected. Tests call event handlers by name,
 * queue the answers for the modal dialogs those handlers open, and read private fields by
 * reflection. Checking Unanswered against 0 shows that every queued answer was used by a dialog.
 */
using System;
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
    public class DialogTests : IDisposable
    {
        private readonly MainWindow w = new MainWindow();
        private readonly Album album;

        /// <summary>
        /// The three photos are 200 by 100 pixels in grey 100, with file dates a day apart in the
        /// order a, b, c. DropFiles leaves a selected.
        /// </summary>
        public DialogTests()
        {
            album = w.AddAlbum("Summer");
            w.DropFiles(w.Images(Color.FromArgb(100, 100, 100), 200, 100, "a", "b", "c"));
        }

        public void Dispose()
        {
            w.Dispose();
        }

        [Fact]
        public void SlideShowStepsFromTheCurrentPhotoAndStopsAtTheEnd()
        {
            // With repeat off, the show stops at the last photo instead of wrapping to the first.
            SystemSettings.Instance().SlideShowRepeat = false;
            SystemSettings.Instance().UseTransitionEffectSlideShowForm = true;
            // Selecting b first shows that the slide show starts from the current photo, not from
            // the album's first.
            w.Click("showNextPhoto");
            w.Click("showSlideButton_Click");
            SlideShowForm show = Application.OpenForms.OfType<SlideShowForm>().Single();
            MainWindow.Pump(300);
            Assert.Equal("b", MainWindow.Get<string>(show, "currentTitle"));

            // Calling the tick handler directly advances one photo without waiting for the timer
            // interval. A tick with transitions on leaves an effect running, and the effect field
            // is cleared once it has finished.
            MainWindow.Call(show, "OnSlideTimerTick", null, EventArgs.Empty);
            Assert.Equal("c", MainWindow.Get<string>(show, "currentTitle"));
            Assert.NotNull(MainWindow.Get<object>(show, "effect"));
            MainWindow.WaitFor(() => MainWindow.Get<object>(show, "effect") == null);

            // A tick at the last photo with repeat off keeps c on screen and turns the slide timer
            // off.
            MainWindow.Call(show, "OnSlideTimerTick", null, EventArgs.Empty);
            Assert.Equal("c", MainWindow.Get<string>(show, "currentTitle"));
            Assert.False(MainWindow.Get<Timer>(show, "slideTimer").Enabled);
            show.Close();
        }

        [Fact]
        public void EditedPhotoIsCroppedBrightenedAndWrittenEncryptedInALockedAlbum()
        {
            // The first answer fills in both password boxes with "pw" and accepts. The second
            // answer presses OK on the dialog that comes after. Locking then moves the photos into
            // encrypted files.
            w.Answer(f =>
            {
                ((TextBox)f.Controls.Find("confirmTextBox", true)[0]).Text = "pw";
                MainWindow.Type("passwdTextBox", "pw")(f);
            }, MainWindow.Press(DialogResult.OK));
            w.Click("lockUnlockAlbumButtonXP_Click");
            Photo photo = (Photo)w.Photoes.GetFirstThumbnail().PhotoModel;
            Assert.EndsWith(MyAlbumMain.EncryptedFileNameExt, photo.ImageFileFullPath);

            // The edit dialog gets brightness 80 and a crop to the left half of the picture, then
            // is accepted. Cropping turns 200 by 100 into 100 by 100, and the brightness lifts the
            // grey 100 above 130.
            w.Answer(f =>
            {
                ((TrackBar)f.Controls.Find("brightnessTrackBar", true)[0]).Value = 80;
                SelectTracker tracker = MainWindow.Get<SelectTracker>(f, "selectTracker");
                Rectangle bounds = tracker.BoundRectangle;
                tracker.TrackerRectangle = new Rectangle(bounds.X, bounds.Y, bounds.Width / 2, bounds.Height);
                ((Button)f.Controls.Find("cropButton", true)[0]).PerformClick();
                ((Button)f.AcceptButton).PerformClick();
            });
            w.Click("editPhotoButton_Click");
            Assert.Equal(0, w.Unanswered);

            // Picture is read back from the encrypted file, so this also checks that the edited
            // image was written there.
            using (Bitmap picture = (Bitmap)photo.Picture)
            {
                Assert.Equal(100, picture.Width);
                Assert.True(picture.GetPixel(50, 50).R > 130, picture.GetPixel(50, 50).ToString());
            }
            // The thumbnail stored in the database is rebuilt from the cropped picture, and the
            // main window's current photo shows the new width.
            Assert.Equal(80, BizPhoto.GetPhotoes(album.OID)[0].Thumbnail.Height);
            Assert.Equal(100, MainWindow.Get<Image>(w.Form, "currentPhoto").Width);
        }

        [Fact]
        public void APhotoDarkenedByBrightnessKeepsItsHue()
        {
            // Adding the album selects it, so "g" is dropped into Green and becomes the photo
            // being edited.
            Album green = w.AddAlbum("Green");
            w.DropFiles(w.Images(Color.FromArgb(30, 160, 60), 200, 100, "g"));
            w.Answer(f =>
            {
                ((TrackBar)f.Controls.Find("brightnessTrackBar", true)[0]).Value = 40;
                ((Button)f.AcceptButton).PerformClick();
            });
            w.Click("editPhotoButton_Click");

            Photo photo = (Photo)green.LoadPhotoes()[0];
            using (Bitmap picture = (Bitmap)photo.Picture)
            using (Bitmap thumbnail = new Bitmap(BizPhoto.GetPhotoes(green.OID)[0].Thumbnail))
            {
                // Both the saved picture and the stored thumbnail must stay green after darkening
                // (30,160,60): red under 20, green within 12 of 109, blue under 25.
                foreach (Color c in new[] { picture.GetPixel(100, 50), thumbnail.GetPixel(thumbnail.Width / 2, thumbnail.Height / 2) })
                {
                    Assert.True(c.R < 20 && Math.Abs(c.G - 109) < 12 && c.B < 25, c.ToString());
                }
            }

            // Brightness acts before contrast: black raised by half and then doubled is white.
            using (Bitmap black = TempDatabase.Picture(Color.Black))
            using (Bitmap result = ImageTransformer.TransformImage(black, 100, 75, 50, false))
            {
                Assert.Equal(Color.White.ToArgb(), result.GetPixel(5, 5).ToArgb());
            }
        }

        [Fact]
        public void SlideShowFillsTheScreen()
        {
            w.Click("showSlideButton_Click");
            SlideShowForm show = Application.OpenForms.OfType<SlideShowForm>().Single();
            // The slide show form must cover the whole primary screen.
            Assert.Equal(Screen.PrimaryScreen.Bounds, show.Bounds);
            show.Close();
        }

        [Fact]
        public void SlideShowKeepsTheOldPictureUntilTheEffectHasDrawnItsFirstFrame()
        {
            SystemSettings.Instance().UseTransitionEffectSlideShowForm = true;
            w.Click("showSlideButton_Click");
            SlideShowForm show = Application.OpenForms.OfType<SlideShowForm>().Single();
            // Every photo is grey 100. A centre reading near 100 right after the tick therefore
            // shows that a picture is still on screen, not a blank background.
            MainWindow.Call(show, "OnSlideTimerTick", null, EventArgs.Empty);
            using (Bitmap shown = new Bitmap(show.Width, show.Height))
            {
                show.DrawToBitmap(shown, new Rectangle(Point.Empty, show.Size));
                Assert.InRange(shown.GetPixel(show.Width / 2, show.Height / 2).G, 90, 110);
            }
            show.Close();
        }

        [Fact]
        public void PrintWindowKeepsItsOwnPhotoWhenAnotherIsSelected()
        {
            w.Click("printButtonXp_Click");
            PrintForm print = Application.OpenForms.OfType<PrintForm>().Single();
            // The print form was opened for a. Moving the main window on to b must not change the
            // document it prints.
            w.Click("showNextPhoto");
            PhotoPrintDocument document = MainWindow.Get<PhotoPrintDocument>(print, "_photoPrintDoc");
            Assert.Equal("a", document.DocumentName);
            using (Bitmap page = new Bitmap(200, 100))
            using (Graphics g = Graphics.FromImage(page))
            {
                // Painting straight onto a 200 by 100 bitmap gives grey near 100 in the centre,
                // which is the photo rather than an empty page.
                document.paintPhoto(g, new Rectangle(0, 0, 200, 100));
                Assert.InRange(page.GetPixel(100, 50).G, 90, 110);
            }
            print.Close();
        }

        [Fact]
        public void PrintWindowTakesAFrameShowsAPreviewAndKeepsMarginsThroughPageSetup()
        {
            string saved = Environment.CurrentDirectory;
            // The print dialogs run with the working directory set to the program's build output
            // folder. The finally block restores the directory for the tests that follow.
            Environment.CurrentDirectory = Path.Combine(TestPaths.Root, "005_MyAlbum", "bin", "Debug");
            try
            {
                w.Click("printButtonXp_Click");
                PrintForm print = Application.OpenForms.OfType<PrintForm>().Single();
                // The first answer picks the first button in frame1panel and closes the frame
                // dialog with OK. The second answer checks that the preview is a
                // PrintPreviewDialog and closes it.
                w.Answer(f =>
                {
                    Button frame = f.Controls.Find("frame1panel", true)[0].Controls.OfType<Button>().First();
                    frame.PerformClick();
                    f.DialogResult = DialogResult.OK;
                }, f =>
                {
                    Assert.IsType<PrintPreviewDialog>(f);
                    f.DialogResult = DialogResult.OK;
                });
                MainWindow.Call(print, "photoFrameButton_Click", print, EventArgs.Empty);
                MainWindow.Call(print, "printPreviewButton_Click", print, EventArgs.Empty);
                MainWindow.Pump();
                Assert.Equal(0, w.Unanswered);
                PhotoPrintDocument document = MainWindow.Get<PhotoPrintDocument>(print, "_photoPrintDoc");
                Assert.Equal("real-frame", document.PhotoFrame.category);

                // The page setup dialog is accepted unchanged, so the document's left margin must
                // still be 20.
                w.Answer(MainWindow.Press(DialogResult.OK));
                MainWindow.Call(print, "pagerSetupButton_Click", print, EventArgs.Empty);
                MainWindow.Pump();
                Assert.Equal(0, w.Unanswered);
                Assert.Equal(20, document.DefaultPageSettings.Margins.Left);
                print.Close();
            }
            finally
            {
                Environment.CurrentDirectory = saved;
            }
        }

        [Fact]
        public void FramedPhotoPrintedAfterAPreviewGivesOnePageInItsOwnColours()
        {
            // The new photo is an 800 by 600 purple picture with a yellow circle of diameter 200
            // in it.
            string file = Path.Combine(w.Db.Dir, "circle.jpg");
            using (Bitmap photo = TempDatabase.Picture(Color.Purple, 800, 600))
            {
                using (Graphics g = Graphics.FromImage(photo)) g.FillEllipse(Brushes.Yellow, 300, 200, 200, 200);
                photo.Save(file, ImageFormat.Jpeg);
            }
            w.DropFiles(new[] { file });
            ((Thumbnail)w.Photoes.GetThumbnails()[3]).SelectThumbnail();
            // The test expects the print job to appear as a new, non-empty file in HOME/PDF. Files
            // already there are listed first so they can be left out.
            string pdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(pdfDir);
            string[] before = Directory.GetFiles(pdfDir);
            string saved = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.Combine(TestPaths.Root, "005_MyAlbum", "bin", "Debug");
            try
            {
                w.Click("printButtonXp_Click");
                PrintForm print = Application.OpenForms.OfType<PrintForm>().Single();
                // There are three answers: pick a frame, let the preview render for a second
                // before closing it, then press OK in the print dialog.
                w.Answer(f =>
                {
                    f.Controls.Find("frame1panel", true)[0].Controls.OfType<Button>().First().PerformClick();
                    f.DialogResult = DialogResult.OK;
                }, f =>
                {
                    MainWindow.Pump(1000);
                    f.DialogResult = DialogResult.OK;
                }, MainWindow.Press(DialogResult.OK));
                MainWindow.Call(print, "photoFrameButton_Click", print, EventArgs.Empty);
                MainWindow.Call(print, "printPreviewButton_Click", print, EventArgs.Empty);
                MainWindow.Call(print, "printButton_Click", print, EventArgs.Empty);
                print.Close();
            }
            finally
            {
                Environment.CurrentDirectory = saved;
            }
            MainWindow.WaitFor(() => Directory.GetFiles(pdfDir).Except(before).Any(p => new FileInfo(p).Length > 0));
            // The extra second gives the file time to be fully written before Single requires
            // exactly one new file.
            MainWindow.Pump(1000);
            string pdf = Directory.GetFiles(pdfDir).Except(before).Single();
            string png = Path.Combine(w.Db.Dir, "page");
            // pdftoppm renders the first page at 40 dpi to page.png; with -singlefile, no page
            // number is added to the name.
            System.Diagnostics.Process.Start("pdftoppm", "-r 40 -png -singlefile \"" + pdf + "\" " + png).WaitForExit();
            using (Bitmap page = new Bitmap(png + ".png"))
            {
                int yellow = 0, purple = 0;
                for (int x = 0; x < page.Width; x++)
                    for (int y = 0; y < page.Height; y++)
                    {
                        Color c = page.GetPixel(x, y);
                        // Only clear yellow and clear purple pixels are counted. The frame, the
                        // paper and blurred edges count as neither, so the ratio covers the photo
                        // alone. The circle covers π·100² ≈ 31,400 of 480,000 pixels, about 6%.
                        if (c.R > 200 && c.G > 200 && c.B < 80) yellow++;
                        else if (c.R > 100 && c.G < 40 && c.B > 100) purple++;
                    }
                // The circle covers a twelfth of the photo.
                Assert.InRange(yellow * 100 / (yellow + purple), 5, 10);
            }
        }

        [Fact]
        public void ScreenSaverSetupIsStoredWhereTheScreenSaverReadsIt()
        {
            // The setup dialog gets a 7-second delay and show-title on and is accepted. The
            // following dialog is answered with OK.
            w.Answer(f =>
            {
                ((NumericUpDown)f.Controls.Find("delayNumericUpDown", true)[0]).Value = 7;
                ((CheckBox)f.Controls.Find("showTitleCheckBox", true)[0]).Checked = true;
                ((Button)f.AcceptButton).PerformClick();
            }, MainWindow.Press(DialogResult.OK));
            w.Click("setupScreenSaverButtonXP_Click");
            Assert.Equal(0, w.Unanswered);
            // The delay is stored as seconds in text: "7" parses to 7, and times 1000 gives 7000.
            Assert.Equal(7000, int.Parse(DBManager.Instance().GetSystemSetting(AlbumManagerScreenSaver.DELAY_TIME).Value) * 1000);
            // The comparison ignores case, so "True" and "true" both pass.
            Assert.Equal(0, string.Compare(DBManager.Instance().GetSystemSetting("screenSaverShowTitle").Value, "true", true));

            // Reopening the dialog must show the stored values. Cancel then leaves them unchanged.
            w.Answer(f =>
            {
                Assert.Equal(7, ((NumericUpDown)f.Controls.Find("delayNumericUpDown", true)[0]).Value);
                Assert.True(((CheckBox)f.Controls.Find("showTitleCheckBox", true)[0]).Checked);
                f.DialogResult = DialogResult.Cancel;
            });
            w.Click("setupScreenSaverButtonXP_Click");
            Assert.Equal(0, w.Unanswered);
        }

        [Fact]
        public void DateDialogCoversWholeDaysAndRefusesABackwardRange()
        {
            using (SearchPhotoByDateDialog dialog = new SearchPhotoByDateDialog())
            {
                ((DateTimePicker)dialog.Controls.Find("fromDateTimePicker", true)[0]).Value = new DateTime(2007, 3, 12, 9, 0, 0);
                ((DateTimePicker)dialog.Controls.Find("toDateTimePicker", true)[0]).Value = new DateTime(2007, 3, 11, 9, 0, 0);
                // Accepting the backward range opens a second modal dialog, which is answered with
                // OK. The date dialog stays open, and the third answer cancels it.
                w.Answer(f => ((Button)f.AcceptButton).PerformClick(), MainWindow.Press(DialogResult.OK), f => f.DialogResult = DialogResult.Cancel);
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog(w.Form));
                Assert.Equal(0, w.Unanswered);
                // FromDate is cut to midnight. ToDate runs to the last tick of its day: 11 March
                // plus one day minus one tick is 11 March 23:59:59.9999999.
                Assert.Equal(new DateTime(2007, 3, 12), dialog.FromDate);
                Assert.Equal(new DateTime(2007, 3, 11).AddDays(1).AddTicks(-1), dialog.ToDate);
            }
        }
    }
}
