using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    partial class UC_Switcher_bin
    {
        private GroupBox groupBoxSwitcher;
        private TextBox textBoxSwitchingTime;
        private Label labelSwitchingTime;
        private DataGridView dataGridViewOutputs;
        private DataGridViewCheckBoxColumn columnOutput1;
        private DataGridViewCheckBoxColumn columnOutput2;
        private DataGridViewCheckBoxColumn columnOutput3;
        private DataGridViewCheckBoxColumn columnOutput4;
        private DataGridViewCheckBoxColumn columnOutput5;
        private DataGridViewCheckBoxColumn columnOutput6;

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
            this.dataGridViewOutputs = new DataGridView();
            this.columnOutput1 = new DataGridViewCheckBoxColumn();
            this.columnOutput2 = new DataGridViewCheckBoxColumn();
            this.columnOutput3 = new DataGridViewCheckBoxColumn();
            this.columnOutput4 = new DataGridViewCheckBoxColumn();
            this.columnOutput5 = new DataGridViewCheckBoxColumn();
            this.columnOutput6 = new DataGridViewCheckBoxColumn();
            this.groupBoxSwitcher.SuspendLayout();
            ((ISupportInitialize)this.dataGridViewOutputs).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSwitcher
            // 
            this.groupBoxSwitcher.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxSwitcher.Controls.Add(this.textBoxSwitchingTime);
            this.groupBoxSwitcher.Controls.Add(this.labelSwitchingTime);
            this.groupBoxSwitcher.Controls.Add(this.dataGridViewOutputs);
            this.groupBoxSwitcher.Location = new Point(3, 3);
            this.groupBoxSwitcher.Name = "groupBoxSwitcher";
            this.groupBoxSwitcher.Size = new Size(430, 110);
            this.groupBoxSwitcher.TabIndex = 0;
            this.groupBoxSwitcher.TabStop = false;
            this.groupBoxSwitcher.Text = "Wischerfunktion Ausgänge";
            // 
            // textBoxSwitchingTime
            // 
            this.textBoxSwitchingTime.Location = new Point(120, 81);
            this.textBoxSwitchingTime.Size = new Size(150, 20);
            this.textBoxSwitchingTime.TabIndex = 1;
            this.textBoxSwitchingTime.Name = "textBoxSwitchingTime";
            // 
            // labelSwitchingTime
            // 
            this.labelSwitchingTime.AutoSize = true;
            this.labelSwitchingTime.Location = new Point(6, 84);
            this.labelSwitchingTime.Size = new Size(80, 13);
            this.labelSwitchingTime.TabIndex = 2;
            this.labelSwitchingTime.Text = "Schaltzeit [s]:";
            this.labelSwitchingTime.Name = "labelSwitchingTime";
            // 
            // dataGridViewOutputs
            // 
            this.dataGridViewOutputs.AllowUserToAddRows = false;
            this.dataGridViewOutputs.AllowUserToDeleteRows = false;
            this.dataGridViewOutputs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewOutputs.Location = new Point(6, 19);
            this.dataGridViewOutputs.RowHeadersVisible = false;
            this.dataGridViewOutputs.Size = new Size(418, 52);
            this.dataGridViewOutputs.TabIndex = 0;
            this.dataGridViewOutputs.Name = "dataGridViewOutputs";
            this.dataGridViewOutputs.Columns.AddRange(new DataGridViewColumn[] { this.columnOutput1, this.columnOutput2, this.columnOutput3, this.columnOutput4, this.columnOutput5, this.columnOutput6 });
            // 
            // columnOutput1
            // 
            this.columnOutput1.HeaderText = global::NorroRo.Properties.Resources.tbl_Output_1;
            this.columnOutput1.ThreeState = false;
            this.columnOutput1.Width = 69;
            this.columnOutput1.Name = "columnOutput1";
            // 
            // columnOutput2
            // 
            this.columnOutput2.HeaderText = global::NorroRo.Properties.Resources.tbl_Output_2;
            this.columnOutput2.ThreeState = false;
            this.columnOutput2.Width = 69;
            this.columnOutput2.Name = "columnOutput2";
            // 
            // columnOutput3
            // 
            this.columnOutput3.HeaderText = global::NorroRo.Properties.Resources.tbl_Output_3;
            this.columnOutput3.ThreeState = false;
            this.columnOutput3.Width = 69;
            this.columnOutput3.Name = "columnOutput3";
            // 
            // columnOutput4
            // 
            this.columnOutput4.HeaderText = global::NorroRo.Properties.Resources.tbl_Output_4;
            this.columnOutput4.ThreeState = false;
            this.columnOutput4.Width = 69;
            this.columnOutput4.Name = "columnOutput4";
            // 
            // columnOutput5
            // 
            this.columnOutput5.HeaderText = global::NorroRo.Properties.Resources.tbl_Output_5_NormallyOpen;
            this.columnOutput5.ThreeState = false;
            this.columnOutput5.Width = 69;
            this.columnOutput5.Name = "columnOutput5";
            // 
            // columnOutput6
            // 
            this.columnOutput6.HeaderText = global::NorroRo.Properties.Resources.tbl_Output_6_NormallyOpen;
            this.columnOutput6.ThreeState = false;
            this.columnOutput6.Width = 69;
            this.columnOutput6.Name = "columnOutput6";
            // 
            // UC_Switcher_bin
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSwitcher);
            this.Name = "UC_Switcher_bin";
            this.Size = new Size(436, 116);
            this.groupBoxSwitcher.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridViewOutputs).EndInit();
            this.ResumeLayout(false);
        }
    }
}
