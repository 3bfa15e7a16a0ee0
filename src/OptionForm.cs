/*
 * Loads the report options from Settings.Default and the ExclusionPageTitle app setting into a
 * fixed-size dialog, and writes them back when the save button is clicked. The constructor fills
 * the controls, and exclusionTitleConfigToDgv turns the stored bracketed string into grid rows.
 * SaveButton_Click writes the controls to Settings.Default and then calls
 * exclusionTitleDgvToConfig, which rebuilds that string from the rows. Both methods use one
 * format: each entry sits in square brackets, a leading ^ marks the start condition and a trailing
 * $ marks the end condition. Grid handlers supply defaults for the new-entry row and keep it from
 * being deleted.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EmailReportForGA.Properties;

namespace EmailReportForGA
{
    public class OptionForm : Form
    {
        /// <summary>
        /// Filled after InitializeComponent so each MouseLeave handler can put back the colour the
        /// designer set before hovering turned the button gold.
        /// </summary>
        private Color SaveButtonColor;
        private Color CancelButtonColor;
        private Button SaveButton;
        private Button CancelButton;
        private CheckBox AutoExitCheckBox;
        private GroupBox OrderByGroupBox;
        private RadioButton PvRadioButton;
        private RadioButton UsersRadioButton;
        private GroupBox OutputColGroupBox;
        internal CheckBox PvColCheckBox;
        internal CheckBox ExitRateColCheckBox;
        internal CheckBox BounceRateColCheckBox;
        internal CheckBox EntrancesColCheckBox;
        internal CheckBox UsersColCheckBox;
        private GroupBox exclusionTitleGroupBox;
        private ToolTip toolTip;
        private DataGridView exclusionTitleDataGridView;
        private DataGridViewTextBoxColumn ignoreTitle;
        private DataGridViewTextBoxColumn conditionColumn;
        private DataGridViewButtonColumn delete;
        private Label pageSizeLabel1;
        private TextBox pageSizeTextBox;
        private Label pageSizeLabel2;
        private IContainer components = null;

        /// <summary>
        /// The three condition labels come from SettingForm. They are the combo items shown in the
        /// grid and also the values compared when a row is turned into its stored form, so both
        /// forms must use the same strings.
        /// </summary>
        private readonly string urlFilterComboInclude = SettingForm.urlFilterComboInclude;
        private readonly string urlFilterComboStart = SettingForm.urlFilterComboStart;
        private readonly string urlFilterComboEnd = SettingForm.urlFilterComboEnd;

        public OptionForm()
        {
            InitializeComponent();

            // 設定値読み込み
            PvColCheckBox.Checked = Settings.Default.PvColSetting;
            // The CheckedChanged handler is already attached. When this value differs from the
            // designer's true, the handler runs now, checking PvRadioButton and disabling
            // UsersRadioButton before the sort order below is read.
            UsersColCheckBox.Checked = Settings.Default.UsersColSetting;
            EntrancesColCheckBox.Checked = Settings.Default.EntrancesColSetting;
            BounceRateColCheckBox.Checked = Settings.Default.BounceRateColSetting;
            ExitRateColCheckBox.Checked = Settings.Default.ExitRateColSetting;

            //除外タイトルのDataGridView設定
            exclusionTitleDataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The combo lists the items in this array's order.
            string[] comboItem = { urlFilterComboInclude, urlFilterComboStart, urlFilterComboEnd };
            SettingForm.addDgvCombobox(exclusionTitleDataGridView, "条件", "conditionColumn", comboItem);
            // Rows are added only after addDgvCombobox has run. Each row is given as text,
            // condition label and button text, in that order.
            exclusionTitleConfigToDgv();

            // ソート順
            if (!Settings.Default.OrderByPvSetting && !Settings.Default.OrderByUsersSetting)
            {
                //全てfalseの場合
                PvRadioButton.Checked = true;
            }
            else if (Settings.Default.OrderByPvSetting && Settings.Default.OrderByUsersSetting)
            {
                //全てtrueの場合
                UsersRadioButton.Checked = false;
            }
            else
            {
                // Reached only when exactly one flag is true. When both are false, Pv is chosen.
                // When both are true, only Users is cleared, so Pv stays checked from its designer
                // default.
                PvRadioButton.Checked = Settings.Default.OrderByPvSetting;
                UsersRadioButton.Checked = Settings.Default.OrderByUsersSetting;
            }

            //取得件数
            if (Settings.Default.PageSize.ToString() != null)
            {
                pageSizeTextBox.Text = Settings.Default.PageSize.ToString();
            }
            else
            {
                pageSizeTextBox.Text = "1000";
            }

            // 自動終了
            AutoExitCheckBox.Checked = Settings.Default.AutoExitSetting;

            // ボタン背景色
            SaveButtonColor = SaveButton.BackColor;
            CancelButtonColor = CancelButton.BackColor;

            // フォームサイズ固定
            MaximumSize = Size;
            MinimumSize = Size;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        // 保存して閉じるボタン押下時の動作
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Collects one bullet line per rejected input. An empty msg at the end is the only
            // case in which the form closes.
            var msg = "";
            try
            {
                Settings.Default.PvColSetting = PvColCheckBox.Checked;
                Settings.Default.UsersColSetting = UsersColCheckBox.Checked;
                Settings.Default.EntrancesColSetting = EntrancesColCheckBox.Checked;
                Settings.Default.BounceRateColSetting = BounceRateColCheckBox.Checked;
                Settings.Default.ExitRateColSetting = ExitRateColCheckBox.Checked;
                Settings.Default.OrderByPvSetting = PvRadioButton.Checked;
                Settings.Default.OrderByUsersSetting = UsersRadioButton.Checked;
                Settings.Default.AutoExitSetting = AutoExitCheckBox.Checked;
                int pageSize = 1000;
                // Example: "500" is stored. "0" or "10001" gets the range message, and PageSize
                // keeps its old value. "abc" or "1,000" fails TryParse and gets the digits-only
                // message.
                var res = int.TryParse(pageSizeTextBox.Text, out pageSize);
                if (res)
                {
                    if (int.Parse(pageSizeTextBox.Text) < 1 || int.Parse(pageSizeTextBox.Text) > 10000)
                    {
                        // Replace strips the full-width colon so the label reads cleanly inside
                        // the message.
                        msg += "・「" + pageSizeLabel1.Text.Replace("：", "") + "」が設定可能な範囲を超えています。\r\n\u30001～10,000で設定してください。デフォルトは1,000件です。";
                    }
                    else
                    {
                        Settings.Default.PageSize = int.Parse(pageSizeTextBox.Text);
                    }
                }
                else
                {
                    msg += "・「" + pageSizeLabel1.Text + "」には数字のみ設定できます。";
                }
                // Runs even when the page size was rejected, so the other options are stored at
                // once and only PageSize keeps its previous value.
                Settings.Default.Save();

                ConfigurationManager.RefreshSection("appSettings");

                //DataGridViewをConfigに登録
                msg += exclusionTitleDgvToConfig(exclusionTitleDataGridView, 0, 1);

                // With any message, the dialog stays open so the user can correct the input.
                if (msg == "")
                {
                    Close();
                }
                else
                {
                    MessageBox.Show(msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // On a case-blind file system this only renames by case; elsewhere only a file of
                // the .Config name is moved. Both names are in the exe's folder.
                var exeFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                var upperCaseConfig = System.IO.Path.Combine(exeFolder, "ReportingGA.exe.Config");
                if (System.IO.File.Exists(upperCaseConfig))
                    System.IO.File.Move(upperCaseConfig, System.IO.Path.Combine(exeFolder, "ReportingGA.exe.config"));
            }
            catch (Exception ex)
            {
                // Only the first line of ex.ToString(), which holds the exception type and
                // message, is shown; the stack trace is dropped.
                var fullError = ex.ToString();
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

        // 除外タイトル設定情報の取得
        private void exclusionTitleConfigToDgv()
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Drops the cached appSettings section, so the value read below is the one last saved
            // to disk.
            ConfigurationManager.RefreshSection("appSettings");
            var exclusionTitleConfigValue = "";
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ExclusionPageTitle"]))
            {
                exclusionTitleConfigValue = ConfigurationManager.AppSettings["ExclusionPageTitle"];
                // Example: "[^Co ][ Inc$][x\\y]" becomes "^Co ][ Inc$][x\\y" after trimming.
                // Unescape turns "\\" into "\". Splitting on "][" then gives rows (Co , start), (
                // Inc, end) and (x\y, include).
                exclusionTitleConfigValue = exclusionTitleConfigValue.TrimStart('[');
                exclusionTitleConfigValue = exclusionTitleConfigValue.TrimEnd(']');
                exclusionTitleConfigValue = System.Text.RegularExpressions.Regex.Unescape(exclusionTitleConfigValue);
                var itemValue = exclusionTitleConfigValue.Split(new[] { "][" }, StringSplitOptions.None);
                for (var i = 0; i < itemValue.Length; i++)
                {
                    // An entry with both marks, such as "^a$", is read as the start condition with
                    // text "a$", because the ^ test comes first.
                    if (itemValue[i].StartsWith("^"))
                    {
                        exclusionTitleDataGridView.Rows.Add(new[] { itemValue[i].Substring(1), urlFilterComboStart, "削除" });
                    }
                    else if (itemValue[i].EndsWith("$"))
                    {
                        exclusionTitleDataGridView.Rows.Add(new[] { itemValue[i].Substring(0, itemValue[i].Length - 1), urlFilterComboEnd, "削除" });
                    }
                    else
                    {
                        exclusionTitleDataGridView.Rows.Add(new[] { itemValue[i], urlFilterComboInclude, "削除" });
                    }
                }
            }
            else
            {
                //空行追加
                exclusionTitleDataGridView.Rows.Add(new[] { "", urlFilterComboStart, "削除" });
            }
        }

        //DataGridViewの値をConfigに登録する
        private string exclusionTitleDgvToConfig(DataGridView dgv, int valueColNo, int addCharColNo)
        {
            var value = "";
            var exclusionTitleConfigValue = "";
            var addChar = "";
            var msg = "";

            // Rows.Count includes the trailing new-entry row, so dgvCnt is both the number of real
            // rows and that row's index. With only the new row, it is 0, the loop is skipped, and
            // an empty string is stored, clearing all entries.
            var dgvCnt = dgv.Rows.Count - 1;
            if (dgvCnt != 0)
            {
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    //新規行は処理しない
                    if (!(dgvCnt == row.Index))
                    {
                        // Returns at the first blank text cell, before anything is written, so the
                        // stored entries stay as they were. The message names the group box
                        // through dgv.Parent.
                        if (string.IsNullOrEmpty(dgv[valueColNo, row.Index].Value as string))
                        {
                            msg += "・「" + dgv.Parent.Text + "」の" + dgv.Columns[valueColNo].HeaderText + "に空白は設定できません。\r\n";
                            return msg;
                        }

                        // A backslash is doubled, so that the Regex.Unescape on reading gives it back.
                        value = dgv[valueColNo, row.Index].Value.ToString().Replace("\\", "\\\\");
                        if (string.IsNullOrEmpty(dgv[addCharColNo, row.Index].Value as string))
                        {
                            // A row with no condition chosen is stored as an include entry.
                            addChar = urlFilterComboInclude;
                        }
                        else
                        {
                            addChar = dgv[addCharColNo, row.Index].Value.ToString();
                        }

                        //先頭に追加
                        if (addChar == urlFilterComboStart)
                        {
                            // Example: "Co " with the start condition gives "[^Co ]", and " Inc"
                            // with the end condition gives "[ Inc$]". Together the value is "[^Co
                            // ][ Inc$]", the form exclusionTitleConfigToDgv splits back.
                            exclusionTitleConfigValue = exclusionTitleConfigValue + "[^" + value + "]";
                        } //末尾に追加
                        else if (addChar == urlFilterComboEnd)
                        {
                            exclusionTitleConfigValue = exclusionTitleConfigValue + "[" + value + "$]";
                        } //削除する文字列
                        else
                        {
                            exclusionTitleConfigValue = exclusionTitleConfigValue + "[" + value + "]";
                        }
                        addChar = "";
                    }
                }
            }
            // 該当項目のSectionを取得する
            var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            // 値を変更する
            configuration.AppSettings.Settings.Remove("ExclusionPageTitle");
            configuration.AppSettings.Settings.Add("ExclusionPageTitle", exclusionTitleConfigValue);

            // 変更を反映する
            configuration.Save(ConfigurationSaveMode.Modified);

            // configファイルのキャッシュを更新
            ConfigurationManager.RefreshSection("appSettings");

            // An empty string tells SaveButton_Click that the entries were written.
            return msg;
        }

        //DataGridView 削除ボタン押下時に行を削除する
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = (DataGridView)sender;
            // The last row is the grid's new-entry row. Its delete button is ignored, so that row
            // is never removed.
            if (dgv.Columns[e.ColumnIndex].Name.StartsWith("delete") && !(e.RowIndex + 1 == dgv.RowCount))
            {
                dgv.Rows.RemoveAt(e.RowIndex);
            }
        }

        private void dataGridView_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Runs when the user starts a new row, so a fresh entry shows the include
                // condition and the button text without any input.
                e.Row.Cells["conditionColumn"].Value = urlFilterComboInclude;

                e.Row.Cells["delete"].Value = "削除";
            }
            catch (Exception ex)
            {
                MessageBox.Show("予期しないエラー\r\n\r\n" + ex.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // フォームコントロールの背景色設定
        private void SaveButton_MouseEnter(object sender, EventArgs e)
        {
            // Gold marks the hovered button; MouseLeave restores the colour saved in the
            // constructor.
            SaveButton.BackColor = System.Drawing.Color.Gold;
        }

        private void SaveButton_MouseLeave(object sender, EventArgs e)
        {
            SaveButton.BackColor = SaveButtonColor;
        }

        private void CancelButton_MouseEnter(object sender, EventArgs e)
        {
            CancelButton.BackColor = System.Drawing.Color.Gold;
        }

        private void CancelButton_MouseLeave(object sender, EventArgs e)
        {
            CancelButton.BackColor = CancelButtonColor;
        }

        // 「ユーザー数」がチェックされていないと「ユーザー数順」は変更できない
        private void UsersColCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (UsersColCheckBox.Checked)
            {
                UsersRadioButton.Enabled = true;
            }
            else
            {
                // Pv is checked before Users is disabled, so the sort order never stays on a
                // column that has been switched off.
                PvRadioButton.Checked = true;
                UsersRadioButton.Enabled = false;
            }
        }

        /// <summary>
        /// Disposes the designer's container, which holds the tool tip, then lets the base class
        /// dispose the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets AcceptButton to SaveButton, so Enter runs SaveButton_Click. The grid's
        /// CellContentClick and DefaultValuesNeeded handlers and the button hover handlers are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle gridCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionForm));
            this.SaveButton = new Button();
            this.CancelButton = new Button();
            this.AutoExitCheckBox = new CheckBox();
            this.OrderByGroupBox = new GroupBox();
            this.PvRadioButton = new RadioButton();
            this.UsersRadioButton = new RadioButton();
            this.OutputColGroupBox = new GroupBox();
            this.ExitRateColCheckBox = new CheckBox();
            this.BounceRateColCheckBox = new CheckBox();
            this.EntrancesColCheckBox = new CheckBox();
            this.UsersColCheckBox = new CheckBox();
            this.PvColCheckBox = new CheckBox();
            this.exclusionTitleGroupBox = new GroupBox();
            this.exclusionTitleDataGridView = new DataGridView();
            this.ignoreTitle = new DataGridViewTextBoxColumn();
            this.conditionColumn = new DataGridViewTextBoxColumn();
            this.delete = new DataGridViewButtonColumn();
            this.toolTip = new ToolTip(this.components);
            this.pageSizeTextBox = new TextBox();
            this.pageSizeLabel1 = new Label();
            this.pageSizeLabel2 = new Label();
            this.OrderByGroupBox.SuspendLayout();
            this.OutputColGroupBox.SuspendLayout();
            this.exclusionTitleGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.exclusionTitleDataGridView)).BeginInit();
            this.SuspendLayout();
            //
            // SaveButton
            //
            this.SaveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.SaveButton.BackColor = Color.LightSkyBlue;
            this.SaveButton.Font = new Font("Meiryo UI", 10.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.SaveButton.Location = new Point(169, 602);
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
            this.CancelButton.Location = new Point(339, 602);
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
            // AutoExitCheckBox
            //
            this.AutoExitCheckBox.AutoSize = true;
            this.AutoExitCheckBox.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.AutoExitCheckBox.Location = new Point(19, 543);
            this.AutoExitCheckBox.Margin = new Padding(4);
            this.AutoExitCheckBox.Name = "AutoExitCheckBox";
            this.AutoExitCheckBox.Size = new Size(319, 23);
            this.AutoExitCheckBox.TabIndex = 7;
            this.AutoExitCheckBox.Text = "ファイル出力後、アプリケーションを自動終了する。";
            this.toolTip.SetToolTip(this.AutoExitCheckBox, "有効にした場合、ファイル出力後に自動的にReportingGAを終了します。");
            this.AutoExitCheckBox.UseVisualStyleBackColor = true;
            //
            // OrderByGroupBox
            //
            this.OrderByGroupBox.Controls.Add(this.PvRadioButton);
            this.OrderByGroupBox.Controls.Add(this.UsersRadioButton);
            this.OrderByGroupBox.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.OrderByGroupBox.Location = new Point(19, 188);
            this.OrderByGroupBox.Margin = new Padding(4);
            this.OrderByGroupBox.Name = "OrderByGroupBox";
            this.OrderByGroupBox.Padding = new Padding(4);
            this.OrderByGroupBox.Size = new Size(482, 104);
            this.OrderByGroupBox.TabIndex = 8;
            this.OrderByGroupBox.TabStop = false;
            this.OrderByGroupBox.Text = "ソート順";
            this.toolTip.SetToolTip(this.OrderByGroupBox, "選択された項目の多い順に結果を出力します。");
            //
            // PvRadioButton
            //
            this.PvRadioButton.AutoSize = true;
            this.PvRadioButton.Checked = true;
            this.PvRadioButton.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.PvRadioButton.Location = new Point(30, 30);
            this.PvRadioButton.Margin = new Padding(4);
            this.PvRadioButton.Name = "PvRadioButton";
            this.PvRadioButton.Size = new Size(114, 23);
            this.PvRadioButton.TabIndex = 1;
            this.PvRadioButton.TabStop = true;
            this.PvRadioButton.Text = "ページビュー数";
            this.PvRadioButton.UseVisualStyleBackColor = true;
            //
            // UsersRadioButton
            //
            this.UsersRadioButton.AutoSize = true;
            this.UsersRadioButton.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.UsersRadioButton.Location = new Point(30, 65);
            this.UsersRadioButton.Margin = new Padding(4);
            this.UsersRadioButton.Name = "UsersRadioButton";
            this.UsersRadioButton.Size = new Size(93, 23);
            this.UsersRadioButton.TabIndex = 0;
            this.UsersRadioButton.Text = "ユーザー数";
            this.UsersRadioButton.UseVisualStyleBackColor = true;
            //
            // OutputColGroupBox
            //
            this.OutputColGroupBox.Controls.Add(this.ExitRateColCheckBox);
            this.OutputColGroupBox.Controls.Add(this.BounceRateColCheckBox);
            this.OutputColGroupBox.Controls.Add(this.EntrancesColCheckBox);
            this.OutputColGroupBox.Controls.Add(this.UsersColCheckBox);
            this.OutputColGroupBox.Controls.Add(this.PvColCheckBox);
            this.OutputColGroupBox.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.OutputColGroupBox.Location = new Point(19, 35);
            this.OutputColGroupBox.Margin = new Padding(4);
            this.OutputColGroupBox.Name = "OutputColGroupBox";
            this.OutputColGroupBox.Padding = new Padding(4);
            this.OutputColGroupBox.Size = new Size(482, 145);
            this.OutputColGroupBox.TabIndex = 9;
            this.OutputColGroupBox.TabStop = false;
            this.OutputColGroupBox.Text = "出力項目";
            this.toolTip.SetToolTip(this.OutputColGroupBox, "Google Analyticsから取得する値を指定します。\r\nページビュー数は必須です。\r\nソート順で「ユーザー数」を選択できるのは、出力項目で「ユーザー数」が有効になっている場合のみです。");
            //
            // ExitRateColCheckBox
            //
            this.ExitRateColCheckBox.AutoSize = true;
            this.ExitRateColCheckBox.Checked = true;
            this.ExitRateColCheckBox.CheckState = CheckState.Checked;
            this.ExitRateColCheckBox.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.ExitRateColCheckBox.Location = new Point(272, 65);
            this.ExitRateColCheckBox.Margin = new Padding(4);
            this.ExitRateColCheckBox.Name = "ExitRateColCheckBox";
            this.ExitRateColCheckBox.Size = new Size(76, 23);
            this.ExitRateColCheckBox.TabIndex = 4;
            this.ExitRateColCheckBox.Text = "離脱率";
            this.ExitRateColCheckBox.UseVisualStyleBackColor = true;
            //
            // BounceRateColCheckBox
            //
            this.BounceRateColCheckBox.AutoSize = true;
            this.BounceRateColCheckBox.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.BounceRateColCheckBox.Location = new Point(272, 30);
            this.BounceRateColCheckBox.Margin = new Padding(4);
            this.BounceRateColCheckBox.Name = "BounceRateColCheckBox";
            this.BounceRateColCheckBox.Size = new Size(76, 23);
            this.BounceRateColCheckBox.TabIndex = 3;
            this.BounceRateColCheckBox.Text = "直帰率";
            this.BounceRateColCheckBox.UseVisualStyleBackColor = true;
            //
            // EntrancesColCheckBox
            //
            this.EntrancesColCheckBox.AutoSize = true;
            this.EntrancesColCheckBox.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.EntrancesColCheckBox.Location = new Point(30, 100);
            this.EntrancesColCheckBox.Margin = new Padding(4);
            this.EntrancesColCheckBox.Name = "EntrancesColCheckBox";
            this.EntrancesColCheckBox.Size = new Size(106, 23);
            this.EntrancesColCheckBox.TabIndex = 2;
            this.EntrancesColCheckBox.Text = "閲覧開始数";
            this.EntrancesColCheckBox.UseVisualStyleBackColor = true;
            //
            // UsersColCheckBox
            //
            this.UsersColCheckBox.AutoSize = true;
            this.UsersColCheckBox.Checked = true;
            this.UsersColCheckBox.CheckState = CheckState.Checked;
            this.UsersColCheckBox.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.UsersColCheckBox.Location = new Point(30, 65);
            this.UsersColCheckBox.Margin = new Padding(4);
            this.UsersColCheckBox.Name = "UsersColCheckBox";
            this.UsersColCheckBox.Size = new Size(94, 23);
            this.UsersColCheckBox.TabIndex = 1;
            this.UsersColCheckBox.Text = "ユーザー数";
            this.UsersColCheckBox.UseVisualStyleBackColor = true;
            this.UsersColCheckBox.CheckedChanged += new EventHandler(this.UsersColCheckBox_CheckedChanged);
            //
            // PvColCheckBox
            //
            this.PvColCheckBox.AutoSize = true;
            this.PvColCheckBox.Checked = true;
            this.PvColCheckBox.CheckState = CheckState.Checked;
            this.PvColCheckBox.Enabled = false;
            this.PvColCheckBox.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.PvColCheckBox.Location = new Point(30, 30);
            this.PvColCheckBox.Margin = new Padding(4);
            this.PvColCheckBox.Name = "PvColCheckBox";
            this.PvColCheckBox.Size = new Size(175, 23);
            this.PvColCheckBox.TabIndex = 0;
            this.PvColCheckBox.Text = "ページビュー数（必須）";
            this.PvColCheckBox.UseVisualStyleBackColor = true;
            //
            // exclusionTitleGroupBox
            //
            this.exclusionTitleGroupBox.Controls.Add(this.exclusionTitleDataGridView);
            this.exclusionTitleGroupBox.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.exclusionTitleGroupBox.Location = new Point(19, 300);
            this.exclusionTitleGroupBox.Margin = new Padding(4);
            this.exclusionTitleGroupBox.Name = "exclusionTitleGroupBox";
            this.exclusionTitleGroupBox.Padding = new Padding(4);
            this.exclusionTitleGroupBox.Size = new Size(482, 185);
            this.exclusionTitleGroupBox.TabIndex = 9;
            this.exclusionTitleGroupBox.TabStop = false;
            this.exclusionTitleGroupBox.Text = "ページタイトルから除去する文字列";
            this.toolTip.SetToolTip(this.exclusionTitleGroupBox, "ファイル出力するページタイトルから指定の文字を削除します。\r\n「会社名 | トップページ」のように全てのページに横断的に入っている会社名を除去する場合などに設定してください。\r\n本項目の設定は任意ですので、無指定でも問題ありません。");
            //
            // exclusionTitleDataGridView
            //
            this.exclusionTitleDataGridView.AllowUserToOrderColumns = true;
            this.exclusionTitleDataGridView.AllowUserToResizeColumns = false;
            this.exclusionTitleDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.exclusionTitleDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.exclusionTitleDataGridView.BackgroundColor = Color.Linen;
            this.exclusionTitleDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.exclusionTitleDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.ignoreTitle,
            this.conditionColumn,
            this.delete});
            // Set once the columns are in: Mono sizes each column as it is added and fails there.
            this.exclusionTitleDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            gridCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = SystemColors.Window;
            gridCellStyle.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            gridCellStyle.ForeColor = SystemColors.ControlText;
            gridCellStyle.Padding = new Padding(1, 0, 0, 0);
            gridCellStyle.SelectionBackColor = SystemColors.Highlight;
            gridCellStyle.SelectionForeColor = SystemColors.HighlightText;
            gridCellStyle.WrapMode = DataGridViewTriState.False;
            this.exclusionTitleDataGridView.DefaultCellStyle = gridCellStyle;
            this.exclusionTitleDataGridView.EnableHeadersVisualStyles = false;
            this.exclusionTitleDataGridView.Location = new Point(16, 37);
            this.exclusionTitleDataGridView.Margin = new Padding(2);
            this.exclusionTitleDataGridView.Name = "exclusionTitleDataGridView";
            this.exclusionTitleDataGridView.RowHeadersVisible = false;
            this.exclusionTitleDataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.exclusionTitleDataGridView.RowTemplate.Height = 26;
            this.exclusionTitleDataGridView.Size = new Size(448, 138);
            this.exclusionTitleDataGridView.TabIndex = 15;
            this.exclusionTitleDataGridView.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.exclusionTitleDataGridView.DefaultValuesNeeded += new DataGridViewRowEventHandler(this.dataGridView_DefaultValuesNeeded);
            //
            // ignoreTitle
            //
            this.ignoreTitle.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ignoreTitle.FillWeight = 227.1073F;
            this.ignoreTitle.HeaderText = "除外文字";
            this.ignoreTitle.MinimumWidth = 120;
            this.ignoreTitle.Name = "ignoreTitle";
            //
            // conditionColumn
            //
            this.conditionColumn.HeaderText = "条件";
            this.conditionColumn.MinimumWidth = 120;
            this.conditionColumn.Name = "conditionColumn";
            this.conditionColumn.Width = 120;
            //
            // delete
            //
            this.delete.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.delete.FillWeight = 2.653331F;
            this.delete.FlatStyle = FlatStyle.System;
            this.delete.HeaderText = "";
            this.delete.Name = "delete";
            this.delete.Text = "削除";
            this.delete.ToolTipText = "削除";
            this.delete.Width = 80;
            //
            // pageSizeTextBox
            //
            this.pageSizeTextBox.Location = new Point(126, 503);
            this.pageSizeTextBox.Name = "pageSizeTextBox";
            this.pageSizeTextBox.Size = new Size(100, 27);
            this.pageSizeTextBox.TabIndex = 11;
            this.toolTip.SetToolTip(this.pageSizeTextBox, "取得件数の上限を設定します。\r\nデフォルトは1,000件ですが、それよりアクセスの少ないページも取得したい場合は設定値を増やしてください。");
            //
            // pageSizeLabel1
            //
            this.pageSizeLabel1.AutoSize = true;
            this.pageSizeLabel1.Location = new Point(14, 506);
            this.pageSizeLabel1.Name = "pageSizeLabel1";
            this.pageSizeLabel1.Size = new Size(114, 19);
            this.pageSizeLabel1.TabIndex = 10;
            this.pageSizeLabel1.Text = "最大取得件数：";
            //
            // pageSizeLabel2
            //
            this.pageSizeLabel2.AutoSize = true;
            this.pageSizeLabel2.Location = new Point(232, 506);
            this.pageSizeLabel2.Name = "pageSizeLabel2";
            this.pageSizeLabel2.Size = new Size(125, 19);
            this.pageSizeLabel2.TabIndex = 12;
            this.pageSizeLabel2.Text = "件（1~10,000）";
            //
            // OptionForm
            //
            this.AcceptButton = this.SaveButton;
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(516, 667);
            this.Controls.Add(this.pageSizeLabel2);
            this.Controls.Add(this.pageSizeTextBox);
            this.Controls.Add(this.pageSizeLabel1);
            this.Controls.Add(this.exclusionTitleGroupBox);
            this.Controls.Add(this.OutputColGroupBox);
            this.Controls.Add(this.OrderByGroupBox);
            this.Controls.Add(this.AutoExitCheckBox);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.SaveButton);
            this.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(5, 6, 5, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionForm";
            this.ShowInTaskbar = false;
            this.Text = "オプション設定";
            this.OrderByGroupBox.ResumeLayout(false);
            this.OrderByGroupBox.PerformLayout();
            this.OutputColGroupBox.ResumeLayout(false);
            this.OutputColGroupBox.PerformLayout();
            this.exclusionTitleGroupBox.ResumeLayout(false);
            ((ISupportInitialize)(this.exclusionTitleDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
