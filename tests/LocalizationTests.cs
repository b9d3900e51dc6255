/*
 * Tests UILocalization's text lookup and language switching, and checks that every text in the
 * invariant resources has a Japanese, Chinese and Korean form.
 */
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Resources;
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
            // A key that is not found returns the text "Not defined" rather than null.
            Assert.Equal("Not defined", UILocalization.GetConfigString("no.such.key"));
        }

        [Fact]
        public void ChangeLanguageSetsKnownCultureAndKeepsPreviousOnUnknown()
        {
            UILocalization.ChangeLanguage("ja-JP");
            Assert.Equal("ja-JP", UILocalization.CurrentLanguage);
            // A name that is not a culture is ignored, and the previous language stays.
            UILocalization.ChangeLanguage("xx-not-a-culture-name");
            Assert.Equal("ja-JP", UILocalization.CurrentLanguage);
            UILocalization.ChangeLanguage("en-US");
            Assert.Equal("en-US", UILocalization.CurrentLanguage);
        }

        [Fact]
        public void EveryTextHasItsJapaneseChineseAndKoreanForm()
        {
            ResourceManager resources = new ResourceManager("MyAlbum.UILocalizationResource", typeof(UILocalization).Assembly);
            string[] keys = resources.GetResourceSet(CultureInfo.InvariantCulture, true, false).Cast<DictionaryEntry>().Select(e => (string)e.Key).ToArray();
            Assert.Contains("PasswordDialog_confirmLabel_Text", keys);
            foreach (string culture in new[] { "ja-JP", "zh-CN", "ko-KR" })
            {
                // tryParents is false, so each set holds only that culture's own strings. A
                // missing translation therefore fails instead of falling back to the invariant
                // text.
                ResourceSet set = resources.GetResourceSet(new CultureInfo(culture), true, false);
                Assert.Empty(keys.Where(k => set.GetString(k) == null));
            }
        }
    }
}
