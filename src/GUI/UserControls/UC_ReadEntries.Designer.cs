using System.ComponentModel;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    partial class UC_ReadEntries
    {
        private GroupBox groupBoxMDP;
        private RadioButton radioButtonReadEntries_Oldest;
        private RadioButton radioButtonReadEntries_Latest;
        private RadioButton radioButtonReadEntries_Last7d;
        private RadioButton radioButtonReadEntries_Last24h;
        private RadioButton radioButtonReadEntries_All;
        private RadioButton radioButtonReadEntries_UserDefined;
        private DateTimePicker dateTimePickerToTime;
        private DateTimePicker dateTimePickerToDate;
        private DateTimePicker dateTimePickerFromTime;
        private DateTimePicker dateTimePickerFromDate;
        private Label labelTo;
        private Label labelFrom;
        
        private IContainer components = null;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxMDP = new GroupBox();
            this.radioButtonReadEntries_UserDefined = new RadioButton();
            this.radioButtonReadEntries_Oldest = new RadioButton();
            this.radioButtonReadEntries_Latest = new RadioButton();
            this.radioButtonReadEntries_Last7d = new RadioButton();
            this.radioButtonReadEntries_Last24h = new RadioButton();
            this.radioButtonReadEntries_All = new RadioButton();
            this.dateTimePickerToTime = new DateTimePicker();
            this.dateTimePickerToDate = new DateTimePicker();
            this.dateTimePickerFromTime = new DateTimePicker();
            this.dateTimePickerFromDate = new DateTimePicker();
            this.labelTo = new Label();
            this.labelFrom = new Label();
            this.groupBoxMDP.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMDP
            // 
            this.groupBoxMDP.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxMDP.Controls.Add(this.dateTimePickerToTime);
            this.groupBoxMDP.Controls.Add(this.dateTimePickerToDate);
            this.groupBoxMDP.Controls.Add(this.dateTimePickerFromTime);
            this.groupBoxMDP.Controls.Add(this.dateTimePickerFromDate);
            this.groupBoxMDP.Controls.Add(this.labelTo);
            this.groupBoxMDP.Controls.Add(this.labelFrom);
            this.groupBoxMDP.Controls.Add(this.radioButtonReadEntries_UserDefined);
            this.groupBoxMDP.Controls.Add(this.radioButtonReadEntries_Oldest);
            this.groupBoxMDP.Controls.Add(this.radioButtonReadEntries_Latest);
            this.groupBoxMDP.Controls.Add(this.radioButtonReadEntries_Last7d);
            this.groupBoxMDP.Controls.Add(this.radioButtonReadEntries_Last24h);
            this.groupBoxMDP.Controls.Add(this.radioButtonReadEntries_All);
            this.groupBoxMDP.Location = new System.Drawing.Point(3, 3);
            this.groupBoxMDP.Name = "groupBoxMDP";
            this.groupBoxMDP.Size = new System.Drawing.Size(278, 249);
            this.groupBoxMDP.TabIndex = 0;
            this.groupBoxMDP.TabStop = false;
            this.groupBoxMDP.Text = "Einträge";
            // 
            // radioButtonReadEntries_UserDefined
            // 
            this.radioButtonReadEntries_UserDefined.AutoSize = true;
            this.radioButtonReadEntries_UserDefined.Location = new System.Drawing.Point(27, 161);
            this.radioButtonReadEntries_UserDefined.Name = "radioButtonReadEntries_UserDefined";
            this.radioButtonReadEntries_UserDefined.Size = new System.Drawing.Size(107, 17);
            this.radioButtonReadEntries_UserDefined.TabIndex = 28;
            this.radioButtonReadEntries_UserDefined.TabStop = true;
            this.radioButtonReadEntries_UserDefined.Text = "Benutzerdefiniert:";
            this.radioButtonReadEntries_UserDefined.UseVisualStyleBackColor = true;
            this.radioButtonReadEntries_UserDefined.CheckedChanged += this.radioButtonReadEntries_UserDefined_CheckedChanged;
            // 
            // radioButtonReadEntries_Oldest
            // 
            this.radioButtonReadEntries_Oldest.AutoSize = true;
            this.radioButtonReadEntries_Oldest.Location = new System.Drawing.Point(27, 126);
            this.radioButtonReadEntries_Oldest.Name = "radioButtonReadEntries_Oldest";
            this.radioButtonReadEntries_Oldest.Size = new System.Drawing.Size(60, 17);
            this.radioButtonReadEntries_Oldest.TabIndex = 21;
            this.radioButtonReadEntries_Oldest.TabStop = true;
            this.radioButtonReadEntries_Oldest.Text = "Ältester";
            this.radioButtonReadEntries_Oldest.UseVisualStyleBackColor = true;
            // 
            // radioButtonReadEntries_Latest
            // 
            this.radioButtonReadEntries_Latest.AutoSize = true;
            this.radioButtonReadEntries_Latest.Location = new System.Drawing.Point(27, 57);
            this.radioButtonReadEntries_Latest.Name = "radioButtonReadEntries_Latest";
            this.radioButtonReadEntries_Latest.Size = new System.Drawing.Size(68, 17);
            this.radioButtonReadEntries_Latest.TabIndex = 20;
            this.radioButtonReadEntries_Latest.TabStop = true;
            this.radioButtonReadEntries_Latest.Text = "Neuester";
            this.radioButtonReadEntries_Latest.UseVisualStyleBackColor = true;
            // 
            // radioButtonReadEntries_Last7d
            // 
            this.radioButtonReadEntries_Last7d.AutoSize = true;
            this.radioButtonReadEntries_Last7d.Location = new System.Drawing.Point(27, 103);
            this.radioButtonReadEntries_Last7d.Name = "radioButtonReadEntries_Last7d";
            this.radioButtonReadEntries_Last7d.Size = new System.Drawing.Size(91, 17);
            this.radioButtonReadEntries_Last7d.TabIndex = 18;
            this.radioButtonReadEntries_Last7d.TabStop = true;
            this.radioButtonReadEntries_Last7d.Text = "Letzte 7 Tage";
            this.radioButtonReadEntries_Last7d.UseVisualStyleBackColor = true;
            // 
            // radioButtonReadEntries_Last24h
            // 
            this.radioButtonReadEntries_Last24h.AutoSize = true;
            this.radioButtonReadEntries_Last24h.Location = new System.Drawing.Point(27, 80);
            this.radioButtonReadEntries_Last24h.Name = "radioButtonReadEntries_Last24h";
            this.radioButtonReadEntries_Last24h.Size = new System.Drawing.Size(112, 17);
            this.radioButtonReadEntries_Last24h.TabIndex = 17;
            this.radioButtonReadEntries_Last24h.TabStop = true;
            this.radioButtonReadEntries_Last24h.Text = "Letzte 24 Stunden";
            this.radioButtonReadEntries_Last24h.UseVisualStyleBackColor = true;
            // 
            // radioButtonReadEntries_All
            // 
            this.radioButtonReadEntries_All.AutoSize = true;
            this.radioButtonReadEntries_All.Location = new System.Drawing.Point(27, 34);
            this.radioButtonReadEntries_All.Name = "radioButtonReadEntries_All";
            this.radioButtonReadEntries_All.Size = new System.Drawing.Size(42, 17);
            this.radioButtonReadEntries_All.TabIndex = 16;
            this.radioButtonReadEntries_All.TabStop = true;
            this.radioButtonReadEntries_All.Text = "Alle";
            this.radioButtonReadEntries_All.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerToTime
            // 
            this.dateTimePickerToTime.Enabled = false;
            this.dateTimePickerToTime.Format = DateTimePickerFormat.Time;
            this.dateTimePickerToTime.Location = new System.Drawing.Point(181, 216);
            this.dateTimePickerToTime.Name = "dateTimePickerToTime";
            this.dateTimePickerToTime.ShowUpDown = true;
            this.dateTimePickerToTime.Size = new System.Drawing.Size(82, 20);
            this.dateTimePickerToTime.TabIndex = 34;
            // 
            // dateTimePickerToDate
            // 
            this.dateTimePickerToDate.Enabled = false;
            this.dateTimePickerToDate.Format = DateTimePickerFormat.Short;
            this.dateTimePickerToDate.Location = new System.Drawing.Point(84, 216);
            this.dateTimePickerToDate.Name = "dateTimePickerToDate";
            this.dateTimePickerToDate.Size = new System.Drawing.Size(91, 20);
            this.dateTimePickerToDate.TabIndex = 33;
            // 
            // dateTimePickerFromTime
            // 
            this.dateTimePickerFromTime.Enabled = false;
            this.dateTimePickerFromTime.Format = DateTimePickerFormat.Time;
            this.dateTimePickerFromTime.Location = new System.Drawing.Point(181, 184);
            this.dateTimePickerFromTime.Name = "dateTimePickerFromTime";
            this.dateTimePickerFromTime.ShowUpDown = true;
            this.dateTimePickerFromTime.Size = new System.Drawing.Size(82, 20);
            this.dateTimePickerFromTime.TabIndex = 32;
            // 
            // dateTimePickerFromDate
            // 
            this.dateTimePickerFromDate.Enabled = false;
            this.dateTimePickerFromDate.Format = DateTimePickerFormat.Short;
            this.dateTimePickerFromDate.Location = new System.Drawing.Point(84, 184);
            this.dateTimePickerFromDate.Name = "dateTimePickerFromDate";
            this.dateTimePickerFromDate.Size = new System.Drawing.Size(91, 20);
            this.dateTimePickerFromDate.TabIndex = 31;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(44, 218);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(24, 13);
            this.labelTo.TabIndex = 30;
            this.labelTo.Text = "Bis:";
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(44, 184);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(29, 13);
            this.labelFrom.TabIndex = 29;
            this.labelFrom.Text = "Von:";
            // 
            // UC_ReadEntries
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxMDP);
            this.Name = "UC_ReadEntries";
            this.Size = new System.Drawing.Size(284, 255);
            this.groupBoxMDP.ResumeLayout(false);
            this.groupBoxMDP.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
