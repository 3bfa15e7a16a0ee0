/*
 * Loads ViewId and Domain into text boxes and turns each FilteringURLs entry into a grid row,
 * reading a leading ^ as starts-with and a trailing $ as ends-with; the designer's condition text
 * column is first swapped for a combo column. Saving validates every row, encodes conditions back
 * into ^ and $, writes the three keys to the exe's config file and refreshes the appSettings cache
 * before closing. A validation error or an exception keeps the form open with its edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EmailReportForGA
{
    /// <summary>
    /// 接続設定画面。ViewId、Domain、FilteringURLsをexeのappSettingsに保存する。
    /// </summary>
    public class SettingForm : Form
    {
        // URLフィルターの条件
        public static readonly string urlFilterComboInclude = "を含む";
        /// <summary>
        /// The combo items and the stored cell values are these same strings, so SaveButton_Click
        /// and urlFilterConfigToDgv compare against them to map a row to ^, $ or neither.
        /// </summary>
        public static readonly string urlFilterComboStart = "で始まる";
        public static readonly string urlFilterComboEnd = "で終わる";

        private Color SaveButtonColor;
        private Color CancelButtonColor;
        private Button SaveButton;
        /// <summary>
        /// Hides Form.CancelButton, so inside this class the name means this field, not the form's
        /// Esc-key button property.
        /// </summary>
        private new Button CancelButton;
        private Label ViewIdLabel;
        private TextBox ViewIdTextBox;
        private Label DomainLabel;
        private TextBox DomainTextBox;
        private GroupBox urlFilterGroupBox;
        private DataGridView urlFilterDataGridView;
        private DataGridViewTextBoxColumn filterName;
        private DataGridViewTextBoxColumn filterUrl;
        private DataGridViewTextBoxColumn conditionColumn;
        private DataGridViewButtonColumn delete;
        private IContainer components = null;

        public SettingForm()
        {
            InitializeComponent();

            // 設定値読み込み
            ConfigurationManager.RefreshSection("appSettings");
            // RefreshSection just above drops the cached section, so values saved earlier in this
            // run are read back; a missing key yields null, which leaves the box empty.
            ViewIdTextBox.Text = ConfigurationManager.AppSettings["ViewId"];
            DomainTextBox.Text = ConfigurationManager.AppSettings["Domain"];

            // URLフィルターのDataGridView設定
            urlFilterDataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            string[] comboItem = { urlFilterComboInclude, urlFilterComboStart, urlFilterComboEnd };
            // Must run before urlFilterConfigToDgv, whose rows put condition strings into this
            // column; the replacement keeps the name conditionColumn, so cell lookups by that name
            // still work.
            addDgvCombobox(urlFilterDataGridView, "条件", "conditionColumn", comboItem);
            urlFilterConfigToDgv();

            // ボタン背景色
            SaveButtonColor = SaveButton.BackColor;
            CancelButtonColor = CancelButton.BackColor;

            // フォームサイズ固定
            MaximumSize = Size;
            MinimumSize = Size;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        // 指定列をコンボボックス列に置き換える
        public static void addDgvCombobox(DataGridView dgv, string headerText, string columnName, string[] items)
        {
            var oldColumn = dgv.Columns[columnName];
            var index = oldColumn.Index;

            var comboColumn = new DataGridViewComboBoxColumn();
            comboColumn.Name = columnName;
            comboColumn.HeaderText = headerText;
            comboColumn.Items.AddRange(items);
            comboColumn.Width = oldColumn.Width;
            comboColumn.MinimumWidth = oldColumn.MinimumWidth;

            // 同じ位置に差し替え
            dgv.Columns.Remove(oldColumn);
            // Inserting at the old index keeps the column order of name, URL, condition and
            // delete; the conditionColumn field still refers to the removed text column
            // afterwards.
            dgv.Columns.Insert(index, comboColumn);
        }

        // URLフィルター設定情報の取得
        private void urlFilterConfigToDgv()
        {
            var dic = MainForm.changeConfigToDictionary("FilteringURLs", true);
            foreach (var item in dic)
            {
                var value = item.Value ?? "";
                // 先頭の「^」を優先
                if (value.StartsWith("^"))
                {
                    // For example "^/blog/" becomes URL "/blog/" with で始まる; "^/a$" also lands here
                    // and keeps the trailing $ as part of the URL.
                    urlFilterDataGridView.Rows.Add(new[] { item.Key, value.Substring(1), urlFilterComboStart, "削除" });
                }
                else if (value.EndsWith("$"))
                {
                    urlFilterDataGridView.Rows.Add(new[] { item.Key, value.Substring(0, value.Length - 1), urlFilterComboEnd, "削除" });
                }
                else
                {
                    // Any other value, including the empty string used for a null entry, is shown
                    // unchanged under を含む.
                    urlFilterDataGridView.Rows.Add(new[] { item.Key, value, urlFilterComboInclude, "削除" });
                }
            }
        }

        // 保存して閉じるボタン押下時の動作
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Collects one line per problem, so that all errors of one save attempt appear
            // together in a single message box.
            var msg = "";
            try
            {
                var dic = new Dictionary<string, string>();
                // Counts every committed row, including rows rejected below, so the one-row check
                // fires only when the grid has no rows at all.
                var count = 0;
                foreach (DataGridViewRow row in urlFilterDataGridView.Rows)
                {
                    //新規行は処理しない
                    if (row.IsNewRow)
                    {
                        continue;
                    }
                    count++;

                    // A cell that was never edited holds null, and as string also gives null for
                    // it, which the blank checks below treat as empty.
                    var name = row.Cells["filterName"].Value as string;
                    var url = row.Cells["filterUrl"].Value as string;
                    var condition = row.Cells["conditionColumn"].Value as string;

                    // 空白チェック
                    if (string.IsNullOrWhiteSpace(name))
                    {
                        msg += "・「" + urlFilterGroupBox.Text + "」の" + (row.Index + 1) + "行目の" + filterName.HeaderText + "に空白は設定できません。\r\n";
                    }
                    if (string.IsNullOrWhiteSpace(url))
                    {
                        msg += "・「" + urlFilterGroupBox.Text + "」の" + (row.Index + 1) + "行目の" + filterUrl.HeaderText + "に空白は設定できません。\r\n";
                    }
                    if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(url))
                    {
                        continue;
                    }

                    // 重複チェック
                    if (dic.ContainsKey(name))
                    {
                        // The key test is ordinal and case-sensitive, so "Top" and "top" both
                        // pass; the first row with a name is kept and each later duplicate is
                        // reported.
                        msg += "・「" + urlFilterGroupBox.Text + "」の" + filterName.HeaderText + "「" + name + "」が重複しています。\r\n";
                        continue;
                    }

                    //先頭に追加
                    if (condition == urlFilterComboStart)
                    {
                        // A URL "/blog" under で始まる is stored as "^/blog" and under で終わる as
                        // "/blog$", the inverse of the decoding in urlFilterConfigToDgv.
                        dic.Add(name, "^" + url);
                    } //末尾に追加
                    else if (condition == urlFilterComboEnd)
                    {
                        dic.Add(name, url + "$");
                    } //含む
                    else
                    {
                        dic.Add(name, url);
                    }
                }

                // フィルター未設定ではメイン画面が起動できない
                if (count == 0)
                {
                    msg += "・「" + urlFilterGroupBox.Text + "」を1件以上設定してください。\r\n";
                }

                if (msg != "")
                {
                    MessageBox.Show(msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here leaves the form open with the user's edits and writes nothing
                    // to the config file.
                    return;
                }

                var filteringURLs = MainForm.changeDictionaryToConfig("FilteringURLs", dic);

                // 該当項目のSectionを取得する
                var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                // 値を変更する
                configuration.AppSettings.Settings.Remove("ViewId");
                // Each key is removed before it is added, so that the saved value replaces an
                // existing entry instead of meeting it.
                configuration.AppSettings.Settings.Add("ViewId", ViewIdTextBox.Text);
                configuration.AppSettings.Settings.Remove("Domain");
                configuration.AppSettings.Settings.Add("Domain", DomainTextBox.Text);
                configuration.AppSettings.Settings.Remove("FilteringURLs");
                configuration.AppSettings.Settings.Add("FilteringURLs", filteringURLs);

                // 変更を反映する
                configuration.Save(ConfigurationSaveMode.Modified);

                // configファイルのキャッシュを更新
                ConfigurationManager.RefreshSection("appSettings");

                Close();
            }
            catch (Exception ex)
            {
                // 例外の1行目のみ表示
                var fullError = ex.ToString();
                // ex.ToString() begins with the exception type and message, followed by the stack
                // trace; only that first line is shown.
                var lines = fullError.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                var firstLine = lines.FirstOrDefault();
                MessageBox.Show("保存できませんでした。\r\n\r\n" + firstLine, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // キャンセル
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        //DataGridView 削除ボタン押下時に行を削除する
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = (DataGridView)sender;
            // 見出しと新規行は対象外
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgv.Columns[e.ColumnIndex].Name.StartsWith("delete") && !dgv.Rows[e.RowIndex].IsNewRow)
            {
                // The uncommitted new row is excluded by the test above because the grid refuses
                // to remove it.
                dgv.Rows.RemoveAt(e.RowIndex);
            }
        }

        // 新規行の初期値
        private void dataGridView_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // Runs when the user starts entering the new row, so each added row starts as を含む and
            // shows the delete label.
            e.Row.Cells["conditionColumn"].Value = urlFilterComboInclude;
            e.Row.Cells["delete"].Value = "削除";
        }

        // フォームコントロールの背景色設定
        private void SaveButton_MouseEnter(object sender, EventArgs e)
        {
            SaveButton.BackColor = Color.Gold;
        }

        private void SaveButton_MouseLeave(object sender, EventArgs e)
        {
            SaveButton.BackColor = SaveButtonColor;
        }

        private void CancelButton_MouseEnter(object sender, EventArgs e)
        {
            CancelButton.BackColor = Color.Gold;
        }

        private void CancelButton_MouseLeave(object sender, EventArgs e)
        {
            CancelButton.BackColor = CancelButtonColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates conditionColumn as a text column; the constructor replaces it with a combo
        /// column after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle gridCellStyle = new DataGridViewCellStyle();
            this.SaveButton = new Button();
            this.CancelButton = new Button();
            this.ViewIdLabel = new Label();
            this.ViewIdTextBox = new TextBox();
            this.DomainLabel = new Label();
            this.DomainTextBox = new TextBox();
            this.urlFilterGroupBox = new GroupBox();
            this.urlFilterDataGridView = new DataGridView();
            this.filterName = new DataGridViewTextBoxColumn();
            this.filterUrl = new DataGridViewTextBoxColumn();
            this.conditionColumn = new DataGridViewTextBoxColumn();
            this.delete = new DataGridViewButtonColumn();
            this.urlFilterGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.urlFilterDataGridView)).BeginInit();
            this.SuspendLayout();
            //
            // SaveButton
            //
            this.SaveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.SaveButton.BackColor = Color.LightSkyBlue;
            this.SaveButton.Font = new Font("Meiryo UI", 10.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.SaveButton.Location = new Point(169, 378);
            this.SaveButton.Margin = new Padding(4);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new Size(162, 50);
            this.SaveButton.TabIndex = 5;
            this.SaveButton.Text = "保存して閉じる";
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new EventHandler(this.SaveButton_Click);
            this.SaveButton.MouseEnter += new EventHandler(this.SaveButton_MouseEnter);
            this.SaveButton.MouseLeave += new EventHandler(this.SaveButton_MouseLeave);
            //
            // CancelButton
            //
            this.CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CancelButton.BackColor = Color.LightSkyBlue;
            this.CancelButton.DialogResult = DialogResult.Cancel;
            this.CancelButton.Font = new Font("Meiryo UI", 10.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.CancelButton.Location = new Point(339, 378);
            this.CancelButton.Margin = new Padding(4);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new Size(162, 50);
            this.CancelButton.TabIndex = 6;
            this.CancelButton.Text = "キャンセル";
            this.CancelButton.UseVisualStyleBackColor = false;
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            this.CancelButton.MouseEnter += new EventHandler(this.CancelButton_MouseEnter);
            this.CancelButton.MouseLeave += new EventHandler(this.CancelButton_MouseLeave);
            //
            // ViewIdLabel
            //
            this.ViewIdLabel.AutoSize = true;
            this.ViewIdLabel.Location = new Point(19, 24);
            this.ViewIdLabel.Name = "ViewIdLabel";
            this.ViewIdLabel.Size = new Size(80, 19);
            this.ViewIdLabel.TabIndex = 0;
            this.ViewIdLabel.Text = "ビューID：";
            //
            // ViewIdTextBox
            //
            this.ViewIdTextBox.Location = new Point(126, 21);
            this.ViewIdTextBox.Name = "ViewIdTextBox";
            this.ViewIdTextBox.Size = new Size(200, 27);
            this.ViewIdTextBox.TabIndex = 1;
            //
            // DomainLabel
            //
            this.DomainLabel.AutoSize = true;
            this.DomainLabel.Location = new Point(19, 64);
            this.DomainLabel.Name = "DomainLabel";
            this.DomainLabel.Size = new Size(80, 19);
            this.DomainLabel.TabIndex = 2;
            this.DomainLabel.Text = "ドメイン：";
            //
            // DomainTextBox
            //
            this.DomainTextBox.Location = new Point(126, 61);
            this.DomainTextBox.Name = "DomainTextBox";
            this.DomainTextBox.Size = new Size(375, 27);
            this.DomainTextBox.TabIndex = 3;
            //
            // urlFilterGroupBox
            //
            this.urlFilterGroupBox.Controls.Add(this.urlFilterDataGridView);
            this.urlFilterGroupBox.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.urlFilterGroupBox.Location = new Point(19, 105);
            this.urlFilterGroupBox.Margin = new Padding(4);
            this.urlFilterGroupBox.Name = "urlFilterGroupBox";
            this.urlFilterGroupBox.Padding = new Padding(4);
            this.urlFilterGroupBox.Size = new Size(482, 255);
            this.urlFilterGroupBox.TabIndex = 4;
            this.urlFilterGroupBox.TabStop = false;
            this.urlFilterGroupBox.Text = "対象URL";
            //
            // urlFilterDataGridView
            //
            this.urlFilterDataGridView.AllowUserToResizeColumns = false;
            this.urlFilterDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.urlFilterDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.urlFilterDataGridView.BackgroundColor = Color.Linen;
            this.urlFilterDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.urlFilterDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.filterName,
            this.filterUrl,
            this.conditionColumn,
            this.delete});
            gridCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = SystemColors.Window;
            gridCellStyle.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            gridCellStyle.ForeColor = SystemColors.ControlText;
            gridCellStyle.Padding = new Padding(1, 0, 0, 0);
            gridCellStyle.SelectionBackColor = SystemColors.Highlight;
            gridCellStyle.SelectionForeColor = SystemColors.HighlightText;
            gridCellStyle.WrapMode = DataGridViewTriState.False;
            this.urlFilterDataGridView.DefaultCellStyle = gridCellStyle;
            this.urlFilterDataGridView.EnableHeadersVisualStyles = false;
            this.urlFilterDataGridView.Location = new Point(16, 37);
            this.urlFilterDataGridView.Margin = new Padding(2);
            this.urlFilterDataGridView.Name = "urlFilterDataGridView";
            this.urlFilterDataGridView.RowHeadersVisible = false;
            this.urlFilterDataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.urlFilterDataGridView.RowTemplate.Height = 26;
            this.urlFilterDataGridView.Size = new Size(448, 205);
            this.urlFilterDataGridView.TabIndex = 0;
            this.urlFilterDataGridView.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.urlFilterDataGridView.DefaultValuesNeeded += new DataGridViewRowEventHandler(this.dataGridView_DefaultValuesNeeded);
            //
            // filterName
            //
            this.filterName.HeaderText = "名前";
            this.filterName.MinimumWidth = 100;
            this.filterName.Name = "filterName";
            this.filterName.Width = 100;
            //
            // filterUrl
            //
            this.filterUrl.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.filterUrl.HeaderText = "URL";
            this.filterUrl.MinimumWidth = 90;
            this.filterUrl.Name = "filterUrl";
            //
            // conditionColumn
            //
            this.conditionColumn.HeaderText = "条件";
            this.conditionColumn.MinimumWidth = 80;
            this.conditionColumn.Name = "conditionColumn";
            this.conditionColumn.Width = 80;
            //
            // delete
            //
            this.delete.FlatStyle = FlatStyle.System;
            this.delete.HeaderText = "";
            this.delete.Name = "delete";
            this.delete.Text = "削除";
            this.delete.ToolTipText = "削除";
            this.delete.Width = 60;
            //
            // SettingForm
            //
            this.AcceptButton = this.SaveButton;
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(516, 443);
            this.Controls.Add(this.urlFilterGroupBox);
            this.Controls.Add(this.DomainTextBox);
            this.Controls.Add(this.DomainLabel);
            this.Controls.Add(this.ViewIdTextBox);
            this.Controls.Add(this.ViewIdLabel);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.SaveButton);
            this.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(5, 6, 5, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowInTaskbar = false;
            this.Text = "接続設定";
            this.urlFilterGroupBox.ResumeLayout(false);
            ((ISupportInitialize)(this.urlFilterDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
