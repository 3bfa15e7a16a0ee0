/*
 * Opens the 接続設定 dialog from the main window's menu and edits its view ID, domain and URL filter
 * grid through App. It then checks what Save writes to the config file, what the main window's URL
 * list shows, and how the report and a reopened dialog reflect the change. Open polls until
 * SettingForm exists rather than assuming the menu click has already shown it, and Rows flattens
 * the grid into name|url|condition strings for comparison. Refused input is checked through the
 * message box, with the config file compared before and after.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EmailReportForGA.Tests
{
    /// <summary>接続設定: the view, the domain and the URL filters.</summary>
    public class SettingFormTests
    {
        /// <summary>
        /// Every test starts with view ID 00000000, which the first test reads back from
        /// ViewIdTextBox.
        /// </summary>
        public SettingFormTests()
        {
            App.Reset("00000000");
        }

        private static void Open(App app)
        {
            app.Run(_ => App.MenuClick("接続設定ToolStripMenuItem1"));
            app.WaitFor(_ => App.Form("SettingForm") != null);
        }

        /// <summary>
        /// Takes and ignores an argument so it can be passed straight to Run. The grid's new-row
        /// placeholder is skipped, so only entered filters are listed.
        /// </summary>
        private static object Rows(object ignored)
        {
            return App.Control<DataGridView>("SettingForm", "urlFilterDataGridView").Rows.Cast<DataGridViewRow>()
                .Where(row => !row.IsNewRow)
                .Select(row => row.Cells["filterName"].Value + "|" + row.Cells["filterUrl"].Value + "|" + row.Cells["conditionColumn"].Value)
                .ToArray();
        }

        [Fact]
        public void SavedSettingsGoToTheConfigTheMainWindowAndTheReport()
        {
            using (var app = new App())
            {
                Open(app);
                Assert.Equal("00000000", app.Run(_ => App.Control<TextBox>("SettingForm", "ViewIdTextBox").Text));
                Assert.Equal(new[] { "すべてのページ|.*|を含む" }, app.Run(Rows));
                // The site is passed as Run's second argument and arrives as the delegate's
                // parameter.
                app.Run(site =>
                {
                    App.Control<TextBox>("SettingForm", "ViewIdTextBox").Text = "12345678";
                    App.Control<TextBox>("SettingForm", "DomainTextBox").Text = (string)site;
                    var rows = App.Control<DataGridView>("SettingForm", "urlFilterDataGridView").Rows;
                    // The condition column decides the saved pattern: で始まる turns /products/ into
                    // ^/products/, で終わる turns .html into .html$, and を含む keeps news unchanged.
                    rows.Add("商品", "/products/", "で始まる", "削除");
                    rows.Add("HTML", ".html", "で終わる", "削除");
                    rows.Add("ニュース", "news", "を含む", "削除");
                    return App.Click("SettingForm", "SaveButton");
                }, App.Site);
                // The list is refilled once ShowDialog has returned.
                app.WaitFor(_ => App.Control<ComboBox>("MainForm", "TargetUrlComboBox").Items.Count == 4);

                // The config is read only after the main window has refilled its list.
                var config = File.ReadAllText(App.ConfigPath);
                Assert.Contains("key=\"ViewId\" value=\"12345678\"", config);
                Assert.Contains("key=\"Domain\" value=\"" + App.Site + "\"", config);
                Assert.Contains("&quot;Value&quot;: &quot;^/products/&quot;", config);
                Assert.Contains("&quot;Value&quot;: &quot;.html$&quot;", config);
                Assert.Contains("&quot;Value&quot;: &quot;news&quot;", config);
                Assert.Equal(new[] { "すべてのページ", "商品", "HTML", "ニュース" },
                             app.Run(_ => App.Control<ComboBox>("MainForm", "TargetUrlComboBox").Items.Cast<string>().ToArray()));

                // Index 1 is 商品, the first filter added, and only the two sample pages under
                // /products/ match it.
                app.Run(_ => App.Control<ComboBox>("MainForm", "TargetUrlComboBox").SelectedIndex = 1);
                app.Run(_ => App.Click("MainForm", "ExecuteButton"));
                Assert.Equal("出力が完了しました。(2件)", app.Run(_ => App.Control<Label>("MainForm", "MessageLabel").Text));
                Assert.All(File.ReadAllLines(App.OutputPath).Skip(1), line => Assert.StartsWith(App.Site + "/products/", line));

                Open(app);
                // Reopening turns the saved patterns back into their plain text and condition,
                // with the default row first.
                Assert.Equal(new[] { "すべてのページ|.*|を含む", "商品|/products/|で始まる", "HTML|.html|で終わる", "ニュース|news|を含む" }, app.Run(Rows));
            }
        }

        [Fact]
        public void ABlankADuplicateOrNoFilterIsRefusedAndNothingIsSaved()
        {
            // Snapshot of the config, compared at the end to show that none of the three refused
            // saves wrote to it.
            var before = File.ReadAllText(App.ConfigPath);
            using (var app = new App())
            {
                Open(app);
                app.Run(_ =>
                {
                    // Blanking the name of the only row triggers the blank-name message.
                    App.Control<DataGridView>("SettingForm", "urlFilterDataGridView").Rows[0].Cells["filterName"].Value = "";
                    return App.Click("SettingForm", "SaveButton");
                });
                Assert.Contains("名前に空白は設定できません。", app.Message());

                app.Run(_ =>
                {
                    var rows = App.Control<DataGridView>("SettingForm", "urlFilterDataGridView").Rows;
                    rows[0].Cells["filterName"].Value = "トップ";
                    // A second row named トップ clashes with the first row, which has just been
                    // renamed to the same value.
                    rows.Add("トップ", "^/$", "を含む", "削除");
                    return App.Click("SettingForm", "SaveButton");
                });
                Assert.Contains("名前「トップ」が重複しています。", app.Message());

                app.Run(_ =>
                {
                    // With no rows left, the form asks for at least one filter.
                    App.Control<DataGridView>("SettingForm", "urlFilterDataGridView").Rows.Clear();
                    return App.Click("SettingForm", "SaveButton");
                });
                Assert.Contains("を1件以上設定してください。", app.Message());
                // The dialog is still open after the refusals, so each attempt ran against the
                // same form.
                Assert.NotNull(app.Run(_ => App.Form("SettingForm")));
            }
            Assert.Equal(before, File.ReadAllText(App.ConfigPath));
        }
    }
}
