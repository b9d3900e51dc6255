/*
 * Checks photo printing against the frame catalogue in the program's build folder. Frames reads
 * photoFrame.xml through FrameXMLSchema with that folder as the working directory and turns one
 * category's rows into PhotoFrame objects. The print test paints a green photo through
 * PhotoPrintDocument with a chosen frame, then expects the centre pixel to stay green and the edge
 * pixel not to.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using BZ.Document;
using MyAlbum.Document;
using Xunit;

namespace MyAlbum.Tests
{
    public class PrintTests
    {
        private static readonly string ProgramDir = Path.Combine(TestPaths.Root, "005_MyAlbum", "bin", "Debug");

        private static PhotoFrame Frame(string category)
        {
            // First throws InvalidOperationException when the category has no rows.
            return Frames(category).First();
        }

        // The catalogue as the frame dialog reads it, from the program's folder.
        private static PhotoFrame[] Frames(string category)
        {
            // The catalogue is read by its relative name, so the process-wide working directory is
            // switched. The finally block restores it even if reading fails.
            string saved = Environment.CurrentDirectory;
            Environment.CurrentDirectory = ProgramDir;
            try
            {
                FrameXMLSchema catalogue = new FrameXMLSchema();
                catalogue.ReadXml("photoFrame.xml");
                return catalogue.frame.Rows.Cast<FrameXMLSchema.frameRow>().Where(r => r.category == category).Select(r => new PhotoFrame(r)).ToArray();
            }
            finally
            {
                Environment.CurrentDirectory = saved;
            }
        }

        [Fact]
        public void ShippedCatalogueHoldsFramesAndMasksOnBothPages()
        {
            // Frames is passed as a method group, so the rows of both categories end up in one
            // list.
            var rows = new[] { "real-frame", "grey-scale" }.SelectMany(Frames).ToList();
            Assert.Contains(rows, f => f.category == "real-frame" && f.pageIndex == 1 && f.topThickness > 0);
            Assert.Contains(rows, f => f.category == "grey-scale" && f.pageIndex == 1);
            Assert.Contains(rows, f => f.category == "grey-scale" && f.pageIndex == 2);
            // Frame file names are relative to the program folder, which is why they are combined
            // with it here.
            Assert.All(rows, f => Assert.True(File.Exists(Path.Combine(ProgramDir, f.frameFileName)) && f.thumbnailImage != null));
        }

        [Theory]
        [InlineData("real-frame")]
        [InlineData("grey-scale")]
        public void PrintedPhotoGetsTheChosenFrameAtItsBorder(string category)
        {
            PhotoFrame frame = Frame(category);
            using (Bitmap photo = TempDatabase.Picture(Color.FromArgb(0, 200, 0), 400, 300))
            using (Bitmap page = new Bitmap(400, 300))
            {
                PhotoPrintDocument document = new PhotoPrintDocument(photo, "title", true);
                document.DefaultPageSettings.Landscape = true;
                document.FrameThickness = 20;
                document.MaskColor = Color.Red;
                string saved = Environment.CurrentDirectory;
                // The frame is assigned with the program folder current, the same as when the
                // catalogue is read, so relative names resolve the same way.
                Environment.CurrentDirectory = ProgramDir;
                try { document.PhotoFrame = frame; }
                finally { Environment.CurrentDirectory = saved; }
                Assert.NotNull(document.PhotoFrame);
                using (Graphics g = Graphics.FromImage(page)) document.paintPhoto(g, new Rectangle(0, 0, 400, 300));
                // x=3 lies inside the 20-pixel frame thickness at the left edge, while (200,150)
                // is the middle of the 400 by 300 page.
                Color border = page.GetPixel(3, 150), centre = page.GetPixel(200, 150);
                Assert.True(centre.G > 150 && centre.R < 80, centre.ToString());
                Assert.False(border.G > 150 && border.R < 80, border.ToString());
            }
        }
    }
}
