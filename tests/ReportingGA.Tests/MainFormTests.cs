/*
 * Drives the program's main window through App: each test starts Program.Main in its own domain,
 * reads or changes controls on its UI thread through Run, and disposes the App to close it. The
 * first test saves choices in one run and checks that a second run restores them. The other tests
 * click through Help, the tray icon and each exit. NotifyIconMenu reads the private tray icon
 * field by reflection to reach the icon's menu.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EmailReportForGA.Tests
{
    /// <summary>The start, Help, the tray icon and the exits.</summary>
    public class MainFormTests
    {
        public MainFormTests()
        {
            // xunit builds a new instance for each test, so this runs before every test; without
            // it, choices saved by one test would preset the next test's lists and viewer.
            App.Reset();
        }

        [Fact]
        public void StartFillsTheListsFromTheConfigAndRestoresTheLastChoices()
        {
            using (var app = new App())
            {
                // The items and dates come back as one array, since Run hands a single object back
                // across the domains.
                var state = (object[])app.Run(_ => new object[]
                {
                    App.Control<ComboBox>("MainForm", "TargetUrlComboBox").Items.Cast<string>().ToArray(),
                    App.Control<ComboBox>("MainForm", "TargetChannelComboBox").Items.Cast<string>().ToArray(),
                    App.Control<DateTimePicker>("MainForm", "StartDateTimePicker").Value.Date,
                    App.Control<DateTimePicker>("MainForm", "EndDateTimePicker").Value.Date
                });
                Assert.Equal(new[] { "すべてのページ" }, state[0]);
                Assert.Equal(new[] { "すべてのチャネル", "Direct", "Organic Search", "Paid Search", "Display", "Referral", "Social", "Email", "(Other)" }, state[1]);
                // The default range is the month that ends yesterday: on March 15 the end is March
                // 14, and the start is February 14 plus a day, which is February 15.
                Assert.Equal(DateTime.Today.AddDays(-1).AddMonths(-1).AddDays(1), state[2]);
                Assert.Equal(DateTime.Today.AddDays(-1), state[3]);

                app.Run(_ =>
                {
                    // The URL list holds one filter: a choice past it, left from a longer list, is dropped.
                    Properties.Settings.Default.TargetUrlSetting = 1;
                    Properties.Settings.Default.TargetChannelSetting = 7;
                    Properties.Settings.Default.ViewerSetting = "ExcelViewerRadioButton";
                    // Saved to the settings file, these are what the second App below reads when
                    // it starts.
                    Properties.Settings.Default.Save();
                    return null;
                });
            }
            // The config and the credential are found beside the exe, whatever the working folder.
            using (var app = new App(Path.GetTempPath()))
            {
                // The saved index 1 lies past the one-item URL list, so the selection falls back
                // to 0; index 7 of the channel list is Email.
                Assert.Equal(0, app.Run(_ => App.Control<ComboBox>("MainForm", "TargetUrlComboBox").SelectedIndex));
                Assert.Equal("Email", app.Run(_ => App.Control<ComboBox>("MainForm", "TargetChannelComboBox").SelectedItem));
                Assert.Equal(true, app.Run(_ => App.Control<RadioButton>("MainForm", "ExcelViewerRadioButton").Checked));
            }
        }
        [Fact]
        public void HelpOpensTheAboutDialogFromTheMenuAndTheTrayIcon()
        {
            using (var app = new App())
            {
                app.Run(_ => App.MenuClick("ヘルプHToolStripMenuItem1"));
                app.WaitFor(_ => App.Form("AboutForm") != null);
                var version = typeof(MainForm).Assembly.GetName().Version.ToString();
                Assert.Equal(new[] { "ReportingGA", "バージョン " + version }, app.Run(_ => new[]
                {
                    App.Control<Label>("AboutForm", "ProductNameLabel").Text,
                    App.Control<Label>("AboutForm", "VersionLabel").Text
                }));
                app.Run(_ => App.Click("AboutForm", "OkButton"));
                app.WaitFor(_ => App.Form("AboutForm") == null);

                // Item 0 of the tray menu opens the About dialog, and item 2 exits the program, as
                // EachExitEndsTheProgram uses it.
                app.Run(_ => { NotifyIconMenu().MenuItems[0].PerformClick(); return null; });
                app.WaitFor(_ => App.Form("AboutForm") != null && App.Form("AboutForm").Visible);
            }
        }

        [Fact]
        public void DoubleClickingTheTrayIconShowsTheWindow()
        {
            using (var app = new App())
            {
                app.Run(_ =>
                {
                    var main = App.Form("MainForm");
                    // Hiding the window first lets the Visible check below show that the handler
                    // brought it back.
                    main.Visible = false;
                    // The handler is private, so reflection calls it with a null sender and empty
                    // event arguments.
                    typeof(MainForm).GetMethod("notifyIcon_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(main, new object[] { null, EventArgs.Empty });
                    return null;
                });
                Assert.Equal(true, app.Run(_ => App.Form("MainForm").Visible));
            }
        }

        [Theory]
        [InlineData("CloseButton")]
        [InlineData("終了ToolStripMenuItem")]
        [InlineData("Esc")]
        [InlineData("tray")]
        public void EachExitEndsTheProgram(string exit)
        {
            using (var app = new App())
            {
                // The exit's name travels as Run's argument, because code run in the program's
                // domain must capture nothing.
                app.Run(how =>
                {
                    var main = App.Form("MainForm");
                    if ((string)how == "CloseButton") App.Click("MainForm", "CloseButton");
                    // Esc reaches the form as a dialog key, which presses its CancelButton.
                    else if ((string)how == "Esc") typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(main, new object[] { Keys.Escape });
                    else if ((string)how == "tray") NotifyIconMenu().MenuItems[2].PerformClick();
                    else App.MenuClick((string)how);
                    return null;
                }, exit);
                // Ended waits up to 20 seconds for Program.Main to return; false means this exit
                // left the program running.
                Assert.True(app.Ended());
            }
        }

        private static ContextMenu NotifyIconMenu()
        {
            var notifyIcon = (NotifyIcon)typeof(MainForm).GetField("notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(App.Form("MainForm"));
            return notifyIcon.ContextMenu;
        }
    }
}
