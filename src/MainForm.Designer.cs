namespace EmailReportForGA
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.StartDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.EndDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.StartLabel = new System.Windows.Forms.Label();
            this.EndLabel = new System.Windows.Forms.Label();
            this.ExecuteButton = new System.Windows.Forms.Button();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.ConnectLabel = new System.Windows.Forms.Label();
            this.CloseButton = new System.Windows.Forms.Button();
            this.TargetChannelLabel = new System.Windows.Forms.Label();
            this.ViewerGroupBox = new System.Windows.Forms.GroupBox();
            this.ExcelViewerRadioButton = new System.Windows.Forms.RadioButton();
            this.TxtViewerRadioButton = new System.Windows.Forms.RadioButton();
            this.MessagePanel = new System.Windows.Forms.Panel();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.TargetUrlLabel = new System.Windows.Forms.Label();
            this.TargetUrlComboBox = new System.Windows.Forms.ComboBox();
            this.TargetChannelComboBox = new System.Windows.Forms.ComboBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.ツールToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.オプション設定OToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.接続設定ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.接続設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.オプション設定ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewerGroupBox.SuspendLayout();
            this.MessagePanel.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // StartDateTimePicker
            // 
            this.StartDateTimePicker.CalendarFont = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.StartDateTimePicker.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.StartDateTimePicker.Location = new System.Drawing.Point(20, 74);
            this.StartDateTimePicker.Margin = new System.Windows.Forms.Padding(12, 2, 4, 2);
            this.StartDateTimePicker.Name = "StartDateTimePicker";
            this.StartDateTimePicker.Size = new System.Drawing.Size(199, 29);
            this.StartDateTimePicker.TabIndex = 0;
            // 
            // EndDateTimePicker
            // 
            this.EndDateTimePicker.CalendarFont = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.EndDateTimePicker.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.EndDateTimePicker.Location = new System.Drawing.Point(260, 74);
            this.EndDateTimePicker.Margin = new System.Windows.Forms.Padding(12, 2, 4, 2);
            this.EndDateTimePicker.Name = "EndDateTimePicker";
            this.EndDateTimePicker.Size = new System.Drawing.Size(199, 29);
            this.EndDateTimePicker.TabIndex = 1;
            // 
            // StartLabel
            // 
            this.StartLabel.AutoSize = true;
            this.StartLabel.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.StartLabel.Location = new System.Drawing.Point(16, 49);
            this.StartLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.StartLabel.Name = "StartLabel";
            this.StartLabel.Size = new System.Drawing.Size(61, 22);
            this.StartLabel.TabIndex = 2;
            this.StartLabel.Text = "開始日";
            // 
            // EndLabel
            // 
            this.EndLabel.AutoSize = true;
            this.EndLabel.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.EndLabel.Location = new System.Drawing.Point(256, 49);
            this.EndLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.EndLabel.Name = "EndLabel";
            this.EndLabel.Size = new System.Drawing.Size(61, 22);
            this.EndLabel.TabIndex = 3;
            this.EndLabel.Text = "終了日";
            // 
            // ExecuteButton
            // 
            this.ExecuteButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ExecuteButton.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ExecuteButton.Font = new System.Drawing.Font("Meiryo UI", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ExecuteButton.Location = new System.Drawing.Point(178, 402);
            this.ExecuteButton.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.ExecuteButton.Name = "ExecuteButton";
            this.ExecuteButton.Size = new System.Drawing.Size(125, 62);
            this.ExecuteButton.TabIndex = 4;
            this.ExecuteButton.Text = "開始";
            this.ExecuteButton.UseVisualStyleBackColor = false;
            this.ExecuteButton.Click += new System.EventHandler(this.ExecuteButton_Click);
            this.ExecuteButton.MouseEnter += new System.EventHandler(this.ExecuteButton_MouseEnter);
            this.ExecuteButton.MouseLeave += new System.EventHandler(this.ExecuteButton_MouseLeave);
            // 
            // MessageLabel
            // 
            this.MessageLabel.AutoSize = true;
            this.MessageLabel.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MessageLabel.ForeColor = System.Drawing.Color.Black;
            this.MessageLabel.Location = new System.Drawing.Point(2, 5);
            this.MessageLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(215, 22);
            this.MessageLabel.TabIndex = 5;
            this.MessageLabel.Text = "「開始」ボタンを押してください。";
            // 
            // ConnectLabel
            // 
            this.ConnectLabel.AutoSize = true;
            this.ConnectLabel.Location = new System.Drawing.Point(228, 74);
            this.ConnectLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ConnectLabel.Name = "ConnectLabel";
            this.ConnectLabel.Size = new System.Drawing.Size(27, 22);
            this.ConnectLabel.TabIndex = 6;
            this.ConnectLabel.Text = "～";
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.BackColor = System.Drawing.Color.LightSkyBlue;
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Font = new System.Drawing.Font("Meiryo UI", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CloseButton.Location = new System.Drawing.Point(335, 402);
            this.CloseButton.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(125, 62);
            this.CloseButton.TabIndex = 7;
            this.CloseButton.Text = "終了";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.CloseButton.MouseEnter += new System.EventHandler(this.CloseButton_MouseEnter);
            this.CloseButton.MouseLeave += new System.EventHandler(this.CloseButton_MouseLeave);
            // 
            // TargetChannelLabel
            // 
            this.TargetChannelLabel.AutoSize = true;
            this.TargetChannelLabel.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TargetChannelLabel.Location = new System.Drawing.Point(16, 195);
            this.TargetChannelLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.TargetChannelLabel.Name = "TargetChannelLabel";
            this.TargetChannelLabel.Size = new System.Drawing.Size(96, 22);
            this.TargetChannelLabel.TabIndex = 9;
            this.TargetChannelLabel.Text = "対象チャネル";
            // 
            // ViewerGroupBox
            // 
            this.ViewerGroupBox.Controls.Add(this.ExcelViewerRadioButton);
            this.ViewerGroupBox.Controls.Add(this.TxtViewerRadioButton);
            this.ViewerGroupBox.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ViewerGroupBox.Location = new System.Drawing.Point(20, 282);
            this.ViewerGroupBox.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.ViewerGroupBox.Name = "ViewerGroupBox";
            this.ViewerGroupBox.Padding = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.ViewerGroupBox.Size = new System.Drawing.Size(440, 105);
            this.ViewerGroupBox.TabIndex = 11;
            this.ViewerGroupBox.TabStop = false;
            this.ViewerGroupBox.Text = "ビューワー";
            // 
            // ExcelViewerRadioButton
            // 
            this.ExcelViewerRadioButton.AutoSize = true;
            this.ExcelViewerRadioButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ExcelViewerRadioButton.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ExcelViewerRadioButton.Location = new System.Drawing.Point(24, 60);
            this.ExcelViewerRadioButton.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.ExcelViewerRadioButton.Name = "ExcelViewerRadioButton";
            this.ExcelViewerRadioButton.Size = new System.Drawing.Size(142, 26);
            this.ExcelViewerRadioButton.TabIndex = 1;
            this.ExcelViewerRadioButton.Text = "Excel（低速）";
            this.ExcelViewerRadioButton.UseVisualStyleBackColor = false;
            // 
            // TxtViewerRadioButton
            // 
            this.TxtViewerRadioButton.AutoSize = true;
            this.TxtViewerRadioButton.Checked = true;
            this.TxtViewerRadioButton.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TxtViewerRadioButton.Location = new System.Drawing.Point(24, 28);
            this.TxtViewerRadioButton.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.TxtViewerRadioButton.Name = "TxtViewerRadioButton";
            this.TxtViewerRadioButton.Size = new System.Drawing.Size(73, 26);
            this.TxtViewerRadioButton.TabIndex = 0;
            this.TxtViewerRadioButton.TabStop = true;
            this.TxtViewerRadioButton.Text = "メモ帳";
            this.TxtViewerRadioButton.UseVisualStyleBackColor = true;
            // 
            // MessagePanel
            // 
            this.MessagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MessagePanel.BackColor = System.Drawing.Color.OldLace;
            this.MessagePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.MessagePanel.Controls.Add(this.MessageLabel);
            this.MessagePanel.Location = new System.Drawing.Point(1, 481);
            this.MessagePanel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.MessagePanel.Name = "MessagePanel";
            this.MessagePanel.Size = new System.Drawing.Size(482, 36);
            this.MessagePanel.TabIndex = 12;
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "ReportingGA";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // TargetUrlLabel
            // 
            this.TargetUrlLabel.AutoSize = true;
            this.TargetUrlLabel.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TargetUrlLabel.Location = new System.Drawing.Point(16, 121);
            this.TargetUrlLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.TargetUrlLabel.Name = "TargetUrlLabel";
            this.TargetUrlLabel.Size = new System.Drawing.Size(71, 22);
            this.TargetUrlLabel.TabIndex = 15;
            this.TargetUrlLabel.Text = "フィルター";
            // 
            // TargetUrlComboBox
            // 
            this.TargetUrlComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.TargetUrlComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TargetUrlComboBox.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TargetUrlComboBox.FormattingEnabled = true;
            this.TargetUrlComboBox.Location = new System.Drawing.Point(20, 146);
            this.TargetUrlComboBox.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.TargetUrlComboBox.Name = "TargetUrlComboBox";
            this.TargetUrlComboBox.Size = new System.Drawing.Size(439, 30);
            this.TargetUrlComboBox.TabIndex = 16;
            this.TargetUrlComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TargetComboBox_DrawItem);
            // 
            // TargetChannelComboBox
            // 
            this.TargetChannelComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.TargetChannelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TargetChannelComboBox.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TargetChannelComboBox.FormattingEnabled = true;
            this.TargetChannelComboBox.Location = new System.Drawing.Point(20, 220);
            this.TargetChannelComboBox.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.TargetChannelComboBox.Name = "TargetChannelComboBox";
            this.TargetChannelComboBox.Size = new System.Drawing.Size(439, 30);
            this.TargetChannelComboBox.TabIndex = 17;
            this.TargetChannelComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TargetComboBox_DrawItem);
            // 
            // menuStrip
            // 
            this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ツールToolStripMenuItem,
            this.ヘルプHToolStripMenuItem1});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip.Size = new System.Drawing.Size(485, 28);
            this.menuStrip.TabIndex = 19;
            this.menuStrip.Text = "menuStrip1";
            // 
            // ツールToolStripMenuItem
            // 
            this.ツールToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.オプション設定OToolStripMenuItem1,
            this.接続設定ToolStripMenuItem1,
            this.toolStripMenuItem1,
            this.終了ToolStripMenuItem});
            this.ツールToolStripMenuItem.Name = "ツールToolStripMenuItem";
            this.ツールToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.ツールToolStripMenuItem.ShowShortcutKeys = false;
            this.ツールToolStripMenuItem.Size = new System.Drawing.Size(72, 24);
            this.ツールToolStripMenuItem.Text = "ツール(&T)";
            // 
            // オプション設定OToolStripMenuItem1
            // 
            this.オプション設定OToolStripMenuItem1.Name = "オプション設定OToolStripMenuItem1";
            this.オプション設定OToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.O)));
            this.オプション設定OToolStripMenuItem1.ShowShortcutKeys = false;
            this.オプション設定OToolStripMenuItem1.Size = new System.Drawing.Size(179, 26);
            this.オプション設定OToolStripMenuItem1.Text = "オプション設定(&O)";
            this.オプション設定OToolStripMenuItem1.Click += new System.EventHandler(this.オプション設定ToolStripMenuItem_Click);
            // 
            // 接続設定ToolStripMenuItem1
            // 
            this.接続設定ToolStripMenuItem1.Name = "接続設定ToolStripMenuItem1";
            this.接続設定ToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)));
            this.接続設定ToolStripMenuItem1.ShowShortcutKeys = false;
            this.接続設定ToolStripMenuItem1.Size = new System.Drawing.Size(179, 26);
            this.接続設定ToolStripMenuItem1.Text = "接続設定(&C)";
            this.接続設定ToolStripMenuItem1.Click += new System.EventHandler(this.接続設定ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(176, 6);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X)));
            this.終了ToolStripMenuItem.ShowShortcutKeys = false;
            this.終了ToolStripMenuItem.Size = new System.Drawing.Size(179, 26);
            this.終了ToolStripMenuItem.Text = "終了(&X)";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
            // 
            // ヘルプHToolStripMenuItem1
            // 
            this.ヘルプHToolStripMenuItem1.Name = "ヘルプHToolStripMenuItem1";
            this.ヘルプHToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.H)));
            this.ヘルプHToolStripMenuItem1.ShowShortcutKeys = false;
            this.ヘルプHToolStripMenuItem1.Size = new System.Drawing.Size(77, 24);
            this.ヘルプHToolStripMenuItem1.Text = "ヘルプ(&H)";
            this.ヘルプHToolStripMenuItem1.Click += new System.EventHandler(this.ヘルプToolStripMenuItem_Click);
            // 
            // 接続設定ToolStripMenuItem
            // 
            this.接続設定ToolStripMenuItem.Name = "接続設定ToolStripMenuItem";
            this.接続設定ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.接続設定ToolStripMenuItem.ShowShortcutKeys = false;
            this.接続設定ToolStripMenuItem.Size = new System.Drawing.Size(216, 26);
            this.接続設定ToolStripMenuItem.Text = "接続設定(&C)";
            // 
            // オプション設定ToolStripMenuItem1
            // 
            this.オプション設定ToolStripMenuItem1.Name = "オプション設定ToolStripMenuItem1";
            this.オプション設定ToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.オプション設定ToolStripMenuItem1.ShowShortcutKeys = false;
            this.オプション設定ToolStripMenuItem1.Size = new System.Drawing.Size(216, 26);
            this.オプション設定ToolStripMenuItem1.Text = "オプション設定(&O)";
            this.オプション設定ToolStripMenuItem1.Click += new System.EventHandler(this.オプション設定ToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AcceptButton = this.ExecuteButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(485, 520);
            this.Controls.Add(this.TargetChannelComboBox);
            this.Controls.Add(this.TargetUrlComboBox);
            this.Controls.Add(this.MessagePanel);
            this.Controls.Add(this.ViewerGroupBox);
            this.Controls.Add(this.TargetChannelLabel);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.ConnectLabel);
            this.Controls.Add(this.ExecuteButton);
            this.Controls.Add(this.EndLabel);
            this.Controls.Add(this.StartLabel);
            this.Controls.Add(this.EndDateTimePicker);
            this.Controls.Add(this.StartDateTimePicker);
            this.Controls.Add(this.TargetUrlLabel);
            this.Controls.Add(this.menuStrip);
            this.Font = new System.Drawing.Font("Meiryo UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "MainForm";
            this.Text = "ReportingGA";
            this.ViewerGroupBox.ResumeLayout(false);
            this.ViewerGroupBox.PerformLayout();
            this.MessagePanel.ResumeLayout(false);
            this.MessagePanel.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.DateTimePicker StartDateTimePicker;
        private System.Windows.Forms.DateTimePicker EndDateTimePicker;
        private System.Windows.Forms.Label StartLabel;
        private System.Windows.Forms.Label EndLabel;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Label ConnectLabel;
        private System.Windows.Forms.Button ExecuteButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Label TargetChannelLabel;
        private System.Windows.Forms.GroupBox ViewerGroupBox;
        private System.Windows.Forms.RadioButton ExcelViewerRadioButton;
        private System.Windows.Forms.RadioButton TxtViewerRadioButton;
        private System.Windows.Forms.Panel MessagePanel;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.Label TargetUrlLabel;
        private System.Windows.Forms.ComboBox TargetUrlComboBox;
        private System.Windows.Forms.ComboBox TargetChannelComboBox;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem ツールToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 接続設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem オプション設定ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem オプション設定OToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 接続設定ToolStripMenuItem1;
    }
}
