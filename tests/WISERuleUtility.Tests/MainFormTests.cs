/*
 * Checks that MainForm takes its title and button text from the UI culture at construction: en-US
 * texts by default, and zh-TW texts when the thread's UI culture is zh-TW.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using WISERuleUtility.PluginCore.Localization;
using Xunit;

namespace WISERuleUtility.Tests
{
    public class MainFormTests
    {
        static string ButtonText(MainForm form)
        {
            // Find requires exactly one control with that name, anywhere in the form's control
            // tree.
            return ProgramSession.Find<Button>(form, "btn_communication").Text;
        }

        [Fact]
        public void Opens_with_en_US_texts_and_with_zh_TW_texts_under_the_zh_TW_culture()
        {
            using (MainForm form = new MainForm())
            {
                Assert.Equal("Select an operation", form.Text);
                Assert.Equal("Communication Interface Setting", ButtonText(form));
            }

            // The culture is saved so that the finally block can restore it even if an assertion
            // fails.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-TW");
                using (MainForm form = new MainForm())
                {
                    Assert.Equal("請選擇操作", form.Text);
                    Assert.Equal("通訊介面設定", ButtonText(form));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                // MainForm only ever sets zh_TW, so restoring the culture alone would leave the
                // static locale at zh_TW for the tests that follow.
                new TextHelper().Localization = LocaleVersion.en_US;
            }
        }
    }
}
