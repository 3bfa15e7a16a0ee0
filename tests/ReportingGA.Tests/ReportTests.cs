/*
 * Drives the running application through App and checks what the report produces. Each test starts
 * from App.Reset, sometimes changes the config or a control, clicks the execute button on
 * MainForm, and then checks one of three things: the status label, the tab-separated output file,
 * or the captured console text. Start is the shared step of clicking and reading the label. Row
 * builds an expected line from the site, a path, a title, the fixed date and the numeric columns.
 * Error cases read the message box text through Message, then wait for the label to change before
 * checking that the window is still usable.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EmailReportForGA.Tests
{
    /// <summary>開始: the report from the sample view, to Notepad or to Excel.</summary>
    public class ReportTests
    {
        private static readonly string[] Header = { "URL\tページタイトル\t更新日\tページビュー数\tユーザー数\t離脱率" };

        /// <summary>
        /// xUnit creates a new instance for every test, so Reset runs before each one; tests that
        /// need other settings call it again or edit the config after it.
        /// </summary>
        public ReportTests()
        {
            App.Reset();
        }

        private static string Row(string path, string title, string values)
        {
            return App.Site + path + "\t" + title + "\t2024/05/01\t" + values;
        }

        /// <summary>
        /// Run hands back its delegate's result as object, which is why the label text is cast.
        /// </summary>
        private static string Start(App app)
        {
            app.Run(_ => App.Click("MainForm", "ExecuteButton"));
            return (string)app.Run(_ => App.Control<Label>("MainForm", "MessageLabel").Text);
        }

        [Fact]
        public void TheTextReportHasARowForEachPageOfTheSample()
        {
            // From another working folder, where the report is written.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // The relative path below resolves inside this folder, so 結果.txt is read back from it
            // once the app is disposed.
            using (var app = new App(folder))
            {
                Assert.Equal("出力が完了しました。(6件)", Start(app));
            }
            // Rows come in descending page-view order, 101 down to 17. The last column keeps full
            // double precision, for example 32.6732673267327 for the top page, while a whole value
            // such as 44 is written with no decimals.
            Assert.Equal(Header.Concat(new[]
            {
                Row("/", "サンプル商店 | トップページ", "101\t82\t32.6732673267327"),
                Row("/products/green-tea.html", "サンプル商店 | 緑茶 100g", "59\t51\t35.5932203389831"),
                Row("/news/spring-sale.html", "春の大感謝セール開催 | サンプル商店", "55\t48\t49.0909090909091"),
                Row("/products/matcha-set.html", "サンプル商店 | 抹茶セット", "50\t43\t44"),
                Row("/news/new-store.html", "新店舗オープンのお知らせ | サンプル商店", "28\t27\t67.8571428571429"),
                Row("/contact.html", "サンプル商店 | お問い合わせ", "17\t29\t41.1764705882353")
            }), File.ReadAllLines(Path.Combine(folder, @".\結果.txt")));
        }

        [Fact]
        public void TheExcelReportWritesTheSameTableWithNumberFormats()
        {
            using (var app = new App())
            {
                app.Run(_ =>
                {
                    var output = new StringWriter();
                    Console.SetOut(output);
                    // The writer is needed across two Run calls, so it is parked in the app
                    // domain's data and read back after the report has run.
                    AppDomain.CurrentDomain.SetData("output", output);
                    App.Control<RadioButton>("MainForm", "ExcelViewerRadioButton").Checked = true;
                    return null;
                });
                Start(app);
                var lines = ((string)app.Run(_ => AppDomain.CurrentDomain.GetData("output").ToString())).Split('\n');
                Assert.Equal(Header[0], lines[0]);
                // Excel output shows the rate with two decimals and a percent sign:
                // 32.6732673267327 becomes 32.67%, and 44 becomes 44.00%.
                Assert.Equal(Row("/", "サンプル商店 | トップページ", "101\t82\t32.67%"), lines[1]);
                Assert.Equal(Row("/products/matcha-set.html", "サンプル商店 | 抹茶セット", "50\t43\t44.00%"), lines[4]);
                // Splitting on the line feed gives the header, six rows and one more piece after
                // the last break.
                Assert.Equal(8, lines.Length);
                Assert.False(File.Exists(App.OutputPath));
            }
        }

        [Fact]
        public void AChannelFiltersTheRowsAndTheChoiceIsSaved()
        {
            using (var app = new App())
            {
                app.Run(_ => App.Control<ComboBox>("MainForm", "TargetChannelComboBox").SelectedIndex = 7);
                Assert.Equal("出力が完了しました。(5件)", Start(app));
                // Reload rereads the persisted settings, so the check below proves that index 7
                // was saved rather than only held in memory.
                app.Run(_ => { Properties.Settings.Default.Reload(); return null; });
                Assert.Equal(7, app.Run(_ => Properties.Settings.Default.TargetChannelSetting));
            }
            var lines = File.ReadAllLines(App.OutputPath);
            Assert.Equal(Row("/news/spring-sale.html", "春の大感謝セール開催 | サンプル商店", "25\t20\t40"), lines[1]);
            // Column 3 holds the page-view count, and the five filtered rows keep the same
            // descending order.
            Assert.Equal(new[] { "25", "12", "7", "4", "2" }, lines.Skip(1).Select(l => l.Split('\t')[3]));
        }

        [Fact]
        public void AnUnknownViewGivesTheErrorDialogAndTheWindowStaysUsable()
        {
            // The argument ends up as the view ID, as the settings tests show by reading it back
            // from ViewIdTextBox.
            App.Reset("99999999");
            using (var app = new App())
            {
                app.Run(_ => App.Click("MainForm", "ExecuteButton"));
                var message = app.Message();
                Assert.StartsWith("データを取得できませんでした。", message);
                // The first line of a GoogleApiException's text names the service.
                Assert.EndsWith("\r\n\r\nThe service analyticsreporting has thrown an exception.", message);
                // The program goes on once its message box has closed.
                app.WaitFor(_ => App.Control<Label>("MainForm", "MessageLabel").Text == "エラーが発生しました。");
                // Run returns object, so the value is compared with true instead of being passed
                // to Assert.True.
                Assert.Equal(true, app.Run(_ => App.Control<Button>("MainForm", "ExecuteButton").Enabled));
            }
        }

        [Fact]
        public void APageWhoseDateCannotBeHadStopsTheReport()
        {
            // Replaces the site in the config text with a /missing path under it, so a page's
            // update date cannot be fetched and no file is written.
            App.EditConfig(App.Site, App.Site + "/missing");
            using (var app = new App())
            {
                app.Run(_ => App.Click("MainForm", "ExecuteButton"));
                Assert.StartsWith("更新日付を取得できません。", app.Message());
                // The program goes on once its message box has closed.
                app.WaitFor(_ => App.Control<Label>("MainForm", "MessageLabel").Text == "処理を中断しました。");
                Assert.Equal(true, app.Run(_ => App.Control<Button>("MainForm", "ExecuteButton").Enabled));
            }
            Assert.False(File.Exists(App.OutputPath));
        }

        [Fact]
        public void NoMatchingRowsGiveAnEmptyReport()
        {
            // The filter value is stored as JSON with XML-escaped quotes. Swapping .* for
            // ^/nothing leaves no page matching, so the file holds only the header.
            App.EditConfig("&quot;Value&quot;: &quot;.*&quot;", "&quot;Value&quot;: &quot;^/nothing&quot;");
            using (var app = new App())
            {
                Assert.Equal("出力が完了しました。(0件)", Start(app));
            }
            Assert.Equal(Header, File.ReadAllLines(App.OutputPath));
        }
    }
}
