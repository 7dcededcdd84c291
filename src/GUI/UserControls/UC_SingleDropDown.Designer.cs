using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    partial class UC_SingleDropDown
    {
        private GroupBox groupBoxSingleDropDown;
        private ComboBox comboBoxValue;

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
            this.groupBoxSingleDropDown = new GroupBox();
            this.comboBoxValue = new ComboBox();
            this.groupBoxSingleDropDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSingleDropDown
            // 
            this.groupBoxSingleDropDown.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxSingleDropDown.Controls.Add(this.comboBoxValue);
            this.groupBoxSingleDropDown.Location = new Point(3, 3);
            this.groupBoxSingleDropDown.Name = "groupBoxSingleDropDown";
            this.groupBoxSingleDropDown.Size = new Size(250, 50);
            this.groupBoxSingleDropDown.TabIndex = 0;
            this.groupBoxSingleDropDown.TabStop = false;
            // 
            // comboBoxValue
            // 
            this.comboBoxValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxValue.FormattingEnabled = true;
            this.comboBoxValue.Location = new Point(6, 19);
            this.comboBoxValue.Size = new Size(238, 21);
            this.comboBoxValue.TabIndex = 0;
            this.comboBoxValue.Name = "comboBoxValue";
            // 
            // UC_SingleDropDown
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSingleDropDown);
            this.Name = "UC_SingleDropDown";
            this.Size = new Size(256, 56);
            this.groupBoxSingleDropDown.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
