/*
 * Tests the image transition effects' frame loop, their first-frame images and ScaleToFit. One
 * test lets GetNextTransitionEffect pick an effect and drives it through the static
 * RefreshImageEvent, applying the next step on each refresh until IsTransitionComplete. The pixel
 * tests build a named effect class by reflection and call its non-public GenerateResultImage once
 * with its own SrcBitmap and DstBitmap. They then probe TargetImage pixels and call EndTransition.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MyAlbum.ImageTransitionEffectors;
using Xunit;

namespace MyAlbum.Tests
{
    public class TransitionEffectTests
    {
        [Fact]
        public void RandomEffectRunsThroughRefreshEventsUntilComplete()
        {
            // The source and destination differ in size and orientation from each other and from
            // the 400 x 300 area.
            using (Bitmap src = new Bitmap(320, 240))
            using (Bitmap dst = new Bitmap(240, 320))
            {
                using (Graphics g = Graphics.FromImage(src)) g.Clear(Color.Red);
                using (Graphics g = Graphics.FromImage(dst)) g.Clear(Color.Blue);
                ImageTransitionEffect effect = ImageTransitionEffect.GetNextTransitionEffect(new Rectangle(0, 0, 400, 300), src, dst);
                int frames = 0;
                // The event is static, so refreshes from other effects are ignored, and each
                // refresh for this effect counts a frame and applies the next step.
                ImageTransitionEffect.RefreshImageHandler handler = delegate (ImageTransitionEffect e)
                {
                    if (e != effect) return;
                    frames++;
                    if (!e.IsTransitionComplete()) e.ApplyTransition();
                };
                // The handler is subscribed before the first step so no refresh is missed, and the
                // finally block removes it so the static event does not keep it for later tests.
                ImageTransitionEffect.RefreshImageEvent += handler;
                try
                {
                    effect.ApplyTransition();
                    // Sixty seconds bound the wait in case the effect never completes.
                    DateTime end = DateTime.Now.AddSeconds(60);
                    while (!effect.IsTransitionComplete() && DateTime.Now < end)
                    {
                        // DoEvents pumps this thread's messages so work queued on it can run.
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(2);
                    }
                }
                finally
                {
                    ImageTransitionEffect.RefreshImageEvent -= handler;
                }
                Assert.True(effect.IsTransitionComplete());
                // At least one refresh must have arrived.
                Assert.True(frames > 0);
            }
        }

        [Fact]
        public void WipesWithoutTheNormalEffectStretchTheRevealedStripOverThePicture()
        {
            // Quarters: blue top left, yellow top right, green bottom left, red bottom right.
            using (Bitmap src = new Bitmap(120, 80))
            using (Bitmap dst = new Bitmap(120, 80))
            {
                using (Graphics g = Graphics.FromImage(dst))
                {
                    g.FillRectangle(Brushes.Blue, 0, 0, 60, 40);
                    g.FillRectangle(Brushes.Yellow, 60, 0, 60, 40);
                    g.FillRectangle(Brushes.Lime, 0, 40, 60, 40);
                    g.FillRectangle(Brushes.Red, 60, 40, 60, 40);
                }
                // The first frame's strip is the dst's first or last sixth, stretched over the
                // whole picture: the probed pixel shows the colour of the strip's quarter.
                var cases = new[]
                {
                    Tuple.Create("WipeRight", new Point(90, 20), Color.Blue),
                    Tuple.Create("WipeLeft", new Point(30, 20), Color.Yellow),
                    Tuple.Create("WipeUp", new Point(30, 60), Color.Blue),
                    Tuple.Create("WipeDown", new Point(30, 20), Color.Lime),
                };
                foreach (var c in cases)
                {
                    // The class name is "ImageTransitionEffect" followed by the case name.
                    Type type = typeof(ImageTransitionEffect).Assembly.GetType("MyAlbum.ImageTransitionEffectors.ImageTransitionEffect" + c.Item1);
                    // The 124 x 84 area is slightly larger than the 120 x 80 bitmaps.
                    ImageTransitionEffect effect = (ImageTransitionEffect)Activator.CreateInstance(type, new Rectangle(0, 0, 124, 84), src, dst, false);
                    type.GetMethod("GenerateResultImage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(effect, new object[] { effect.SrcBitmap, effect.DstBitmap });
                    // For WipeRight, the strip is dst's x range 0 to 20 and is blue in its top
                    // half, so even (90, 20), in the yellow quarter, reads blue once the strip is
                    // stretched. WipeDown's strip is the bottom rows, so (30, 20) reads lime. The
                    // case name is the failure message.
                    Assert.True(effect.TargetImage.GetPixel(c.Item2.X, c.Item2.Y).ToArgb() == c.Item3.ToArgb(), c.Item1);
                    effect.EndTransition();
                }
            }
        }

        [Fact]
        public void IrisOutLeavesTheOldPictureInPlaceAroundTheHole()
        {
            // The old picture is blue with a red band from x 85 and from y 65, just beyond the
            // first frame's hole of 50 x 50 around the centre (60, 40).
            using (Bitmap src = new Bitmap(120, 80))
            using (Bitmap dst = new Bitmap(120, 80))
            {
                using (Graphics g = Graphics.FromImage(src))
                {
                    g.Clear(Color.Blue);
                    g.FillRectangle(Brushes.Red, 85, 0, 35, 80);
                    g.FillRectangle(Brushes.Red, 0, 65, 120, 15);
                }
                using (Graphics g = Graphics.FromImage(dst)) g.Clear(Color.Lime);
                Type type = typeof(ImageTransitionEffect).Assembly.GetType("MyAlbum.ImageTransitionEffectors.ImageTransitionEffectIrisOut");
                // Unlike the wipes, the iris is built without a fourth constructor argument.
                ImageTransitionEffect effect = (ImageTransitionEffect)Activator.CreateInstance(type, new Rectangle(0, 0, 124, 84), src, dst);
                type.GetMethod("GenerateResultImage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(effect, new object[] { effect.SrcBitmap, effect.DstBitmap });
                // The probes sit in the right band, the bottom band and their corner, all outside
                // the hole.
                foreach (Point p in new[] { new Point(100, 5), new Point(5, 70), new Point(100, 70) })
                {
                    Assert.Equal(Color.Red.ToArgb(), effect.TargetImage.GetPixel(p.X, p.Y).ToArgb());
                }
                // The centre lies inside the hole, so it shows the new lime picture.
                Assert.Equal(Color.Lime.ToArgb(), effect.TargetImage.GetPixel(60, 40).ToArgb());
                effect.EndTransition();
            }
        }

        [Fact]
        public void ScaleToFitKeepsAspectAndCentresSmallImages()
        {
            using (Bitmap wide = new Bitmap(400, 200))
            using (Bitmap small = new Bitmap(100, 50))
            {
                // A 400 x 200 image in 300 x 300 scales by 0.75 to 300 x 150 and is centred
                // vertically at (300 − 150) / 2 = 75.
                Assert.Equal(new Rectangle(0, 75, 300, 150), ImageTransitionEffect.ScaleToFit(wide, new Rectangle(0, 0, 300, 300)));
                // A 100 x 50 image already fits, so it keeps its size and is centred at ((300 −
                // 100) / 2, (300 − 50) / 2) = (100, 125).
                Assert.Equal(new Rectangle(100, 125, 100, 50), ImageTransitionEffect.ScaleToFit(small, new Rectangle(0, 0, 300, 300)));
            }
        }
    }
}
