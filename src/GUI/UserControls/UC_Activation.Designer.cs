namespace NorroRo.GUI.UserControls
{
    partial class UC_Activation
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxFWActivation = new System.Windows.Forms.GroupBox();
            this.radioButtonActivationDelayed = new System.Windows.Forms.RadioButton();
            this.radioButtonActivationImmediate = new System.Windows.Forms.RadioButton();
            this.labelDelay = new System.Windows.Forms.Label();
            this.textBoxDelay = new System.Windows.Forms.TextBox();
            this.groupBoxFWActivation.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFWActivation
            // 
            this.groupBoxFWActivation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFWActivation.Controls.Add(this.radioButtonActivationDelayed);
            this.groupBoxFWActivation.Controls.Add(this.radioButtonActivationImmediate);
            this.groupBoxFWActivation.Controls.Add(this.labelDelay);
            this.groupBoxFWActivation.Controls.Add(this.textBoxDelay);
            this.groupBoxFWActivation.Location = new System.Drawing.Point(3, 3);
            this.groupBoxFWActivation.Name = "groupBoxFWActivation";
            this.groupBoxFWActivation.Size = new System.Drawing.Size(269, 103);
            this.groupBoxFWActivation.TabIndex = 0;
            this.groupBoxFWActivation.TabStop = false;
            // 
            // radioButtonActivationDelayed
            // 
            this.radioButtonActivationDelayed.AutoSize = true;
            this.radioButtonActivationDelayed.Location = new System.Drawing.Point(6, 42);
            this.radioButtonActivationDelayed.Name = "radioButtonActivationDelayed";
            this.radioButtonActivationDelayed.Size = new System.Drawing.Size(132, 17);
            this.radioButtonActivationDelayed.TabIndex = 3;
            this.radioButtonActivationDelayed.Text = "Verzögerte Aktivierung";
            this.radioButtonActivationDelayed.UseVisualStyleBackColor = true;
            this.radioButtonActivationDelayed.CheckedChanged += new System.EventHandler(this.radioButtonActivationDelayed_CheckedChanged);
            // 
            // radioButtonActivationImmediate
            // 
            this.radioButtonActivationImmediate.AutoSize = true;
            this.radioButtonActivationImmediate.Checked = true;
            this.radioButtonActivationImmediate.Location = new System.Drawing.Point(6, 19);
            this.radioButtonActivationImmediate.Name = "radioButtonActivationImmediate";
            this.radioButtonActivationImmediate.Size = new System.Drawing.Size(123, 17);
            this.radioButtonActivationImmediate.TabIndex = 2;
            this.radioButtonActivationImmediate.TabStop = true;
            this.radioButtonActivationImmediate.Text = "Sofortige Aktivierung";
            this.radioButtonActivationImmediate.UseVisualStyleBackColor = true;
            this.radioButtonActivationImmediate.CheckedChanged += new System.EventHandler(this.radioButtonActivationImmediate_CheckedChanged);
            // 
            // labelDelay
            // 
            this.labelDelay.AutoSize = true;
            this.labelDelay.Enabled = false;
            this.labelDelay.Location = new System.Drawing.Point(22, 71);
            this.labelDelay.Name = "labelDelay";
            this.labelDelay.Size = new System.Drawing.Size(95, 13);
            this.labelDelay.TabIndex = 1;
            this.labelDelay.Text = "Verzögerung [min]:";
            // 
            // textBoxDelay
            // 
            this.textBoxDelay.Enabled = false;
            this.textBoxDelay.Location = new System.Drawing.Point(130, 68);
            this.textBoxDelay.Name = "textBoxDelay";
            this.textBoxDelay.Size = new System.Drawing.Size(132, 20);
            this.textBoxDelay.TabIndex = 0;
            // 
            // UC_Activation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxFWActivation);
            this.Name = "UC_Activation";
            this.Size = new System.Drawing.Size(275, 109);
            this.groupBoxFWActivation.ResumeLayout(false);
            this.groupBoxFWActivation.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxFWActivation;
        private System.Windows.Forms.TextBox textBoxDelay;
        private System.Windows.Forms.Label labelDelay;
        private System.Windows.Forms.RadioButton radioButtonActivationDelayed;
        private System.Windows.Forms.RadioButton radioButtonActivationImmediate;
    }
}
