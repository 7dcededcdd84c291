using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    partial class UC_DataGrid
    {
        private GroupBox groupBoxDataGrid;
        private DataGridView dataGridView;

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
            this.groupBoxDataGrid = new GroupBox();
            this.dataGridView = new DataGridView();
            this.groupBoxDataGrid.SuspendLayout();
            ((ISupportInitialize)this.dataGridView).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxDataGrid
            // 
            this.groupBoxDataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxDataGrid.Controls.Add(this.dataGridView);
            this.groupBoxDataGrid.Location = new Point(3, 3);
            this.groupBoxDataGrid.Name = "groupBoxDataGrid";
            this.groupBoxDataGrid.Size = new Size(600, 200);
            this.groupBoxDataGrid.TabIndex = 0;
            this.groupBoxDataGrid.TabStop = false;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new Point(6, 19);
            this.dataGridView.Size = new Size(588, 175);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.Name = "dataGridView";
            // 
            // UC_DataGrid
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDataGrid);
            this.Name = "UC_DataGrid";
            this.Size = new Size(606, 206);
            this.groupBoxDataGrid.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridView).EndInit();
            this.ResumeLayout(false);
        }
    }
}
