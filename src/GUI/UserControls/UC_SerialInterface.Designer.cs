using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    partial class UC_SerialInterface
    {
        private GroupBox groupBoxSerialInterface;
        private TableLayoutPanel tableLayoutPanel_ModBusRTU;
        private Label label_BaudRate;
        private Label label_ParityBits;
        private ComboBox comboBox_ParityBits;
        private Label label_DataBits;
        private Label label_StopBits;
        private ComboBox comboBox_BaudRate;
        private ComboBox comboBox_StopBits;
        private TextBox textBox_ResponseTime;
        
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
            this.groupBoxSerialInterface = new GroupBox();
            this.tableLayoutPanel_ModBusRTU = new TableLayoutPanel();
            this.comboBox_ParityBits = new ComboBox();
            this.label_BaudRate = new Label();
            this.label_ParityBits = new Label();
            this.comboBox_BaudRate = new ComboBox();
            this.label_StopBits = new Label();
            this.label_DataBits = new Label();
            this.comboBox_StopBits = new ComboBox();
            this.textBox_ResponseTime = new TextBox();
            this.groupBoxSerialInterface.SuspendLayout();
            this.tableLayoutPanel_ModBusRTU.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSerialInterface
            // 
            this.groupBoxSerialInterface.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxSerialInterface.Controls.Add(this.tableLayoutPanel_ModBusRTU);
            this.groupBoxSerialInterface.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSerialInterface.Name = "groupBoxSerialInterface";
            this.groupBoxSerialInterface.Size = new System.Drawing.Size(320, 135);
            this.groupBoxSerialInterface.TabIndex = 0;
            this.groupBoxSerialInterface.TabStop = false;
            this.groupBoxSerialInterface.Text = "RTU-Einstellungen";
            // 
            // tableLayoutPanel_ModBusRTU
            // 
            this.tableLayoutPanel_ModBusRTU.ColumnCount = 2;
            this.tableLayoutPanel_ModBusRTU.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            this.tableLayoutPanel_ModBusRTU.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.comboBox_ParityBits, 1, 1);
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.label_BaudRate, 0, 0);
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.label_ParityBits, 0, 1);
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.comboBox_BaudRate, 1, 0);
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.label_StopBits, 0, 2);
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.label_DataBits, 0, 3);
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.comboBox_StopBits, 1, 2);
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.textBox_ResponseTime, 1, 3);
            this.tableLayoutPanel_ModBusRTU.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel_ModBusRTU.Name = "tableLayoutPanel_ModBusRTU";
            this.tableLayoutPanel_ModBusRTU.RowCount = 4;
            this.tableLayoutPanel_ModBusRTU.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel_ModBusRTU.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel_ModBusRTU.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel_ModBusRTU.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel_ModBusRTU.Size = new System.Drawing.Size(308, 108);
            this.tableLayoutPanel_ModBusRTU.TabIndex = 0;
            // 
            // comboBox_ParityBits
            // 
            this.comboBox_ParityBits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox_ParityBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_ParityBits.FormattingEnabled = true;
            this.comboBox_ParityBits.Items.AddRange(new object[] {"None", "Odd", "Even"});
            this.comboBox_ParityBits.Location = new System.Drawing.Point(141, 30);
            this.comboBox_ParityBits.Name = "comboBox_ParityBits";
            this.comboBox_ParityBits.Size = new System.Drawing.Size(164, 21);
            this.comboBox_ParityBits.TabIndex = 2;
            // 
            // label_BaudRate
            // 
            this.label_BaudRate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label_BaudRate.AutoSize = true;
            this.label_BaudRate.Location = new System.Drawing.Point(3, 0);
            this.label_BaudRate.Name = "label_BaudRate";
            this.label_BaudRate.Size = new System.Drawing.Size(132, 27);
            this.label_BaudRate.TabIndex = 0;
            this.label_BaudRate.Text = "Baudrate:";
            this.label_BaudRate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label_ParityBits
            // 
            this.label_ParityBits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label_ParityBits.AutoSize = true;
            this.label_ParityBits.Location = new System.Drawing.Point(3, 27);
            this.label_ParityBits.Name = "label_ParityBits";
            this.label_ParityBits.Size = new System.Drawing.Size(132, 27);
            this.label_ParityBits.TabIndex = 0;
            this.label_ParityBits.Text = "Parität:";
            this.label_ParityBits.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBox_BaudRate
            // 
            this.comboBox_BaudRate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox_BaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_BaudRate.FormattingEnabled = true;
            this.comboBox_BaudRate.Items.AddRange(new object[] {"1200", "2400", "4800", "9600", "19200", "38400"});
            this.comboBox_BaudRate.Location = new System.Drawing.Point(141, 3);
            this.comboBox_BaudRate.Name = "comboBox_BaudRate";
            this.comboBox_BaudRate.Size = new System.Drawing.Size(164, 21);
            this.comboBox_BaudRate.TabIndex = 1;
            // 
            // label_StopBits
            // 
            this.label_StopBits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label_StopBits.AutoSize = true;
            this.label_StopBits.Location = new System.Drawing.Point(3, 54);
            this.label_StopBits.Name = "label_StopBits";
            this.label_StopBits.Size = new System.Drawing.Size(132, 27);
            this.label_StopBits.TabIndex = 0;
            this.label_StopBits.Text = "Anzahl Stoppbits:";
            this.label_StopBits.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label_DataBits
            // 
            this.label_DataBits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label_DataBits.AutoSize = true;
            this.label_DataBits.Location = new System.Drawing.Point(3, 81);
            this.label_DataBits.Name = "label_DataBits";
            this.label_DataBits.Size = new System.Drawing.Size(132, 27);
            this.label_DataBits.TabIndex = 0;
            this.label_DataBits.Text = "Antwortverzögerung (ms):";
            this.label_DataBits.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBox_StopBits
            // 
            this.comboBox_StopBits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBox_StopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_StopBits.FormattingEnabled = true;
            this.comboBox_StopBits.Items.AddRange(new object[] {"1", "2"});
            this.comboBox_StopBits.Location = new System.Drawing.Point(141, 57);
            this.comboBox_StopBits.Name = "comboBox_StopBits";
            this.comboBox_StopBits.Size = new System.Drawing.Size(164, 21);
            this.comboBox_StopBits.TabIndex = 4;
            // 
            // textBox_ResponseTime
            // 
            this.textBox_ResponseTime.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_ResponseTime.Location = new System.Drawing.Point(141, 84);
            this.textBox_ResponseTime.Name = "textBox_ResponseTime";
            this.textBox_ResponseTime.Size = new System.Drawing.Size(164, 20);
            this.textBox_ResponseTime.TabIndex = 5;
            // 
            // UC_SerialInterface
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSerialInterface);
            this.Name = "UC_SerialInterface";
            this.Size = new System.Drawing.Size(326, 141);
            this.groupBoxSerialInterface.ResumeLayout(false);
            this.tableLayoutPanel_ModBusRTU.ResumeLayout(false);
            this.tableLayoutPanel_ModBusRTU.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
