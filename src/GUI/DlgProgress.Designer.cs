namespace NorroRo.GUI
{
    partial class DlgProgress
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelSavePathTitle = new System.Windows.Forms.Label();
            this.labelProgressTitle = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelSavePath = new System.Windows.Forms.Label();
            this.labelProgressPercent = new System.Windows.Forms.Label();
            this.labelProgressItem = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 118);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(360, 23);
            this.progressBar.TabIndex = 0;
            // 
            // labelSavePathTitle
            // 
            this.labelSavePathTitle.AutoSize = true;
            this.labelSavePathTitle.Location = new System.Drawing.Point(12, 17);
            this.labelSavePathTitle.Name = "labelSavePathTitle";
            this.labelSavePathTitle.Size = new System.Drawing.Size(67, 13);
            this.labelSavePathTitle.TabIndex = 4;
            this.labelSavePathTitle.Text = "Speicherort: ";
            // 
            // labelProgressTitle
            // 
            this.labelProgressTitle.AutoSize = true;
            this.labelProgressTitle.Location = new System.Drawing.Point(12, 46);
            this.labelProgressTitle.Name = "labelProgressTitle";
            this.labelProgressTitle.Size = new System.Drawing.Size(59, 13);
            this.labelProgressTitle.TabIndex = 2;
            this.labelProgressTitle.Text = "Fortschritt: ";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 149);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelSavePath
            // 
            this.labelSavePath.AutoSize = true;
            this.labelSavePath.Location = new System.Drawing.Point(88, 17);
            this.labelSavePath.Name = "labelSavePath";
            this.labelSavePath.Size = new System.Drawing.Size(29, 13);
            this.labelSavePath.TabIndex = 8;
            this.labelSavePath.Text = "label";
            // 
            // labelProgressPercent
            // 
            this.labelProgressPercent.AutoSize = true;
            this.labelProgressPercent.Location = new System.Drawing.Point(88, 46);
            this.labelProgressPercent.Name = "labelProgressPercent";
            this.labelProgressPercent.Size = new System.Drawing.Size(29, 13);
            this.labelProgressPercent.TabIndex = 9;
            this.labelProgressPercent.Text = "label";
            // 
            // labelProgressItem
            // 
            this.labelProgressItem.AutoSize = true;
            this.labelProgressItem.Location = new System.Drawing.Point(88, 68);
            this.labelProgressItem.Name = "labelProgressItem";
            this.labelProgressItem.Size = new System.Drawing.Size(29, 13);
            this.labelProgressItem.TabIndex = 10;
            this.labelProgressItem.Text = "label";
            // 
            // DlgProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 184);
            this.ControlBox = false;
            this.Controls.Add(this.labelProgressItem);
            this.Controls.Add(this.labelProgressPercent);
            this.Controls.Add(this.labelSavePath);
            this.Controls.Add(this.labelSavePathTitle);
            this.Controls.Add(this.labelProgressTitle);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.progressBar);
            this.MaximumSize = new System.Drawing.Size(400, 200);
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "DlgProgress";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelSavePathTitle;
        private System.Windows.Forms.Label labelProgressTitle;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelSavePath;
        private System.Windows.Forms.Label labelProgressPercent;
        private System.Windows.Forms.Label labelProgressItem;

    }
}
