using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    partial class UC_Switcher_APL_RPC
    {
        private GroupBox groupBoxSwitcher;
        private TextBox textBoxSwitchingTime;
        private Label labelSwitchingTime;
        private ComboBox comboBoxLevel;
        private Label labelLevel;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxSwitcher = new GroupBox();
            this.textBoxSwitchingTime = new TextBox();
            this.labelSwitchingTime = new Label();
            this.comboBoxLevel = new ComboBox();
            this.labelLevel = new Label();
            this.groupBoxSwitcher.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSwitcher
            // 
            this.groupBoxSwitcher.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxSwitcher.Controls.Add(this.textBoxSwitchingTime);
            this.groupBoxSwitcher.Controls.Add(this.labelSwitchingTime);
            this.groupBoxSwitcher.Controls.Add(this.comboBoxLevel);
            this.groupBoxSwitcher.Controls.Add(this.labelLevel);
            this.groupBoxSwitcher.Location = new Point(3, 3);
            this.groupBoxSwitcher.Name = "groupBoxSwitcher";
            this.groupBoxSwitcher.Size = new Size(280, 80);
            this.groupBoxSwitcher.TabIndex = 0;
            this.groupBoxSwitcher.TabStop = false;
            // 
            // textBoxSwitchingTime
            // 
            this.textBoxSwitchingTime.Location = new Point(120, 47);
            this.textBoxSwitchingTime.Size = new Size(150, 20);
            this.textBoxSwitchingTime.TabIndex = 1;
            this.textBoxSwitchingTime.Name = "textBoxSwitchingTime";
            // 
            // labelSwitchingTime
            // 
            this.labelSwitchingTime.AutoSize = true;
            this.labelSwitchingTime.Location = new Point(6, 50);
            this.labelSwitchingTime.Size = new Size(80, 13);
            this.labelSwitchingTime.TabIndex = 3;
            this.labelSwitchingTime.Text = "Schaltzeit [s]:";
            this.labelSwitchingTime.Name = "labelSwitchingTime";
            // 
            // comboBoxLevel
            // 
            this.comboBoxLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLevel.FormattingEnabled = true;
            this.comboBoxLevel.Location = new Point(120, 19);
            this.comboBoxLevel.Size = new Size(150, 21);
            this.comboBoxLevel.TabIndex = 0;
            this.comboBoxLevel.Name = "comboBoxLevel";
            // 
            // labelLevel
            // 
            this.labelLevel.AutoSize = true;
            this.labelLevel.Location = new Point(6, 22);
            this.labelLevel.Size = new Size(37, 13);
            this.labelLevel.TabIndex = 2;
            this.labelLevel.Text = "Stufe:";
            this.labelLevel.Name = "labelLevel";
            // 
            // UC_Switcher_APL_RPC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSwitcher);
            this.Name = "UC_Switcher_APL_RPC";
            this.Size = new Size(286, 86);
            this.groupBoxSwitcher.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
