using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    partial class UC_SingleSwitch
    {
        private GroupBox groupBoxSingleSwitch;
        private RadioButton radioButtonRight;
        private RadioButton radioButtonLeft;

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
            this.groupBoxSingleSwitch = new GroupBox();
            this.radioButtonRight = new RadioButton();
            this.radioButtonLeft = new RadioButton();
            this.groupBoxSingleSwitch.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSingleSwitch
            // 
            this.groupBoxSingleSwitch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxSingleSwitch.Controls.Add(this.radioButtonRight);
            this.groupBoxSingleSwitch.Controls.Add(this.radioButtonLeft);
            this.groupBoxSingleSwitch.Location = new Point(3, 3);
            this.groupBoxSingleSwitch.Name = "groupBoxSingleSwitch";
            this.groupBoxSingleSwitch.Size = new Size(250, 50);
            this.groupBoxSingleSwitch.TabIndex = 0;
            this.groupBoxSingleSwitch.TabStop = false;
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.AutoSize = true;
            this.radioButtonRight.Location = new Point(128, 19);
            this.radioButtonRight.Size = new Size(85, 17);
            this.radioButtonRight.TabIndex = 1;
            this.radioButtonRight.UseVisualStyleBackColor = true;
            this.radioButtonRight.Name = "radioButtonRight";
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.AutoSize = true;
            this.radioButtonLeft.Location = new Point(6, 19);
            this.radioButtonLeft.Size = new Size(85, 17);
            this.radioButtonLeft.TabIndex = 0;
            this.radioButtonLeft.UseVisualStyleBackColor = true;
            this.radioButtonLeft.Name = "radioButtonLeft";
            // 
            // UC_SingleSwitch
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSingleSwitch);
            this.Name = "UC_SingleSwitch";
            this.Size = new Size(256, 56);
            this.groupBoxSingleSwitch.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
