using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRo.GUI
{
    partial class DlgAbout
    {
        private Label labelProductName;
        private Label labelVersion;
        private Label labelCompanyName;
        private Label labelDescription;
        private Button buttonOK;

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
            this.labelProductName = new Label();
            this.labelVersion = new Label();
            this.labelCompanyName = new Label();
            this.labelDescription = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.Font = new Font(this.Font, FontStyle.Bold);
            this.labelProductName.Location = new Point(12, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new Size(320, 17);
            this.labelProductName.TabIndex = 0;
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new Point(12, 36);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(320, 17);
            this.labelVersion.TabIndex = 1;
            // 
            // labelCompanyName
            // 
            this.labelCompanyName.Location = new Point(12, 60);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Size = new Size(320, 17);
            this.labelCompanyName.TabIndex = 2;
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new Point(12, 84);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new Size(320, 34);
            this.labelDescription.TabIndex = 3;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(257, 126);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // DlgAbout
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new Size(344, 161);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCompanyName);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
