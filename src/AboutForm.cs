/*
 * Builds the controls, fills the two labels from the running assembly's product attribute and
 * version number, then pins the window to its initial size. The OK button closes the dialog, and
 * its pointer-enter and pointer-leave handlers swap its background between gold and the color
 * saved in the constructor.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace EmailReportForGA
{
    /// <summary>
    /// Help dialog. Shows the program's name and version, read from its assembly.
    /// </summary>
    public class AboutForm : Form
    {
        /// <summary>
        /// Saved only after InitializeComponent has set the button's LightSkyBlue, so that
        /// MouseLeave can restore it.
        /// </summary>
        private Color OkButtonColor;
        private Label ProductNameLabel;
        private Label VersionLabel;
        private Button OkButton;

        public AboutForm()
        {
            InitializeComponent();

            // アセンブリから名称とバージョンを取得
            var assembly = Assembly.GetExecutingAssembly();
            var product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            ProductNameLabel.Text = product.Product;
            VersionLabel.Text = "バージョン " + assembly.GetName().Version;

            // ボタン背景色
            OkButtonColor = OkButton.BackColor;

            // フォームサイズ固定
            MaximumSize = Size;
            MinimumSize = Size;
            // A Form shows both boxes by default and InitializeComponent leaves them unset, so
            // negating turns them off.
            MaximizeBox = !MaximizeBox;
            MinimizeBox = !MinimizeBox;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OkButton_MouseEnter(object sender, EventArgs e)
        {
            OkButton.BackColor = Color.Gold;
        }

        private void OkButton_MouseLeave(object sender, EventArgs e)
        {
            OkButton.BackColor = OkButtonColor;
        }

        private void InitializeComponent()
        {
            this.ProductNameLabel = new Label();
            this.VersionLabel = new Label();
            this.OkButton = new Button();
            this.SuspendLayout();
            //
            // ProductNameLabel
            //
            this.ProductNameLabel.AutoSize = true;
            this.ProductNameLabel.Font = new Font("Meiryo UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.ProductNameLabel.Location = new Point(24, 24);
            this.ProductNameLabel.Name = "ProductNameLabel";
            this.ProductNameLabel.TabIndex = 0;
            //
            // VersionLabel
            //
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new Point(24, 64);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.TabIndex = 1;
            //
            // OkButton
            //
            this.OkButton.BackColor = Color.LightSkyBlue;
            this.OkButton.DialogResult = DialogResult.Cancel;
            this.OkButton.Font = new Font("Meiryo UI", 10.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.OkButton.Location = new Point(194, 110);
            this.OkButton.Margin = new Padding(4);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new Size(120, 44);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = false;
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            this.OkButton.MouseEnter += new EventHandler(this.OkButton_MouseEnter);
            this.OkButton.MouseLeave += new EventHandler(this.OkButton_MouseLeave);
            //
            // AboutForm
            //
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.ControlLightLight;
            this.CancelButton = this.OkButton;
            this.ClientSize = new Size(338, 172);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.ProductNameLabel);
            this.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ヘルプ";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
