/*
 * Opens the option dialog from the main menu, edits its controls on the program's UI thread and
 * checks what the save button writes: the settings, and the title exclusions joined into the
 * config's ExclusionPageTitle value. Open has to finish before any OptionForm control is looked
 * up, since Control fails on a form that is not open. The first test then starts the program again
 * and checks that the report file follows the saved columns, order, size and exclusions. The
 * second test checks the validations done on save and the row delete button, and the third checks
 * how the sort order depends on the users column.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EmailReportForGA.Tests
{
    /// <summary>オプション設定: output columns, sort order, page size, auto exit and title exclusions.</summary>
    public class OptionFormTests
    {
        public OptionFormTests()
        {
            // Each test starts from the shipped config, so the exclusions grid opens with one row,
            // which the tests overwrite at index 0.
            App.Reset();
        }

        private static void Open(App app)
        {
            app.Run(_ => App.MenuClick("オプション設定OToolStripMenuItem1"));
            app.WaitFor(_ => App.Form("OptionForm") != null);
        }

        private static object Exclusions(object ignored)
        {
            // Gives each filled row as title|condition and skips the grid's empty new row, so a
            // test can compare the grid with plain strings carried across the domains.
            return App.Control<DataGridView>("OptionForm", "exclusionTitleDataGridView").Rows.Cast<DataGridViewRow>()
                .Where(row => !row.IsNewRow)
                .Select(row => row.Cells["ignoreTitle"].Value + "|" + row.Cells["conditionColumn"].Value)
                .ToArray();
        }

        [Fact]
        public void SavedOptionsShapeTheNextReport()
        {
            using (var app = new App())
            {
                Open(app);
                app.Run(_ =>
                {
                    App.Control<CheckBox>("OptionForm", "EntrancesColCheckBox").Checked = true;
                    App.Control<CheckBox>("OptionForm", "BounceRateColCheckBox").Checked = true;
                    App.Control<CheckBox>("OptionForm", "ExitRateColCheckBox").Checked = false;
                    App.Control<RadioButton>("OptionForm", "UsersRadioButton").Checked = true;
                    App.Control<TextBox>("OptionForm", "pageSizeTextBox").Text = "5";
                    App.Control<CheckBox>("OptionForm", "AutoExitCheckBox").Checked = true;
                    var rows = App.Control<DataGridView>("OptionForm", "exclusionTitleDataGridView").Rows;
                    // Row 0 keeps the condition it started with, which reads back below as で始まる.
                    rows[0].Cells["ignoreTitle"].Value = "サンプル商店 | ";
                    rows.Add(" | サンプル商店", "で終わる", "削除");
                    rows.Add("セール", "を含む", "削除");
                    // In the saved config text this backslash shows up doubled.
                    rows.Add(@"\d", "を含む", "削除");
                    return App.Click("OptionForm", "SaveButton");
                });
                app.WaitFor(_ => App.Form("OptionForm") == null);
                // The exclusions are written in brackets, in grid order: a で始まる title gets a
                // leading ^, a で終わる title a trailing $, and a を含む title neither.
                Assert.Contains("key=\"ExclusionPageTitle\" value=\"[^サンプル商店 | ][ | サンプル商店$][セール][\\\\d]\"", File.ReadAllText(App.ConfigPath));
                // Reload drops the values held in memory and reads the saved ones again, so the
                // check below sees what the dialog stored.
                app.Run(_ => { Properties.Settings.Default.Reload(); return null; });
                // Choosing Users cleared the page-view order, and the text 5 was stored as the
                // number 5.
                Assert.Equal(new object[] { true, true, false, false, true, 5, true }, app.Run(_ => new object[]
                {
                    Properties.Settings.Default.EntrancesColSetting, Properties.Settings.Default.BounceRateColSetting,
                    Properties.Settings.Default.ExitRateColSetting, Properties.Settings.Default.OrderByPvSetting,
                    Properties.Settings.Default.OrderByUsersSetting, Properties.Settings.Default.PageSize,
                    Properties.Settings.Default.AutoExitSetting
                }));

                Open(app);
                // Reopening shows the saved exclusions again, each with the condition it was saved
                // under.
                Assert.Equal(new[] { "サンプル商店 | |で始まる", " | サンプル商店|で終わる", "セール|を含む", @"\d|を含む" }, app.Run(Exclusions));
                Assert.Equal(new object[] { "5", true }, app.Run(_ => new object[]
                {
                    App.Control<TextBox>("OptionForm", "pageSizeTextBox").Text,
                    App.Control<RadioButton>("OptionForm", "UsersRadioButton").Checked
                }));
                app.Run(_ => App.Click("OptionForm", "CancelButton"));
                app.WaitFor(_ => App.Form("OptionForm") == null);
            }
            // The report from the next start: the chosen columns, by users, five rows, titles without
            // the exclusions; then the program closes its window and ends. (Run in a test's domain,
            // Mono sometimes leaves the program in its message loop when it exits after a dialog.)
            using (var app = new App())
            {
                app.Run(_ =>
                {
                    // Mono saved the viewer choice, untouched, as empty, which restores Excel.
                    App.Control<RadioButton>("MainForm", "TxtViewerRadioButton").Checked = true;
                    // With AutoExit saved as true, Execute writes the report and then ends the
                    // program, which Ended confirms.
                    return App.Click("MainForm", "ExecuteButton");
                });
                Assert.True(app.Ended());
            }
            // The report goes to 結果.txt in the exe's folder. Reset deleted that file, so these
            // lines come from this run alone.
            var lines = File.ReadAllLines(App.OutputPath);
            // The entrance and bounce rate columns appear and the exit rate column does not, as
            // saved above.
            Assert.Equal("URL\tページタイトル\t更新日\tページビュー数\tユーザー数\t閲覧開始数\t直帰率", lines[0]);
            // 2024/05/01 is the last-write time App gives every page of the sample site, and the
            // URL is the served site's address followed by the page path.
            Assert.Equal(App.Site + "/\tトップページ\t2024/05/01\t101\t82\t67\t44.7761194029851", lines[1]);
            // Five rows follow from the page size of 5, sorted by users, and no title keeps the
            // text of an exclusion.
            Assert.Equal(new[] { "トップページ", "緑茶 100g", "春の大感謝開催", "抹茶セット", "お問い合わせ" },
                         lines.Skip(1).Select(line => line.Split('\t')[1]));
        }

        [Fact]
        public void ThePageSizeAndTheExclusionsAreChecked()
        {
            using (var app = new App())
            {
                Open(app);
                app.Run(_ =>
                {
                    // Both values are set at once: 0 fails the page size range check, while A is a
                    // valid exclusion.
                    App.Control<TextBox>("OptionForm", "pageSizeTextBox").Text = "0";
                    App.Control<DataGridView>("OptionForm", "exclusionTitleDataGridView").Rows[0].Cells["ignoreTitle"].Value = "A";
                    return App.Click("OptionForm", "SaveButton");
                });
                // Message waits for the box, closes it and returns its text, which leaves the
                // dialog open for the next attempt.
                Assert.Contains("が設定可能な範囲を超えています。", app.Message());
                app.Run(_ =>
                {
                    // An entry that is not digits fails its own check and gets a different message
                    // from the range error.
                    App.Control<TextBox>("OptionForm", "pageSizeTextBox").Text = "千";
                    return App.Click("OptionForm", "SaveButton");
                });
                Assert.Contains("」には数字のみ設定できます。", app.Message());
                // Neither failed save stored a page size, so PageSize keeps its starting value,
                // 1000.
                Assert.Equal(1000, app.Run(_ => Properties.Settings.Default.PageSize));

                app.Run(_ =>
                {
                    App.Control<TextBox>("OptionForm", "pageSizeTextBox").Text = "1000";
                    var rows = App.Control<DataGridView>("OptionForm", "exclusionTitleDataGridView").Rows;
                    rows[0].Cells["ignoreTitle"].Value = "B";
                    // A blank exclusion is rejected even when the page size is valid.
                    rows.Add("", "を含む", "削除");
                    return App.Click("OptionForm", "SaveButton");
                });
                Assert.Contains("の除外文字に空白は設定できません。", app.Message());
                // The page size checks let the exclusions through; the blank one keeps them all out.
                Assert.Contains("key=\"ExclusionPageTitle\" value=\"[^A]\"", File.ReadAllText(App.ConfigPath));

                // The blank row's 削除 button removes it; then the rest is saved.
                app.Run(_ =>
                {
                    var grid = App.Control<DataGridView>("OptionForm", "exclusionTitleDataGridView");
                    // Raises a content click on the delete column of row 1, the blank row, through
                    // the grid's protected handler, as a click on its button does.
                    typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["delete"].Index, 1) });
                    return App.Click("OptionForm", "SaveButton");
                });
                app.WaitFor(_ => App.Form("OptionForm") == null);
                // With the blank row gone, the save goes through and the stored value changes from
                // [^A] to [^B].
                Assert.Contains("key=\"ExclusionPageTitle\" value=\"[^B]\"", File.ReadAllText(App.ConfigPath));
            }
        }

        [Fact]
        public void UncheckingUsersMovesTheSortOrderBackToPageViews()
        {
            using (var app = new App())
            {
                Open(app);
                // Unchecking the users column disables sorting by users and moves the checked sort
                // order back to page views.
                Assert.Equal(new object[] { true, false }, app.Run(_ =>
                {
                    App.Control<RadioButton>("OptionForm", "UsersRadioButton").Checked = true;
                    App.Control<CheckBox>("OptionForm", "UsersColCheckBox").Checked = false;
                    return new object[]
                    {
                        App.Control<RadioButton>("OptionForm", "PvRadioButton").Checked,
                        App.Control<RadioButton>("OptionForm", "UsersRadioButton").Enabled
                    };
                }));
            }
        }
    }
}
