using System;
using System.Drawing;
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
            using (Bitmap src = new Bitmap(320, 240))
            using (Bitmap dst = new Bitmap(240, 320))
            {
                using (Graphics g = Graphics.FromImage(src)) g.Clear(Color.Red);
                using (Graphics g = Graphics.FromImage(dst)) g.Clear(Color.Blue);
                ImageTransitionEffect effect = ImageTransitionEffect.GetNextTransitionEffect(new Rectangle(0, 0, 400, 300), src, dst);
                int frames = 0;
                ImageTransitionEffect.RefreshImageHandler handler = delegate (ImageTransitionEffect e)
                {
                    if (e != effect) return;
                    frames++;
                    if (!e.IsTransitionComplete()) e.ApplyTransition();
                };
                ImageTransitionEffect.RefreshImageEvent += handler;
                try
                {
                    effect.ApplyTransition();
                    DateTime end = DateTime.Now.AddSeconds(60);
                    while (!effect.IsTransitionComplete() && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(2);
                    }
                }
                finally
                {
                    ImageTransitionEffect.RefreshImageEvent -= handler;
                }
                Assert.True(effect.IsTransitionComplete());
                Assert.True(frames > 0);
            }
        }

        [Fact]
        public void ScaleToFitKeepsAspectAndCentresSmallImages()
        {
            using (Bitmap wide = new Bitmap(400, 200))
            using (Bitmap small = new Bitmap(100, 50))
            {
                Assert.Equal(new Rectangle(0, 75, 300, 150), ImageTransitionEffect.ScaleToFit(wide, new Rectangle(0, 0, 300, 300)));
                Assert.Equal(new Rectangle(100, 125, 100, 50), ImageTransitionEffect.ScaleToFit(small, new Rectangle(0, 0, 300, 300)));
            }
        }
    }
}
