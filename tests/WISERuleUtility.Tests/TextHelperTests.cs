/*
 * Checks that TextHelper.GetString reads en-US by default and zh-TW after Localization is set
 * through any instance, and that it returns empty text for a key that has no resource.
 */
using WISERuleUtility.PluginCore.Localization;
using Xunit;

namespace WISERuleUtility.Tests
{
    public class TextHelperTests
    {
        [Fact]
        public void GetString_reads_en_US_by_default_and_zh_TW_once_Localization_is_set()
        {
            Assert.Equal("Search", TextHelper.GetString("Search"));
            try
            {
                new TextHelper().Localization = LocaleVersion.zh_TW;
                Assert.Equal("搜尋", TextHelper.GetString("Search"));
            }
            finally
            {
                // Resetting in finally keeps a failed assertion from leaving zh_TW in the shared
                // static.
                new TextHelper().Localization = LocaleVersion.en_US;
            }
        }

        [Fact]
        public void GetString_gives_empty_text_for_a_key_no_resource_holds()
        {
            // An unknown key gives an empty string, not null and not an exception.
            Assert.Equal("", TextHelper.GetString("Label.SearchInitialFailed"));
        }
    }
}
