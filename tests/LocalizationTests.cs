using Xunit;

namespace MyAlbum.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void KnownKeyIsLookedUpWithDotsAsUnderscores()
        {
            UILocalization.ChangeLanguage("en-US");
            Assert.Equal("OK", UILocalization.GetConfigString("okButton.Text"));
            Assert.Equal("Not defined", UILocalization.GetConfigString("no.such.key"));
        }

        [Fact]
        public void ChangeLanguageSetsKnownCultureAndKeepsPreviousOnUnknown()
        {
            UILocalization.ChangeLanguage("ja-JP");
            Assert.Equal("ja-JP", UILocalization.CurrentLanguage);
            UILocalization.ChangeLanguage("xx-not-a-culture-name");
            Assert.Equal("ja-JP", UILocalization.CurrentLanguage);
            UILocalization.ChangeLanguage("en-US");
            Assert.Equal("en-US", UILocalization.CurrentLanguage);
        }
    }
}
