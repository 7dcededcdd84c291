namespace NorroRo.GUI.UserControls
{
    partial class UC_ModbusParameters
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
            this.tableLayoutPanelModbusSettings = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxModbusParameters = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_ModBusRTU = new System.Windows.Forms.TableLayoutPanel();
            this.label_FieldDevice1_ID = new System.Windows.Forms.Label();
            this.label_FieldDevice2_ID = new System.Windows.Forms.Label();
            this.textBox_FieldDevice1_ID = new System.Windows.Forms.TextBox();
            this.textBox_FieldDevice2_ID = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label_FieldDevice1_IP = new System.Windows.Forms.Label();
            this.label_FieldDevice2_IP = new System.Windows.Forms.Label();
            this.textBox_FieldDevice1_IP = new System.Windows.Forms.TextBox();
            this.textBox_FieldDevice2_IP = new System.Windows.Forms.TextBox();
            this.groupBoxModbusMode = new System.Windows.Forms.GroupBox();
            this.radioButtonModeRTU = new System.Windows.Forms.RadioButton();
            this.radioButtonModeTCP = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanelModbusSettings.SuspendLayout();
            this.groupBoxModbusParameters.SuspendLayout();
            this.tableLayoutPanel_ModBusRTU.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxModbusMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelModbusSettings
            // 
            this.tableLayoutPanelModbusSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelModbusSettings.ColumnCount = 1;
            this.tableLayoutPanelModbusSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelModbusSettings.Controls.Add(this.groupBoxModbusParameters, 0, 1);
            this.tableLayoutPanelModbusSettings.Controls.Add(this.groupBoxModbusMode, 0, 0);
            this.tableLayoutPanelModbusSettings.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelModbusSettings.Name = "tableLayoutPanelModbusSettings";
            this.tableLayoutPanelModbusSettings.RowCount = 2;
            this.tableLayoutPanelModbusSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelModbusSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanelModbusSettings.Size = new System.Drawing.Size(255, 208);
            this.tableLayoutPanelModbusSettings.TabIndex = 4;
            // 
            // groupBoxModbusParameters
            // 
            this.groupBoxModbusParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxModbusParameters.Controls.Add(this.tableLayoutPanel_ModBusRTU);
            this.groupBoxModbusParameters.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxModbusParameters.Location = new System.Drawing.Point(3, 65);
            this.groupBoxModbusParameters.Name = "groupBoxModbusParameters";
            this.groupBoxModbusParameters.Size = new System.Drawing.Size(249, 140);
            this.groupBoxModbusParameters.TabIndex = 3;
            this.groupBoxModbusParameters.TabStop = false;
            this.groupBoxModbusParameters.Text = "Modbus-Parameter";
            // 
            // tableLayoutPanel_ModBusRTU
            // 
            this.tableLayoutPanel_ModBusRTU.ColumnCount = 2;
            this.tableLayoutPanel_ModBusRTU.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel_ModBusRTU.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.label_FieldDevice1_ID, 0, 0);
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.label_FieldDevice2_ID, 0, 1);
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.textBox_FieldDevice1_ID, 1, 0);
            this.tableLayoutPanel_ModBusRTU.Controls.Add(this.textBox_FieldDevice2_ID, 1, 1);
            this.tableLayoutPanel_ModBusRTU.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel_ModBusRTU.Name = "tableLayoutPanel_ModBusRTU";
            this.tableLayoutPanel_ModBusRTU.RowCount = 2;
            this.tableLayoutPanel_ModBusRTU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_ModBusRTU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_ModBusRTU.Size = new System.Drawing.Size(225, 54);
            this.tableLayoutPanel_ModBusRTU.TabIndex = 0;
            // 
            // label_FieldDevice1_ID
            // 
            this.label_FieldDevice1_ID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_FieldDevice1_ID.AutoSize = true;
            this.label_FieldDevice1_ID.Location = new System.Drawing.Point(3, 0);
            this.label_FieldDevice1_ID.Name = "label_FieldDevice1_ID";
            this.label_FieldDevice1_ID.Size = new System.Drawing.Size(95, 27);
            this.label_FieldDevice1_ID.TabIndex = 2;
            this.label_FieldDevice1_ID.Text = "Field Device 1 ID:";
            this.label_FieldDevice1_ID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_FieldDevice2_ID
            // 
            this.label_FieldDevice2_ID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_FieldDevice2_ID.AutoSize = true;
            this.label_FieldDevice2_ID.Location = new System.Drawing.Point(3, 27);
            this.label_FieldDevice2_ID.Name = "label_FieldDevice2_ID";
            this.label_FieldDevice2_ID.Size = new System.Drawing.Size(95, 27);
            this.label_FieldDevice2_ID.TabIndex = 4;
            this.label_FieldDevice2_ID.Text = "Field Device 2 ID:";
            this.label_FieldDevice2_ID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBox_FieldDevice1_ID
            // 
            this.textBox_FieldDevice1_ID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_FieldDevice1_ID.Location = new System.Drawing.Point(104, 3);
            this.textBox_FieldDevice1_ID.Name = "textBox_FieldDevice1_ID";
            this.textBox_FieldDevice1_ID.Size = new System.Drawing.Size(118, 20);
            this.textBox_FieldDevice1_ID.TabIndex = 3;
            // 
            // textBox_FieldDevice2_ID
            // 
            this.textBox_FieldDevice2_ID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_FieldDevice2_ID.Location = new System.Drawing.Point(104, 30);
            this.textBox_FieldDevice2_ID.Name = "textBox_FieldDevice2_ID";
            this.textBox_FieldDevice2_ID.Size = new System.Drawing.Size(118, 20);
            this.textBox_FieldDevice2_ID.TabIndex = 5;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel2.Controls.Add(this.label_FieldDevice1_IP, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label_FieldDevice2_IP, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.textBox_FieldDevice1_IP, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.textBox_FieldDevice2_IP, 1, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 79);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(225, 54);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // label_FieldDevice1_IP
            // 
            this.label_FieldDevice1_IP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_FieldDevice1_IP.AutoSize = true;
            this.label_FieldDevice1_IP.Location = new System.Drawing.Point(3, 0);
            this.label_FieldDevice1_IP.Name = "label_FieldDevice1_IP";
            this.label_FieldDevice1_IP.Size = new System.Drawing.Size(95, 27);
            this.label_FieldDevice1_IP.TabIndex = 6;
            this.label_FieldDevice1_IP.Text = "Field Device 1 IP:";
            this.label_FieldDevice1_IP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_FieldDevice2_IP
            // 
            this.label_FieldDevice2_IP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_FieldDevice2_IP.AutoSize = true;
            this.label_FieldDevice2_IP.Location = new System.Drawing.Point(3, 27);
            this.label_FieldDevice2_IP.Name = "label_FieldDevice2_IP";
            this.label_FieldDevice2_IP.Size = new System.Drawing.Size(95, 27);
            this.label_FieldDevice2_IP.TabIndex = 8;
            this.label_FieldDevice2_IP.Text = "Field Device 2 IP:";
            this.label_FieldDevice2_IP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBox_FieldDevice1_IP
            // 
            this.textBox_FieldDevice1_IP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_FieldDevice1_IP.Location = new System.Drawing.Point(104, 3);
            this.textBox_FieldDevice1_IP.Name = "textBox_FieldDevice1_IP";
            this.textBox_FieldDevice1_IP.Size = new System.Drawing.Size(118, 20);
            this.textBox_FieldDevice1_IP.TabIndex = 7;
            // 
            // textBox_FieldDevice2_IP
            // 
            this.textBox_FieldDevice2_IP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_FieldDevice2_IP.Location = new System.Drawing.Point(104, 30);
            this.textBox_FieldDevice2_IP.Name = "textBox_FieldDevice2_IP";
            this.textBox_FieldDevice2_IP.Size = new System.Drawing.Size(118, 20);
            this.textBox_FieldDevice2_IP.TabIndex = 9;
            // 
            // groupBoxModbusMode
            // 
            this.groupBoxModbusMode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxModbusMode.Controls.Add(this.radioButtonModeRTU);
            this.groupBoxModbusMode.Controls.Add(this.radioButtonModeTCP);
            this.groupBoxModbusMode.Location = new System.Drawing.Point(3, 3);
            this.groupBoxModbusMode.Name = "groupBoxModbusMode";
            this.groupBoxModbusMode.Size = new System.Drawing.Size(249, 56);
            this.groupBoxModbusMode.TabIndex = 4;
            this.groupBoxModbusMode.TabStop = false;
            this.groupBoxModbusMode.Text = "Modbus-Betriebsmodus";
            // 
            // radioButtonModeRTU
            // 
            this.radioButtonModeRTU.AutoSize = true;
            this.radioButtonModeRTU.Location = new System.Drawing.Point(77, 24);
            this.radioButtonModeRTU.Name = "radioButtonModeRTU";
            this.radioButtonModeRTU.Size = new System.Drawing.Size(48, 17);
            this.radioButtonModeRTU.TabIndex = 0;
            this.radioButtonModeRTU.TabStop = true;
            this.radioButtonModeRTU.Text = "RTU";
            this.radioButtonModeRTU.UseVisualStyleBackColor = true;
            this.radioButtonModeRTU.CheckedChanged += new System.EventHandler(this.radioButtonModeRTU_CheckedChanged);
            // 
            // radioButtonModeTCP
            // 
            this.radioButtonModeTCP.AutoSize = true;
            this.radioButtonModeTCP.Location = new System.Drawing.Point(12, 24);
            this.radioButtonModeTCP.Name = "radioButtonModeTCP";
            this.radioButtonModeTCP.Size = new System.Drawing.Size(46, 17);
            this.radioButtonModeTCP.TabIndex = 0;
            this.radioButtonModeTCP.TabStop = true;
            this.radioButtonModeTCP.Text = "TCP";
            this.radioButtonModeTCP.UseVisualStyleBackColor = true;
            // 
            // UC_ModbusParameters
            // 
            this.Controls.Add(this.tableLayoutPanelModbusSettings);
            this.Name = "UC_ModbusParameters";
            this.Size = new System.Drawing.Size(261, 214);
            this.tableLayoutPanelModbusSettings.ResumeLayout(false);
            this.groupBoxModbusParameters.ResumeLayout(false);
            this.tableLayoutPanel_ModBusRTU.ResumeLayout(false);
            this.tableLayoutPanel_ModBusRTU.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBoxModbusMode.ResumeLayout(false);
            this.groupBoxModbusMode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelModbusSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_ModBusRTU;
        private System.Windows.Forms.Label label_FieldDevice1_ID;
        private System.Windows.Forms.Label label_FieldDevice2_ID;
        private System.Windows.Forms.TextBox textBox_FieldDevice1_ID;
        private System.Windows.Forms.TextBox textBox_FieldDevice2_ID;
        private System.Windows.Forms.GroupBox groupBoxModbusMode;
        private System.Windows.Forms.GroupBox groupBoxModbusParameters;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label_FieldDevice1_IP;
        private System.Windows.Forms.Label label_FieldDevice2_IP;
        private System.Windows.Forms.TextBox textBox_FieldDevice1_IP;
        private System.Windows.Forms.TextBox textBox_FieldDevice2_IP;
        private System.Windows.Forms.RadioButton radioButtonModeTCP;
        private System.Windows.Forms.RadioButton radioButtonModeRTU;
    }
}
