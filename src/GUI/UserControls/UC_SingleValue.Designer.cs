using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    partial class UC_SingleValue
    {
        private GroupBox groupBoxSingleValue;
        private TextBox textBoxValue;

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
            this.groupBoxSingleValue = new GroupBox();
            this.textBoxValue = new TextBox();
            this.groupBoxSingleValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSingleValue
            // 
            this.groupBoxSingleValue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxSingleValue.Controls.Add(this.textBoxValue);
            this.groupBoxSingleValue.Location = new Point(3, 3);
            this.groupBoxSingleValue.Name = "groupBoxSingleValue";
            this.groupBoxSingleValue.Size = new Size(250, 50);
            this.groupBoxSingleValue.TabIndex = 0;
            this.groupBoxSingleValue.TabStop = false;
            // 
            // textBoxValue
            // 
            this.textBoxValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxValue.Location = new Point(6, 19);
            this.textBoxValue.Size = new Size(238, 20);
            this.textBoxValue.TabIndex = 0;
            this.textBoxValue.Name = "textBoxValue";
            // 
            // UC_SingleValue
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSingleValue);
            this.Name = "UC_SingleValue";
            this.Size = new Size(256, 56);
            this.groupBoxSingleValue.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
