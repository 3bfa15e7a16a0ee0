/*
 * Fetches page statistics from the Google Analytics Reporting API v4 for a chosen date range, URL
 * filter and channel, and writes them to a tab-separated text file opened in Notepad or to a new
 * Excel workbook. The constructor checks the .config file and fills both combo boxes from JSON
 * kept in appSettings, using changeConfigToDictionary. It then restores earlier choices from user
 * settings and requires one credential JSON file beside the exe. ExecuteButton_Click builds the
 * main request with getReportRequest, then calls getPageTitle and getWebUpdateDate for each
 * returned page path and gathers everything into one table of string rows. changeMode and
 * updateMessageLabel lock the controls, unlock them and report progress around that synchronous
 * work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Configuration;

using Google.Apis.Auth.OAuth2;
using Google.Apis.AnalyticsReporting.v4;
using Google.Apis.AnalyticsReporting.v4.Data;
using Google.Apis.Util.Store;
using Google.Apis.Services;

using Newtonsoft.Json;
using Excel = Microsoft.Office.Interop.Excel;
using System.Drawing;

namespace EmailReportForGA
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// This path is relative to the current working directory, not to the exe folder.
        /// IsFileLocked and File.WriteAllLines both use this same string, so they always refer to
        /// the same file.
        /// </summary>
        private string outputFilePath = @".\結果.txt";
        /*
         * StartDateTimePicker...カレンダーで指定された開始日を表示
         * EndDateTimePicker...カレンダーで指定された終了日を表示
         * StartLabel...開始日を入力してください
         * EndLabel...終了日を入力してください
         * TargetUrlComboBox...対象URLを選択
         * TargetChannelComboBox...対象チャネルを選択
         * MessageLabel...現在の処理をメッセージ表示
         * ConnectLabel...開始日～終了日
         * ExecuteButton...開始ボタン
         * CloseButton...終了ボタン
         * TxtViewerRadioButton...結果をテキストで開くモード
         * ExcelViewerRadioButton...結果をExcelで開くモード
         */
        private Color ExecuteButtonColor;
        /// <summary>
        /// These two fields are captured in the constructor from the designer colours. The
        /// mouse-leave handlers and changeMode(true) use them to restore the buttons after they
        /// were painted gold or gray.
        /// </summary>
        private Color CloseButtonColor;

        /// <summary>
        /// Set at the end of the constructor to the single *.json file found beside the executable.
        /// ExecuteButton_Click passes it to GoogleCredential.FromFile.
        /// </summary>
        private string googleProjectFilePath = "";

        /// <summary>
        /// Kept so that openAboutForm can reuse one window. It is rebuilt once the previous window
        /// has been disposed.
        /// </summary>
        private AboutForm _aboutForm = null;

        /// <summary>
        /// The order of steps matters. InitializeComponent creates the controls, the config checks
        /// run before the combo boxes are filled from config, and saved indices are applied only
        /// after filling. Every failed check shows a dialog and calls Environment.Exit(0), so the
        /// form is never shown.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            /*
             * 設定ファイル読込
             * カレンダーの初期値
             */
            
            #region 【config checker】
            var configName = Path.GetFileName(Assembly.GetEntryAssembly().Location) + ".config";

            // The config is looked for beside the exe, whatever the working directory.
            if (!File.Exists(Assembly.GetEntryAssembly().Location + ".config"))
            {
                MessageBox.Show(configName + "が存在しません。\r\n最新のファイルをvectorからダウンロードし直してください。\r\n" +
                                "処理を終了します。\r\n\r\n",
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Environment.Exit ends the process at once with exit code 0, even though this is
                // an error path.
                Environment.Exit(0);
            }

            // Each of these keys must exist in appSettings, or the program ends. A key that exists
            // but holds unusable JSON passes this check and is left to the parsing in the try
            // block below, whose catch also exits.
            var listConfig = new List<string>()
            {
                "ViewId",
                "Domain",
                "FilteringURLs",
                "FilteringChannel"
            };

            foreach (var data in listConfig)
            {
                //config内にkeyが存在するか
                var value = ConfigurationManager.AppSettings[data];
                // AppSettings returns null only for an absent key. A key with an empty value
                // yields an empty string and passes this check.
                if (value == null)
                {
                    MessageBox.Show(configName + "に" + data + "が存在しません。\r\n最新のファイルをvectorからダウンロードし、設定内容を移行してください。\r\n" +
                                    "処理を終了します。\r\n\r\n",
                                    "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Environment.Exit(0);
                }
            }

            // Both loads here call changeConfigToDictionary with errDialog false. A duplicate Name
            // is dropped silently, and an ArgumentException while parsing leaves an empty
            // dictionary. Setting SelectedIndex to 0 on an empty list then throws into this catch.
            try
            {
                #region 【フィルター取込】

                setTargetUrlComboBox();

                //フィルター取込
                Dictionary<string, string> dicFilteringChannel = changeConfigToDictionary("FilteringChannel", false);

                // Only the Name keys go into the list. getReportRequest later looks up the channel
                // values again, in a freshly parsed dictionary, by the selected item's text.
                foreach (var name in dicFilteringChannel.Keys)
                {
                    TargetChannelComboBox.Items.Add(name);
                }
                // Throws when FilteringChannel has no entries, and the catch below turns that into
                // an exit.
                TargetChannelComboBox.SelectedIndex = 0;

                dicFilteringChannel.Clear();

                #endregion
            }
            catch (Exception ex)
            {
                var exceptionText = ex.ToString();
                // ex.ToString() starts with the exception type and message, so only that first
                // line goes into the dialog.
                var firstLine = exceptionText.Split(new[] { Environment.NewLine }, StringSplitOptions.None).FirstOrDefault();

                MessageBox.Show(configName + "が存在しないか、内容が古いです。\r\n" +
                                "最新のファイルをvectorからダウンロードし、設定内容を移行してください。\r\n" +
                                "処理を終了します。\r\n\r\n" +
                                firstLine,
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                Environment.Exit(0);
            }
            #endregion

            // The end date is yesterday.
            EndDateTimePicker.Value = DateTime.Today.AddDays(-1);
            // The start is one month before the end plus one day. AddMonths clamps to the shorter
            // month. Example: an end on the 31st after a 30-day month gives the 30th, plus one
            // day, so the start is the 1st of the end's own month.
            StartDateTimePicker.Value = EndDateTimePicker.Value.AddMonths(-1).AddDays(1);

            #region 【前回設定された情報】
            // These saved indices are applied after the combo boxes are filled. An index past the
            // item count (the list was shortened since) leaves the first item selected.
            if (Properties.Settings.Default.TargetUrlSetting < TargetUrlComboBox.Items.Count)
                TargetUrlComboBox.SelectedIndex = Properties.Settings.Default.TargetUrlSetting;
            if (Properties.Settings.Default.TargetChannelSetting < TargetChannelComboBox.Items.Count)
                TargetChannelComboBox.SelectedIndex = Properties.Settings.Default.TargetChannelSetting;

            // Any stored value other than the text radio button's Name, including an empty one,
            // selects Excel.
            if (Properties.Settings.Default.ViewerSetting == TxtViewerRadioButton.Name)
            {
                TxtViewerRadioButton.Checked = true;
                ExcelViewerRadioButton.Checked = false;
            }
            else
            {
                TxtViewerRadioButton.Checked = false;
                ExcelViewerRadioButton.Checked = true;
            }

            #region 【オプション設定権利整理コード】
            // getReportRequest checks only OrderByPvSetting, so exactly one of the two sort flags
            // should be set. If neither is set, page views are turned on. If both are set, users
            // is turned off.
            if (!Properties.Settings.Default.OrderByPvSetting && !Properties.Settings.Default.OrderByUsersSetting)
            {
                Properties.Settings.Default.OrderByPvSetting = true;
            }
            else if (Properties.Settings.Default.OrderByPvSetting && Properties.Settings.Default.OrderByUsersSetting)
            {
                Properties.Settings.Default.OrderByUsersSetting = false;
            }
            #endregion

            // Saves the normalized sort flags on every start.
            Properties.Settings.Default.Save();
            #endregion

            // The prompt is built from the button's own caption, so it follows any change to that
            // text.
            updateMessageLabel("「" + this.ExecuteButton.Text + "」ボタンを押してください。", Color.Black);

            // These are read after InitializeComponent, so they hold the designer colours before
            // any hover handler has changed them.
            this.ExecuteButtonColor = this.ExecuteButton.BackColor;
            this.CloseButtonColor = this.CloseButton.BackColor;

            // Pinning the minimum and maximum size to the current size, together with the
            // FixedSingle border, stops any resizing.
            this.MaximumSize = this.Size;//最大サイズを現在のウィンドウサイズに指定
            this.MinimumSize = this.Size;//最小サイズを現在のウィンドウサイズに指定
            // Both boxes start at the Form default of true, so negating them turns them off.
            this.MaximizeBox = !MaximizeBox;//最大化ボックスを無効化
            this.MinimizeBox = !MinimizeBox;//最小化ボックスを無効化

            #region 【バックグラウンド】
            // The tray Help item goes through openAboutForm, which keeps its own single instance.
            notifyIcon.ContextMenu = new ContextMenu(new[] {
                    new MenuItem("ヘルプ", (s, e) => {
                    openAboutForm();
                    }),
    
                    new MenuItem("-"),
                    new MenuItem("終了", (s, e) => {
                    // Exiting from the tray closes every form, the same path the Close button
                    // takes.
                    Application.Exit();
                    })
            });
            #endregion

            #region 【ファイル存在確認】
            string exeFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Exactly one *.json file must sit beside the executable. Zero or several end the
            // program.
            var jsonFiles = Directory.GetFileSystemEntries(exeFolder, "*.json");

            if (jsonFiles.Length == 0)
            {
                MessageBox.Show("exeと同じディレクトリにjsonファイルを配置してください。" +
                                "\r\njsonファイルはreamdme.txtに記載のURLから手順を確認し、ダウンロードしてください。",
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // The check below allows exactly one file: a count of zero exits above, and two or
                // more exit below.
                Environment.Exit(0);
            }
            else if (2 <= jsonFiles.Length)
            {
                MessageBox.Show("exeと同じディレクトリにjsonファイルは一つのみ配置してください。",
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                Environment.Exit(0);
            }

            // The full path is kept, so the credential is found whatever the working directory.
            googleProjectFilePath = jsonFiles[0];
            #endregion
        }

        // フィルター取込(起動時と接続設定の後)
        private void setTargetUrlComboBox()
        {
            // Clearing first lets this run again after the connection settings dialog without
            // duplicate entries. The previous selection is lost, and the first entry becomes
            // selected.
            TargetUrlComboBox.Items.Clear();
            // errDialog is false here: a repeated Name is skipped, and an ArgumentException while
            // parsing yields an empty dictionary.
            Dictionary<string, string> dicFilteringURLs = changeConfigToDictionary("FilteringURLs", false);

            foreach (var name in dicFilteringURLs.Keys)
            {
                TargetUrlComboBox.Items.Add(name);
            }
            // Index 0 requires at least one entry. At start an empty or unparsable FilteringURLs
            // list throws here and lands in the constructor's catch, which exits the program.
            TargetUrlComboBox.SelectedIndex = 0;

            dicFilteringURLs.Clear();
        }

        /// <summary>
        /// 開始ボタン: 選択された期間・フィルター・チャネルのページ統計をメモ帳かExcelに出力
        /// </summary>
        private void ExecuteButton_Click(object sender, EventArgs e)
        {
            // Only text mode checks the lock, because only that mode writes outputFilePath. A file
            // that does not exist counts as not locked.
            if (TxtViewerRadioButton.Checked && IsFileLocked(outputFilePath))
            {
                MessageBox.Show(outputFilePath + "が開かれています。\r\nファイルを閉じてから再度実行してください。",
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Locks the input before the long synchronous calls. Every exit after this point must
            // unlock it again. The success path, the catch below and getWebUpdateDate's failure
            // path each call changeMode(true).
            changeMode(false);
            updateMessageLabel("Google Analyticsからデータを取得しています。", Color.Black);

            // 今回の選択を次回起動時のために保存
            Properties.Settings.Default.TargetUrlSetting = TargetUrlComboBox.SelectedIndex;
            Properties.Settings.Default.TargetChannelSetting = TargetChannelComboBox.SelectedIndex;
            // Stores the control's Name, which the constructor compares with
            // TxtViewerRadioButton.Name on the next start.
            Properties.Settings.Default.ViewerSetting = TxtViewerRadioButton.Checked ? TxtViewerRadioButton.Name : ExcelViewerRadioButton.Name;
            // Saved before the request, so these choices persist even if the report fails.
            Properties.Settings.Default.Save();

            try
            {
                // 接続設定・オプション設定で保存された値を読み直す
                ConfigurationManager.RefreshSection("appSettings");
                var viewId = ConfigurationManager.AppSettings["ViewId"];
                var domain = ConfigurationManager.AppSettings["Domain"];
                // errDialog is true here, so a repeated Name or an ArgumentException while parsing
                // shows a dialog and ends the whole program instead of reaching this catch.
                var dicFilteringURLs = changeConfigToDictionary("FilteringURLs", true);
                var dicFilteringChannel = changeConfigToDictionary("FilteringChannel", true);

                // 除外タイトル: "[^A][B$][C]" を "^A", "B$", "C" に分ける
                var exclusionTitles = new string[0];
                var exclusionTitleConfigValue = ConfigurationManager.AppSettings["ExclusionPageTitle"];
                if (!string.IsNullOrEmpty(exclusionTitleConfigValue))
                {
                    // TrimStart and TrimEnd remove every leading [ and every trailing ], not just
                    // one of each. Regex.Unescape then turns escapes such as \t into their
                    // characters before the text is split on "][".
                    exclusionTitleConfigValue = System.Text.RegularExpressions.Regex.Unescape(exclusionTitleConfigValue.TrimStart('[').TrimEnd(']'));
                    exclusionTitles = exclusionTitleConfigValue.Split(new[] { "][" }, StringSplitOptions.None);
                }

                // 出力項目(オプション設定の順)
                var metrics = new List<OutMetric>();
                // The order of the Add calls fixes the order of the columns and of the metric
                // values in each response row. The Excel loop relies on that through metrics[c -
                // 3]. "#,##0" shows 1234.0 as 1,234, and the quoted % in the rate formats adds a
                // sign without multiplying by 100.
                if (Properties.Settings.Default.PvColSetting) metrics.Add(new OutMetric("ページビュー数", "ga:pageviews", "#,##0"));
                if (Properties.Settings.Default.UsersColSetting) metrics.Add(new OutMetric("ユーザー数", "ga:users", "#,##0"));
                if (Properties.Settings.Default.EntrancesColSetting) metrics.Add(new OutMetric("閲覧開始数", "ga:entrances", "#,##0"));
                if (Properties.Settings.Default.BounceRateColSetting) metrics.Add(new OutMetric("直帰率", "ga:bounceRate", "0.00\"%\""));
                if (Properties.Settings.Default.ExitRateColSetting) metrics.Add(new OutMetric("離脱率", "ga:exitRate", "0.00\"%\""));

                // Loads the JSON file found at start and narrows it to the read-only Analytics
                // scope.
                var credential = GoogleCredential.FromFile(googleProjectFilePath)
                                                 .CreateScoped(AnalyticsReportingService.Scope.AnalyticsReadonly);

                var table = new List<string[]>();
                // The header row has three fixed columns and then one column per chosen metric.
                // Data rows follow the same layout, so row 0 of the table is always the header.
                table.Add(new[] { "URL", "ページタイトル", "更新日" }.Concat(metrics.Select(m => m.HeaderName)).ToArray());

                // The service is disposed at the end of this using block, after every getPageTitle
                // call that reuses it.
                using (var reportingService = new AnalyticsReportingService(new BaseClientService.Initializer
                {
                    HttpClientInitializer = credential,
                    ApplicationName = "ReportingGA"
                }))
                {
                    // Only the date part of each picker is sent, formatted in the API's yyyy-MM-dd
                    // form.
                    var dateRange = new DateRange
                    {
                        StartDate = StartDateTimePicker.Value.ToString("yyyy-MM-dd"),
                        EndDate = EndDateTimePicker.Value.ToString("yyyy-MM-dd")
                    };

                    // pageTitleFlg is false, so the main report groups by page path only. PageSize
                    // caps the rows returned, and only this first response is read. No further
                    // pages are requested.
                    var reportRequest = getReportRequest(viewId, dateRange, dicFilteringURLs, dicFilteringChannel, false,
                                                         metrics, Properties.Settings.Default.PageSize);
                    var getReportsRequest = new GetReportsRequest { ReportRequests = new List<ReportRequest> { reportRequest } };
                    // This single blocking call runs on the UI thread, which is why the controls
                    // were disabled and repainted first.
                    var response = reportingService.Reports.BatchGet(getReportsRequest).Execute();

                    // 該当なしの場合 Rows は null
                    foreach (var row in response.Reports.First().Data.Rows ?? new List<ReportRow>())
                    {
                        // Dimensions[0] is ga:pagePath, the only dimension requested.
                        var pagePath = row.Dimensions[0];
                        // Each row costs one more report request here plus one HTTP request below,
                        // so N rows mean N+1 API calls and N page fetches.
                        var pageTitle = getPageTitle(viewId, dateRange, reportingService, pagePath);

                        // Patterns run in config order, each on the result of the one before. ^X
                        // removes one leading X, X$ removes one trailing X, and any other text is
                        // removed wherever it occurs. All matching is plain text, not regular
                        // expressions. Example: "News | Site" with " | Site$" becomes "News".
                        foreach (var exclusionTitle in exclusionTitles)
                        {
                            if (exclusionTitle.StartsWith("^"))
                            {
                                // Substring(exclusionTitle.Length - 1) skips the pattern minus its
                                // caret. For "^Top " (five characters) it drops the first four
                                // characters of the title.
                                if (pageTitle.StartsWith(exclusionTitle.Substring(1))) pageTitle = pageTitle.Substring(exclusionTitle.Length - 1);
                            }
                            else if (exclusionTitle.EndsWith("$"))
                            {
                                var value = exclusionTitle.Substring(0, exclusionTitle.Length - 1);
                                if (pageTitle.EndsWith(value)) pageTitle = pageTitle.Substring(0, pageTitle.Length - value.Length);
                            }
                            else
                            {
                                pageTitle = pageTitle.Replace(exclusionTitle, "");
                            }
                        }

                        // null: getWebUpdateDate has told the user and restored the controls.
                        var lastMod = getWebUpdateDate(domain + pagePath);
                        if (lastMod == null)
                        {
                            updateMessageLabel("処理を中断しました。", Color.Red);
                            return;
                        }

                        // Metrics[0] holds the values for the single date range, in the order of
                        // metrics, so they line up with the header columns.
                        table.Add(new[] { domain + pagePath, pageTitle, lastMod }.Concat(row.Metrics[0].Values).ToArray());
                    }
                }

                updateMessageLabel("ファイルを出力しています。", Color.Black);

                if (TxtViewerRadioButton.Checked)
                {
                    // Writes one tab-joined line per row. Encoding.UTF8 makes File.WriteAllLines
                    // start the file with a UTF-8 byte order mark.
                    File.WriteAllLines(outputFilePath, table.Select(cols => string.Join("\t", cols)), System.Text.Encoding.UTF8);
                    // The path is quoted so that a path with spaces stays one argument.
                    System.Diagnostics.Process.Start("notepad.exe", "\"" + outputFilePath + "\"");
                }
                else
                {
                    // Starts a new Excel instance with a blank workbook. The workbook is not saved
                    // here; the user sees it once Visible is set.
                    var excelApp = new Excel.Application();
                    var workbook = excelApp.Workbooks.Add();
                    var sheet = (Excel.Worksheet)workbook.Worksheets[1];
                    // Table row r and column c go to cell (r+1, c+1) because Excel cell indices
                    // start at 1.
                    for (var r = 0; r < table.Count; r++)
                    {
                        for (var c = 0; c < table[r].Length; c++)
                        {
                            // Metric cells are numbers in their column's format.
                            if (r > 0 && c >= 3)
                            {
                                // Metric strings are parsed with InvariantCulture so that a
                                // decimal point reads correctly under any locale. The index c - 3
                                // maps the column back to its metric, so column 3 uses metrics[0].
                                sheet.Cells[r + 1, c + 1].Value2 = double.Parse(table[r][c], System.Globalization.CultureInfo.InvariantCulture);
                                sheet.Cells[r + 1, c + 1].NumberFormat = metrics[c - 3].ExcelFormat;
                            }
                            else
                            {
                                sheet.Cells[r + 1, c + 1].Value2 = table[r][c];
                            }
                        }
                    }
                    excelApp.Visible = true;
                }

                // table.Count - 1 leaves out the header, so it equals the number of pages written.
                updateMessageLabel("出力が完了しました。(" + (table.Count - 1) + "件)", Color.Black);
                changeMode(true);
            }
            catch (Exception ex)
            {
                // Only the first line of the exception text is shown, as elsewhere in this file.
                var firstLine = ex.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None).FirstOrDefault();
                MessageBox.Show("データを取得できませんでした。\r\n\r\n" + firstLine,
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                updateMessageLabel("エラーが発生しました。", Color.Red);
                changeMode(true);
                return;
            }

            // Reached only after a successful run, because the catch and the interrupted path both
            // return before this point.
            if (Properties.Settings.Default.AutoExitSetting)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// ファイルが開かれていないかチェック
        /// </summary>
        private bool IsFileLocked(string path)
        {
            FileStream fileStream = null;

            if (!File.Exists(path))
            {
                return false;
            }

            // Opening with FileShare.None fails while any other process holds the file open. Any
            // exception, including access denied, is reported as locked, and the stream is closed
            // in finally when the open succeeded.
            try
            {
                fileStream = new FileStream(path, FileMode.Open,
                                           FileAccess.ReadWrite, FileShare.None);
            }
            catch
            {
                return true;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            return false;
        }

        private String getWebUpdateDate(String url)
        {
            // new Uri throws when domain + path is not an absolute URL. That happens outside the
            // try, so the error reaches ExecuteButton_Click's catch instead of the dialog below.
            Uri uri = new Uri(url);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            HttpWebResponse res = null;

            string lastMod = "";

            try
            {
                // GetResponse throws a WebException for error status codes, so a page that answers
                // with an error ends the run here.
                res = (HttpWebResponse)request.GetResponse();

                #region 【最終更新年月日をlastMod】
                // A missing Last-Modified header makes DateTime.Parse throw, so every page must
                // send this header. The parsed date is reformatted as yyyy/MM/dd.
                lastMod = DateTime.Parse(res.Headers["Last-Modified"]).ToString("yyyy/MM/dd");
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show("更新日付を取得できません。\r\n" +
                                url + "処理を終了します。 \r\n\r\n" + ex,
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                changeMode(true);

                return null;
            }
            finally
            {
                // Closes the response whether parsing succeeded or not, which frees its
                // connection.
                if (res != null) res.Close();
            }
            return lastMod;
        }
        /// <summary>
        /// Reads both combo boxes' current selections directly, so it must run on the UI thread
        /// with an item selected in each. Both dictionaries must contain the selected names, or the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        private ReportRequest getReportRequest(String viewId, DateRange dateRange,
                                               Dictionary<string, string> dicUrlConfig,
                                               Dictionary<string, string> dicChannelConfig,
                                               bool pageTitleFlg, 
                                               List<OutMetric> outMetrics, int pageSize)
        {
            List<Dimension> dimensions = new List<Dimension>();

            #region 【Dimensions】
            //ディメンション
            dimensions.Add(
                new Dimension { Name = "ga:pagePath" }
                );

            // The only call in this class passes false, so ga:pageTitle is not added there.
            if (pageTitleFlg)
            {
                dimensions.Add(
                    new Dimension { Name = "ga:pageTitle" }
                    );
            }
            #endregion

            #region 【Dimensions Filter】
            var filters = new List<DimensionFilterClause>();

            // The value is a regular expression matched against ga:pagePath.
            var filteringURLs = dicUrlConfig[this.TargetUrlComboBox.SelectedItem.ToString()];

            // An empty channel value means no channel filter, so only the path clause is sent.
            // Otherwise a second clause adds an exact ga:channelGrouping match. The API combines
            // separate dimension filter clauses with AND.
            if (dicChannelConfig[this.TargetChannelComboBox.SelectedItem.ToString()] == "")
            {
                filters.Add(
                    new DimensionFilterClause
                    {
                        Filters = new List<DimensionFilter>
                        {
                            new DimensionFilter { DimensionName = "ga:pagePath", Operator__ = "REGEXP",
                                  Expressions = new List<string> { filteringURLs } }
                          } //ここに設定する(AND条件)
                    }
                    );
            }
            else
            {
                filters.Add(
                    new DimensionFilterClause
                    {
                        Filters = new List<DimensionFilter>
                        {
                            new DimensionFilter { DimensionName = "ga:pagePath", Operator__ = "REGEXP",
                                  Expressions = new List<string> { filteringURLs } }
                          } //ここに設定する(AND条件)
                    }
                    );

                filters.Add(
                    new DimensionFilterClause
                    {
                        Filters = new List<DimensionFilter>
                        {
                            new DimensionFilter { DimensionName = "ga:channelGrouping", Operator__ = "EXACT", 
                                            Expressions = new List<string> { dicChannelConfig[this.TargetChannelComboBox.SelectedItem.ToString()] } }
                          } //ここに設定する(AND条件)
                    }
                    );
            }

            #endregion

            #region 【メトリックス】
            //メトリクス
            var metricsList = new List<Metric>();

            // Adds one Metric per chosen column, in the same order, which keeps the response
            // values aligned with the header.
            for (int i = 0; i < outMetrics.Count; i++)
            {
                metricsList.Add(
                    new Metric { Expression = outMetrics[i].Metric }
                    );
            }

            #endregion

            #region 【メトリックスフィルター】
            //メトリクスフィルタ
            var metricFilterClause = new List<MetricFilterClause>();

            // Drops pages that had no page views in the range.
            metricFilterClause.Add(
                new MetricFilterClause
                {
                    Filters = new List<MetricFilter>
                    {
						 new MetricFilter {MetricName = "ga:pageviews", Operator__ = "GREATER_THAN",
                                           ComparisonValue = "0"}
				    } //ここに設定する(AND条件)
                }
                );

            #endregion

            #region 【並び順】
            //並び替え
            var orderBys = new List<OrderBy>();

            // The primary sort is page views or users, descending, and ties are broken by
            // pagePath, also descending. This relies on the constructor leaving exactly one of the
            // sort flags set.
            if (Properties.Settings.Default.OrderByPvSetting)
            {
                orderBys.Add(
                    new OrderBy { FieldName = "ga:pageviews" , SortOrder = "DESCENDING" }
                    );
            }
            else
            {
                orderBys.Add(
                    new OrderBy { FieldName = "ga:users", SortOrder = "DESCENDING" }
                    );
            }
            orderBys.Add(
                    new OrderBy { FieldName = "ga:pagePath", SortOrder = "DESCENDING" }
                    );
            #endregion

            #region 【Google Analyticsにリクエスト生成】
            // Create the ReportRequest object.
            var reportRequest = new ReportRequest
            {
                DateRanges = new List<DateRange> { dateRange },
                Dimensions = dimensions,
                Metrics = metricsList,
                DimensionFilterClauses = filters,
                MetricFilterClauses = metricFilterClause,
                OrderBys = orderBys,
                ViewId = viewId,
                PageSize = pageSize
            };
            #endregion

            return reportRequest;
        }

        /// <summary>
        /// Requests every title the exact page path had in the range, sorted by page views, and
        /// returns the first one. A page whose title changed therefore gets its most-viewed title.
        /// </summary>
        private String getPageTitle(string viewId, 
                                    DateRange dateRange,
									AnalyticsReportingService reportingService,
                                    string dimensionsPagePath)
        {
            String pageTitle = "";

            #region 【ディメンション設定】
            var dimensions = new List<Dimension>
            {
                new Dimension { Name = "ga:pagePath" },
                new Dimension { Name = "ga:pageTitle" },
            };
            #endregion

            #region 【フィルタ設定】
            var dimensionFilterClause = new DimensionFilterClause();

            var dimensionFilter = new DimensionFilter
            {
                DimensionName = "ga:pagePath",
                Operator__ = "EXACT",
                Expressions = new List<string> { dimensionsPagePath }
            };

            dimensionFilterClause.Filters = new List<DimensionFilter> {dimensionFilter};
            #endregion

            #region 【メトリックス】
            var metricsList = new List<Metric>
            {
                new Metric { Expression = "ga:pageviews", Alias="PageView" }
            };
            #endregion

            #region 【並び順】
            var orderBy = new OrderBy
            { FieldName = "ga:pageviews", SortOrder = "DESCENDING" };
            #endregion

            #region 【Report Request オブジェクト】
            var reportRequest = new ReportRequest
            {
                DateRanges = new List<DateRange> { dateRange },
                Dimensions = dimensions,
                Metrics = metricsList,
                DimensionFilterClauses = new List<DimensionFilterClause>() { dimensionFilterClause },
                OrderBys = new List<OrderBy>() { orderBy },
                ViewId = ConfigurationManager.AppSettings["ViewId"]
            };
            #endregion

            #region 【リクエスト生成】
            var getReportsRequest = new GetReportsRequest
            {
                ReportRequests = new List<ReportRequest> { reportRequest }
            };
            #endregion

            var batchRequest = reportingService.Reports.BatchGet(getReportsRequest);

            var response = batchRequest.Execute();

            #region 【アクセス結果出力】
            // When no row matches, a marker string is returned instead of throwing, so the page's
            // row is still written.
            if (response.Reports.First().Data.Rows == null)
            {
                pageTitle = "■■■ 取得エラー ■■■";

                return pageTitle;
            }

            // The loop returns on its first pass, so only the first row is used.
            foreach(var row in response.Reports.First().Data.Rows)
            {
                pageTitle = row.Dimensions[1];

                return pageTitle;
            }
            #endregion
            return pageTitle;
        }

        // ConfigからDictionaryに設定を変換
        public static Dictionary<string, string> changeConfigToDictionary(String configName, bool errDialog)
        {
            // Expects the setting to be a JSON array of objects with Name and Value, and makes
            // each Name a key. Example:
            // [{"Name":"All","Value":""},{"Name":"Blog","Value":"^/blog/"}] gives two entries,
            // with All mapped to an empty string.
            Dictionary<string, string> dic = new Dictionary<string, string>();

            String fileName = Path.GetFileName(Assembly.GetEntryAssembly().Location);

            var jsonStr = ConfigurationManager.AppSettings[configName];

            //NameをKeyに、Valueを配列に格納
            try
            {
                // Only ArgumentException is caught. That includes the ArgumentNullException that
                // DeserializeObject throws for a null string, which is what an absent key gives.
                // Other parse failures reach the caller.
                List<TargetFiltering> targetList = JsonConvert.DeserializeObject<List<TargetFiltering>>(jsonStr);

                foreach (TargetFiltering target in targetList)
                {
                    try
                    {
                        // Dictionary.Add throws ArgumentException on a repeated Name. With
                        // errDialog false, the later duplicate is skipped and the first one is
                        // kept.
                        dic.Add(target.Name, target.Value);
                    }
                    catch (System.ArgumentException e)
                    {
                        if (errDialog)
                        {
                            MessageBox.Show(fileName + ".configに設定された" + configName + "のNameが重複しています\r\n" +
                                            "この値は一意である必要があります。\r\n処理を終了します。",
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            Environment.Exit(0);
                        }
                    }
                }
            }
            catch (System.ArgumentException e)
            {
                if (errDialog)
                {
                    MessageBox.Show(fileName + ".configに" + configName + "が設定されていません。\r\n" +
                                    "処理を終了します。",
                                    "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Environment.Exit(0);
                }
            }

            return dic;
        }

        // DictionaryからConfigに設定を変換
        public static String changeDictionaryToConfig(String configName, Dictionary<string, string> dic)
        {
            // Returns JSON text for the caller to store and writes nothing itself. The current
            // setting is parsed only to get a list, which is emptied, refilled from dic in
            // enumeration order and serialized indented. On failure the dialog is shown and the
            // original setting text is returned unchanged.
            var jsonStr = ConfigurationManager.AppSettings[configName];

            try
            {
                List<TargetFiltering> targetList = JsonConvert.DeserializeObject<List<TargetFiltering>>(jsonStr);

                targetList.Clear();
                //NameをKeyに、Valueを配列に格納
                foreach (KeyValuePair<string, string> item in dic)
                {
                    targetList.Add(new TargetFiltering(item.Key, item.Value));
                }
                jsonStr = JsonConvert.SerializeObject(targetList, Newtonsoft.Json.Formatting.Indented);
            }
            catch (Exception e)
            {
                MessageBox.Show("保存に失敗しました。\r\nファイルを別名で保存し、再度インストールしてください。\r\n",
                                "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return jsonStr;
        }

        private void openAboutForm()
        {
            // A form opened with Show is disposed when it is closed, so IsDisposed means a new one
            // is needed. A window that is already open is just brought to the front.
            if (_aboutForm == null || _aboutForm.IsDisposed)
                _aboutForm = new AboutForm();

            if (!_aboutForm.Visible)
            {
                _aboutForm.Show();
            }
            else
            {
                _aboutForm.Activate();
            }
        }

        /// <summary>
        /// true restores normal input and false locks it. The wait cursor set through
        /// Cursor.Current stays only until messages are processed again, which does not happen
        /// during the synchronous work. Refresh repaints at once for the same reason.
        /// </summary>
        private void changeMode(Boolean mode)
        {
            this.StartDateTimePicker.Enabled = mode;
            this.EndDateTimePicker.Enabled = mode;
            this.TargetUrlComboBox.Enabled = mode;
            this.TargetChannelComboBox.Enabled = mode;
            this.TxtViewerRadioButton.Enabled = mode;
            this.ExcelViewerRadioButton.Enabled = mode;
            this.ExecuteButton.Enabled = mode;
            this.CloseButton.Enabled = mode;

            if (mode)
            {
                Cursor.Current = Cursors.Default;
                this.TargetUrlComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                this.TargetChannelComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                this.ExecuteButton.BackColor = this.ExecuteButtonColor;
                this.CloseButton.BackColor = this.CloseButtonColor;
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                this.TargetUrlComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                this.TargetChannelComboBox.DropDownStyle = ComboBoxStyle.DropDown;
                this.ExecuteButton.BackColor = Color.Gray;
                this.CloseButton.BackColor = Color.Gray;
            }

            this.Refresh();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Both combo boxes are OwnerDrawFixed, so their items are drawn here. Index -1 arrives
        /// when there is no item to draw. Text is white on the selection highlight and black
        /// otherwise.
        /// </summary>
        private void TargetComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;

            e.DrawBackground();

            Brush brush =
                ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    ? Brushes.White : Brushes.Black;

            ComboBox cb = (ComboBox)sender;
            e.Graphics.DrawString(
                cb.Items[e.Index].ToString(), e.Font, brush, e.Bounds,
                StringFormat.GenericDefault);

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Update Message Panel.
        /// </summary>
        /// <param name="msg"></param>
        private void updateMessageLabel(String msg, Color color)
        {
            // Refresh forces a repaint because callers keep the UI thread busy right after this
            // call.
            this.MessageLabel.Text = msg;
            this.MessageLabel.ForeColor = color;
            this.Refresh();
        }

        //開始ボタンにオンカーソル
        private void ExecuteButton_MouseEnter(object sender, EventArgs e)
        {
            // Gold while the pointer is over the button. The leave handler restores the colour
            // captured in the constructor.
            this.ExecuteButton.BackColor = Color.Gold;
            this.Refresh();
        }

        //開始ボタンにオフカーソル
        private void ExecuteButton_MouseLeave(object sender, EventArgs e)
        {
            this.ExecuteButton.BackColor = this.ExecuteButtonColor;
            this.Refresh();
        }

        //終了ボタンにオンカーソル
        private void CloseButton_MouseEnter(object sender, EventArgs e)
        {
            // Same hover colouring as the start button, restored by CloseButton_MouseLeave.
            this.CloseButton.BackColor = Color.Gold;
            this.Refresh();
        }
        //終了ボタンにオフカーソル
        private void CloseButton_MouseLeave(object sender, EventArgs e)
        {
            this.CloseButton.BackColor = this.CloseButtonColor;
            this.Refresh();
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // Makes the form visible and brings it to the front.
            this.Visible = true;
            Activate();
        }

        private void 接続設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingForm form = new SettingForm();
            form.ShowDialog();
            form.Dispose();
            // Rebuilds the URL list after the dialog closes, which resets its selection to the
            // first entry. The channel list is not reloaded here.
            setTargetUrlComboBox();
        }

        private void オプション設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionForm form = new OptionForm();
            form.ShowDialog();
            form.Dispose();
        }
        private void ヘルプToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a separate modal instance, not the one openAboutForm keeps for the tray menu.
            AboutForm form = new AboutForm();
            form.ShowDialog();
            form.Dispose();
        }

        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Routes through the Close button so that both ways of exiting share
            // CloseButton_Click.
            CloseButton.PerformClick();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SettingForm form = new SettingForm();
            form.ShowDialog(this);
            form.Dispose();
            setTargetUrlComboBox();
        }
    }
}
