namespace NorroRo.GUI
{
    partial class DlgOptions
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelEntryServerID = new System.Windows.Forms.Label();
            this.labelAccessServerID = new System.Windows.Forms.Label();
            this.groupBoxComSettings = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxCommandDelay = new System.Windows.Forms.TextBox();
            this.textBoxCommunicationDelay = new System.Windows.Forms.TextBox();
            this.labelCommandDelay = new System.Windows.Forms.Label();
            this.labelCommunicationDelay = new System.Windows.Forms.Label();
            this.labelMDPBlocksCount = new System.Windows.Forms.Label();
            this.labelFWBlocksCount = new System.Windows.Forms.Label();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.textBoxEntryServerID = new System.Windows.Forms.TextBox();
            this.textBoxAccessServerID = new System.Windows.Forms.TextBox();
            this.textBoxTimeout = new System.Windows.Forms.TextBox();
            this.labelEntryPW = new System.Windows.Forms.Label();
            this.labelAccessPW = new System.Windows.Forms.Label();
            this.textBoxEntryPW = new System.Windows.Forms.TextBox();
            this.textBoxAccessPW = new System.Windows.Forms.TextBox();
            this.trackBarFWBlocksCount = new System.Windows.Forms.TrackBar();
            this.trackBarMDPBlocksCount = new System.Windows.Forms.TrackBar();
            this.groupBoxCom = new System.Windows.Forms.GroupBox();
            this.comboBoxHandshake = new System.Windows.Forms.ComboBox();
            this.labelHandshake = new System.Windows.Forms.Label();
            this.comboBoxPortNo = new System.Windows.Forms.ComboBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.groupBoxEthernet = new System.Windows.Forms.GroupBox();
            this.textBoxIPAddressBroadcast = new System.Windows.Forms.TextBox();
            this.labelIPDescriptionBroadcast = new System.Windows.Forms.Label();
            this.textBoxIPAddressTarget = new System.Windows.Forms.TextBox();
            this.textBoxIPAddressSource = new System.Windows.Forms.TextBox();
            this.labelIPDescriptionTarget = new System.Windows.Forms.Label();
            this.labelIPDescriptionSource = new System.Windows.Forms.Label();
            this.groupBoxAdapters = new System.Windows.Forms.GroupBox();
            this.listViewAdapters = new System.Windows.Forms.ListView();
            this.Adapter_Description = new System.Windows.Forms.ColumnHeader();
            this.Adapter_IP = new System.Windows.Forms.ColumnHeader();
            this.groupBoxDevices = new System.Windows.Forms.GroupBox();
            this.labelDeviceSearchTimeout = new System.Windows.Forms.Label();
            this.comboBoxDeviceSearchTimeout = new System.Windows.Forms.ComboBox();
            this.buttonListDevices = new System.Windows.Forms.Button();
            this.listViewDevices = new System.Windows.Forms.ListView();
            this.Devices_ManufacturerID = new System.Windows.Forms.ColumnHeader();
            this.Devices_ServerID = new System.Windows.Forms.ColumnHeader();
            this.Devices_Type = new System.Windows.Forms.ColumnHeader();
            this.Devices_IP = new System.Windows.Forms.ColumnHeader();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.toolTipDeviceSearchTimeout = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxInterface = new System.Windows.Forms.GroupBox();
            this.labelComChannel = new System.Windows.Forms.Label();
            this.comboBoxComChannel = new System.Windows.Forms.ComboBox();
            this.groupBoxComSettings.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFWBlocksCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMDPBlocksCount)).BeginInit();
            this.groupBoxCom.SuspendLayout();
            this.groupBoxEthernet.SuspendLayout();
            this.groupBoxAdapters.SuspendLayout();
            this.groupBoxDevices.SuspendLayout();
            this.groupBoxInterface.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelEntryServerID
            // 
            this.labelEntryServerID.AutoSize = true;
            this.labelEntryServerID.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelEntryServerID.Location = new System.Drawing.Point(3, 0);
            this.labelEntryServerID.Name = "labelEntryServerID";
            this.labelEntryServerID.Size = new System.Drawing.Size(169, 27);
            this.labelEntryServerID.TabIndex = 18;
            this.labelEntryServerID.Text = "Server-Identifikation KM (optional):";
            this.labelEntryServerID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAccessServerID
            // 
            this.labelAccessServerID.AutoSize = true;
            this.labelAccessServerID.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAccessServerID.Location = new System.Drawing.Point(3, 27);
            this.labelAccessServerID.Name = "labelAccessServerID";
            this.labelAccessServerID.Size = new System.Drawing.Size(124, 27);
            this.labelAccessServerID.TabIndex = 19;
            this.labelAccessServerID.Text = "Server-Identifikation Ziel:";
            this.labelAccessServerID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBoxComSettings
            // 
            this.groupBoxComSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxComSettings.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxComSettings.Location = new System.Drawing.Point(12, 12);
            this.groupBoxComSettings.Name = "groupBoxComSettings";
            this.groupBoxComSettings.Size = new System.Drawing.Size(806, 161);
            this.groupBoxComSettings.TabIndex = 17;
            this.groupBoxComSettings.TabStop = false;
            this.groupBoxComSettings.Text = "Allgemeine Kommunikationseinstellungen";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 260F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.textBoxCommandDelay, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxCommunicationDelay, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelCommandDelay, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelCommunicationDelay, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelMDPBlocksCount, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelFWBlocksCount, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelEntryServerID, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelTimeout, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelAccessServerID, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxEntryServerID, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxAccessServerID, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxTimeout, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelEntryPW, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelAccessPW, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxEntryPW, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxAccessPW, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.trackBarFWBlocksCount, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.trackBarMDPBlocksCount, 3, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 20);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(794, 135);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // textBoxCommandDelay
            // 
            this.textBoxCommandDelay.Location = new System.Drawing.Point(178, 111);
            this.textBoxCommandDelay.Name = "textBoxCommandDelay";
            this.textBoxCommandDelay.Size = new System.Drawing.Size(173, 20);
            this.textBoxCommandDelay.TabIndex = 29;
            this.toolTipDeviceSearchTimeout.SetToolTip(this.textBoxCommandDelay, "Legt die Verzögerung zwischen mehreren Befehlssendungen fest.");
            // 
            // textBoxCommunicationDelay
            // 
            this.textBoxCommunicationDelay.Location = new System.Drawing.Point(178, 84);
            this.textBoxCommunicationDelay.Name = "textBoxCommunicationDelay";
            this.textBoxCommunicationDelay.Size = new System.Drawing.Size(173, 20);
            this.textBoxCommunicationDelay.TabIndex = 28;
            this.toolTipDeviceSearchTimeout.SetToolTip(this.textBoxCommunicationDelay, "Legt die Verzögerung zwischen der Anfrage und des Empfangs einer Antwort des Gerä" +
        "ts fest.");
            // 
            // labelCommandDelay
            // 
            this.labelCommandDelay.AutoSize = true;
            this.labelCommandDelay.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelCommandDelay.Location = new System.Drawing.Point(3, 108);
            this.labelCommandDelay.Name = "labelCommandDelay";
            this.labelCommandDelay.Size = new System.Drawing.Size(126, 27);
            this.labelCommandDelay.TabIndex = 27;
            this.labelCommandDelay.Text = "Befehlsverzögerung [ms]:";
            this.labelCommandDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCommunicationDelay
            // 
            this.labelCommunicationDelay.AutoSize = true;
            this.labelCommunicationDelay.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelCommunicationDelay.Location = new System.Drawing.Point(3, 81);
            this.labelCommunicationDelay.Name = "labelCommunicationDelay";
            this.labelCommunicationDelay.Size = new System.Drawing.Size(168, 27);
            this.labelCommunicationDelay.TabIndex = 26;
            this.labelCommunicationDelay.Text = "Kommunikationsverzögerung [ms]:";
            this.labelCommunicationDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMDPBlocksCount
            // 
            this.labelMDPBlocksCount.AutoSize = true;
            this.labelMDPBlocksCount.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelMDPBlocksCount.Location = new System.Drawing.Point(357, 81);
            this.labelMDPBlocksCount.Name = "labelMDPBlocksCount";
            this.labelMDPBlocksCount.Size = new System.Drawing.Size(218, 27);
            this.labelMDPBlocksCount.TabIndex = 25;
            this.labelMDPBlocksCount.Text = "Anzahl Einträge bei Rundspeicher auslesen: ";
            this.labelMDPBlocksCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFWBlocksCount
            // 
            this.labelFWBlocksCount.AutoSize = true;
            this.labelFWBlocksCount.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelFWBlocksCount.Location = new System.Drawing.Point(357, 54);
            this.labelFWBlocksCount.Name = "labelFWBlocksCount";
            this.labelFWBlocksCount.Size = new System.Drawing.Size(222, 27);
            this.labelFWBlocksCount.TabIndex = 24;
            this.labelFWBlocksCount.Text = "Anzahl Softwareblöcke bei Software Update: ";
            this.labelFWBlocksCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTimeout
            // 
            this.labelTimeout.AutoSize = true;
            this.labelTimeout.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTimeout.Location = new System.Drawing.Point(3, 54);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(132, 27);
            this.labelTimeout.TabIndex = 20;
            this.labelTimeout.Text = "Verbindungs-Timeout [ms]:";
            this.labelTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxEntryServerID
            // 
            this.textBoxEntryServerID.Location = new System.Drawing.Point(178, 3);
            this.textBoxEntryServerID.Name = "textBoxEntryServerID";
            this.textBoxEntryServerID.Size = new System.Drawing.Size(173, 20);
            this.textBoxEntryServerID.TabIndex = 0;
            // 
            // textBoxAccessServerID
            // 
            this.textBoxAccessServerID.Location = new System.Drawing.Point(178, 30);
            this.textBoxAccessServerID.Name = "textBoxAccessServerID";
            this.textBoxAccessServerID.Size = new System.Drawing.Size(173, 20);
            this.textBoxAccessServerID.TabIndex = 1;
            // 
            // textBoxTimeout
            // 
            this.textBoxTimeout.Location = new System.Drawing.Point(178, 57);
            this.textBoxTimeout.Name = "textBoxTimeout";
            this.textBoxTimeout.Size = new System.Drawing.Size(173, 20);
            this.textBoxTimeout.TabIndex = 2;
            // 
            // labelEntryPW
            // 
            this.labelEntryPW.AutoSize = true;
            this.labelEntryPW.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelEntryPW.Location = new System.Drawing.Point(357, 0);
            this.labelEntryPW.Name = "labelEntryPW";
            this.labelEntryPW.Size = new System.Drawing.Size(118, 27);
            this.labelEntryPW.TabIndex = 22;
            this.labelEntryPW.Text = "Passwort KM (optional):";
            this.labelEntryPW.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAccessPW
            // 
            this.labelAccessPW.AutoSize = true;
            this.labelAccessPW.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelAccessPW.Location = new System.Drawing.Point(357, 27);
            this.labelAccessPW.Name = "labelAccessPW";
            this.labelAccessPW.Size = new System.Drawing.Size(119, 27);
            this.labelAccessPW.TabIndex = 23;
            this.labelAccessPW.Text = "Passwort Ziel (optional):";
            this.labelAccessPW.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxEntryPW
            // 
            this.textBoxEntryPW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEntryPW.Location = new System.Drawing.Point(617, 3);
            this.textBoxEntryPW.Name = "textBoxEntryPW";
            this.textBoxEntryPW.Size = new System.Drawing.Size(174, 20);
            this.textBoxEntryPW.TabIndex = 4;
            // 
            // textBoxAccessPW
            // 
            this.textBoxAccessPW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAccessPW.Location = new System.Drawing.Point(617, 30);
            this.textBoxAccessPW.Name = "textBoxAccessPW";
            this.textBoxAccessPW.Size = new System.Drawing.Size(174, 20);
            this.textBoxAccessPW.TabIndex = 5;
            // 
            // trackBarFWBlocksCount
            // 
            this.trackBarFWBlocksCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarFWBlocksCount.LargeChange = 100;
            this.trackBarFWBlocksCount.Location = new System.Drawing.Point(617, 57);
            this.trackBarFWBlocksCount.Maximum = 800;
            this.trackBarFWBlocksCount.Minimum = 1;
            this.trackBarFWBlocksCount.Name = "trackBarFWBlocksCount";
            this.trackBarFWBlocksCount.Size = new System.Drawing.Size(174, 21);
            this.trackBarFWBlocksCount.TabIndex = 6;
            this.trackBarFWBlocksCount.Value = 1;
            this.trackBarFWBlocksCount.Scroll += new System.EventHandler(this.trackBarFWBlocksCount_Scroll);
            // 
            // trackBarMDPBlocksCount
            // 
            this.trackBarMDPBlocksCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarMDPBlocksCount.LargeChange = 100;
            this.trackBarMDPBlocksCount.Location = new System.Drawing.Point(617, 84);
            this.trackBarMDPBlocksCount.Maximum = 3000;
            this.trackBarMDPBlocksCount.Minimum = 10;
            this.trackBarMDPBlocksCount.Name = "trackBarMDPBlocksCount";
            this.trackBarMDPBlocksCount.Size = new System.Drawing.Size(174, 21);
            this.trackBarMDPBlocksCount.TabIndex = 7;
            this.trackBarMDPBlocksCount.Value = 10;
            this.trackBarMDPBlocksCount.Scroll += new System.EventHandler(this.trackBarMDPBlocksCount_Scroll);
            // 
            // groupBoxCom
            // 
            this.groupBoxCom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxCom.Controls.Add(this.comboBoxHandshake);
            this.groupBoxCom.Controls.Add(this.labelHandshake);
            this.groupBoxCom.Controls.Add(this.comboBoxPortNo);
            this.groupBoxCom.Controls.Add(this.labelPort);
            this.groupBoxCom.Location = new System.Drawing.Point(6, 50);
            this.groupBoxCom.Name = "groupBoxCom";
            this.groupBoxCom.Size = new System.Drawing.Size(345, 88);
            this.groupBoxCom.TabIndex = 26;
            this.groupBoxCom.TabStop = false;
            this.groupBoxCom.Text = "COM";
            // 
            // comboBoxHandshake
            // 
            this.comboBoxHandshake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHandshake.FormattingEnabled = true;
            this.comboBoxHandshake.Items.AddRange(new object[] {
            "None",
            "Request to Send",
            "XON / XOFF",
            "Request to Send and XON/XOFF"});
            this.comboBoxHandshake.Location = new System.Drawing.Point(131, 52);
            this.comboBoxHandshake.Name = "comboBoxHandshake";
            this.comboBoxHandshake.Size = new System.Drawing.Size(173, 21);
            this.comboBoxHandshake.TabIndex = 9;
            // 
            // labelHandshake
            // 
            this.labelHandshake.AutoSize = true;
            this.labelHandshake.Location = new System.Drawing.Point(10, 55);
            this.labelHandshake.Name = "labelHandshake";
            this.labelHandshake.Size = new System.Drawing.Size(65, 13);
            this.labelHandshake.TabIndex = 34;
            this.labelHandshake.Text = "Handshake:";
            // 
            // comboBoxPortNo
            // 
            this.comboBoxPortNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPortNo.FormattingEnabled = true;
            this.comboBoxPortNo.Location = new System.Drawing.Point(131, 23);
            this.comboBoxPortNo.Name = "comboBoxPortNo";
            this.comboBoxPortNo.Size = new System.Drawing.Size(173, 21);
            this.comboBoxPortNo.TabIndex = 8;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(9, 26);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(66, 13);
            this.labelPort.TabIndex = 27;
            this.labelPort.Text = "Portnummer:";
            // 
            // groupBoxEthernet
            // 
            this.groupBoxEthernet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEthernet.Controls.Add(this.textBoxIPAddressBroadcast);
            this.groupBoxEthernet.Controls.Add(this.labelIPDescriptionBroadcast);
            this.groupBoxEthernet.Controls.Add(this.textBoxIPAddressTarget);
            this.groupBoxEthernet.Controls.Add(this.textBoxIPAddressSource);
            this.groupBoxEthernet.Controls.Add(this.labelIPDescriptionTarget);
            this.groupBoxEthernet.Controls.Add(this.labelIPDescriptionSource);
            this.groupBoxEthernet.Location = new System.Drawing.Point(357, 16);
            this.groupBoxEthernet.Name = "groupBoxEthernet";
            this.groupBoxEthernet.Size = new System.Drawing.Size(440, 122);
            this.groupBoxEthernet.TabIndex = 28;
            this.groupBoxEthernet.TabStop = false;
            this.groupBoxEthernet.Text = "Ethernet";
            // 
            // textBoxIPAddressBroadcast
            // 
            this.textBoxIPAddressBroadcast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxIPAddressBroadcast.Location = new System.Drawing.Point(123, 34);
            this.textBoxIPAddressBroadcast.Name = "textBoxIPAddressBroadcast";
            this.textBoxIPAddressBroadcast.Size = new System.Drawing.Size(173, 20);
            this.textBoxIPAddressBroadcast.TabIndex = 31;
            this.textBoxIPAddressBroadcast.TextChanged += new System.EventHandler(this.textBoxIPAddressNetwork_TextChanged);
            // 
            // labelIPDescriptionBroadcast
            // 
            this.labelIPDescriptionBroadcast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelIPDescriptionBroadcast.AutoSize = true;
            this.labelIPDescriptionBroadcast.Location = new System.Drawing.Point(8, 37);
            this.labelIPDescriptionBroadcast.Name = "labelIPDescriptionBroadcast";
            this.labelIPDescriptionBroadcast.Size = new System.Drawing.Size(108, 13);
            this.labelIPDescriptionBroadcast.TabIndex = 32;
            this.labelIPDescriptionBroadcast.Text = "IP-Broadcastadresse:";
            this.toolTipDeviceSearchTimeout.SetToolTip(this.labelIPDescriptionBroadcast, "Die IP-Broadcastadresse wird automatisch beim Wählen des Adapters (Quelle) angepass" +
        "t. Diese Adresse wird für \"Geräte auflisten\" sowie sämtliche \"Batch\"-Befehle benö" +
        "tigt.");
            // 
            // textBoxIPAddressTarget
            // 
            this.textBoxIPAddressTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxIPAddressTarget.Location = new System.Drawing.Point(123, 86);
            this.textBoxIPAddressTarget.Name = "textBoxIPAddressTarget";
            this.textBoxIPAddressTarget.Size = new System.Drawing.Size(173, 20);
            this.textBoxIPAddressTarget.TabIndex = 11;
            // 
            // textBoxIPAddressSource
            // 
            this.textBoxIPAddressSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxIPAddressSource.Location = new System.Drawing.Point(123, 60);
            this.textBoxIPAddressSource.Name = "textBoxIPAddressSource";
            this.textBoxIPAddressSource.Size = new System.Drawing.Size(173, 20);
            this.textBoxIPAddressSource.TabIndex = 10;
            // 
            // labelIPDescriptionTarget
            // 
            this.labelIPDescriptionTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelIPDescriptionTarget.AutoSize = true;
            this.labelIPDescriptionTarget.Location = new System.Drawing.Point(8, 89);
            this.labelIPDescriptionTarget.Name = "labelIPDescriptionTarget";
            this.labelIPDescriptionTarget.Size = new System.Drawing.Size(81, 13);
            this.labelIPDescriptionTarget.TabIndex = 30;
            this.labelIPDescriptionTarget.Text = "IP-Adresse Ziel:";
            // 
            // labelIPDescriptionSource
            // 
            this.labelIPDescriptionSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelIPDescriptionSource.AutoSize = true;
            this.labelIPDescriptionSource.Location = new System.Drawing.Point(8, 63);
            this.labelIPDescriptionSource.Name = "labelIPDescriptionSource";
            this.labelIPDescriptionSource.Size = new System.Drawing.Size(94, 13);
            this.labelIPDescriptionSource.TabIndex = 29;
            this.labelIPDescriptionSource.Text = "IP-Adresse Quelle:";
            // 
            // groupBoxAdapters
            // 
            this.groupBoxAdapters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAdapters.Controls.Add(this.listViewAdapters);
            this.groupBoxAdapters.Location = new System.Drawing.Point(12, 332);
            this.groupBoxAdapters.Name = "groupBoxAdapters";
            this.groupBoxAdapters.Size = new System.Drawing.Size(806, 129);
            this.groupBoxAdapters.TabIndex = 31;
            this.groupBoxAdapters.TabStop = false;
            this.groupBoxAdapters.Text = "Adapter (Quellen)";
            // 
            // listViewAdapters
            // 
            this.listViewAdapters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewAdapters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Adapter_Description,
            this.Adapter_IP});
            this.listViewAdapters.FullRowSelect = true;
            this.listViewAdapters.Location = new System.Drawing.Point(6, 19);
            this.listViewAdapters.MultiSelect = false;
            this.listViewAdapters.Name = "listViewAdapters";
            this.listViewAdapters.Size = new System.Drawing.Size(796, 104);
            this.listViewAdapters.TabIndex = 12;
            this.listViewAdapters.UseCompatibleStateImageBehavior = false;
            this.listViewAdapters.View = System.Windows.Forms.View.Details;
            this.listViewAdapters.SelectedIndexChanged += new System.EventHandler(this.listViewAdapters_SelectedIndexChanged);
            // 
            // Adapter_Description
            // 
            this.Adapter_Description.Text = "Beschreibung";
            this.Adapter_Description.Width = 243;
            // 
            // Adapter_IP
            // 
            this.Adapter_IP.Text = "IP-Adresse";
            this.Adapter_IP.Width = 93;
            // 
            // groupBoxDevices
            // 
            this.groupBoxDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDevices.Controls.Add(this.labelDeviceSearchTimeout);
            this.groupBoxDevices.Controls.Add(this.comboBoxDeviceSearchTimeout);
            this.groupBoxDevices.Controls.Add(this.buttonListDevices);
            this.groupBoxDevices.Controls.Add(this.listViewDevices);
            this.groupBoxDevices.Location = new System.Drawing.Point(12, 467);
            this.groupBoxDevices.Name = "groupBoxDevices";
            this.groupBoxDevices.Size = new System.Drawing.Size(806, 161);
            this.groupBoxDevices.TabIndex = 32;
            this.groupBoxDevices.TabStop = false;
            this.groupBoxDevices.Text = "Geräte (Ziele)";
            // 
            // labelDeviceSearchTimeout
            // 
            this.labelDeviceSearchTimeout.AutoSize = true;
            this.labelDeviceSearchTimeout.Location = new System.Drawing.Point(6, 23);
            this.labelDeviceSearchTimeout.Name = "labelDeviceSearchTimeout";
            this.labelDeviceSearchTimeout.Size = new System.Drawing.Size(131, 13);
            this.labelDeviceSearchTimeout.TabIndex = 33;
            this.labelDeviceSearchTimeout.Text = "Maximale Antwortzeit [ms]:";
            this.labelDeviceSearchTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxDeviceSearchTimeout
            // 
            this.comboBoxDeviceSearchTimeout.FormattingEnabled = true;
            this.comboBoxDeviceSearchTimeout.Items.AddRange(new object[] {
            "0",
            "1000",
            "3000",
            "5000",
            "10000",
            "15000",
            "20000"});
            this.comboBoxDeviceSearchTimeout.Location = new System.Drawing.Point(143, 19);
            this.comboBoxDeviceSearchTimeout.Name = "comboBoxDeviceSearchTimeout";
            this.comboBoxDeviceSearchTimeout.Size = new System.Drawing.Size(173, 21);
            this.comboBoxDeviceSearchTimeout.TabIndex = 13;
            this.toolTipDeviceSearchTimeout.SetToolTip(this.comboBoxDeviceSearchTimeout, "Je höher die Zeit eingestellt wird, desto wahrscheinlicher ist es, dass alle Gerä" +
        "te erfolgreich antworten können.\r\nEmpfohlene Einstellung: 3000 ms (Ethernet), 10" +
        "000 ms (COM)");
            // 
            // buttonListDevices
            // 
            this.buttonListDevices.Location = new System.Drawing.Point(322, 18);
            this.buttonListDevices.Name = "buttonListDevices";
            this.buttonListDevices.Size = new System.Drawing.Size(111, 23);
            this.buttonListDevices.TabIndex = 14;
            this.buttonListDevices.Text = "Geräte auflisten";
            this.buttonListDevices.UseVisualStyleBackColor = true;
            this.buttonListDevices.Click += new System.EventHandler(this.buttonListDevices_Click);
            // 
            // listViewDevices
            // 
            this.listViewDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Devices_ManufacturerID,
            this.Devices_ServerID,
            this.Devices_Type,
            this.Devices_IP});
            this.listViewDevices.FullRowSelect = true;
            this.listViewDevices.Location = new System.Drawing.Point(9, 47);
            this.listViewDevices.MultiSelect = false;
            this.listViewDevices.Name = "listViewDevices";
            this.listViewDevices.Size = new System.Drawing.Size(793, 108);
            this.listViewDevices.TabIndex = 15;
            this.listViewDevices.UseCompatibleStateImageBehavior = false;
            this.listViewDevices.View = System.Windows.Forms.View.Details;
            this.listViewDevices.SelectedIndexChanged += new System.EventHandler(this.listViewDevices_SelectedIndexChanged);
            // 
            // Devices_ManufacturerID
            // 
            this.Devices_ManufacturerID.Text = "Manufacturer ID";
            this.Devices_ManufacturerID.Width = 150;
            // 
            // Devices_ServerID
            // 
            this.Devices_ServerID.Text = "Server ID";
            this.Devices_ServerID.Width = 130;
            // 
            // Devices_Type
            // 
            this.Devices_Type.Text = "Typ";
            this.Devices_Type.Width = 150;
            // 
            // Devices_IP
            // 
            this.Devices_IP.Text = "IP-Adresse";
            this.Devices_IP.Width = 130;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(730, 641);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(84, 23);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(640, 641);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(84, 23);
            this.buttonSave.TabIndex = 16;
            this.buttonSave.Text = "Speichern";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // groupBoxInterface
            // 
            this.groupBoxInterface.Controls.Add(this.labelComChannel);
            this.groupBoxInterface.Controls.Add(this.comboBoxComChannel);
            this.groupBoxInterface.Controls.Add(this.groupBoxEthernet);
            this.groupBoxInterface.Controls.Add(this.groupBoxCom);
            this.groupBoxInterface.Location = new System.Drawing.Point(12, 181);
            this.groupBoxInterface.Name = "groupBoxInterface";
            this.groupBoxInterface.Size = new System.Drawing.Size(806, 144);
            this.groupBoxInterface.TabIndex = 33;
            this.groupBoxInterface.TabStop = false;
            this.groupBoxInterface.Text = "Schnittstelle";
            // 
            // labelComChannel
            // 
            this.labelComChannel.AutoSize = true;
            this.labelComChannel.Location = new System.Drawing.Point(14, 25);
            this.labelComChannel.Name = "labelComChannel";
            this.labelComChannel.Size = new System.Drawing.Size(113, 13);
            this.labelComChannel.TabIndex = 30;
            this.labelComChannel.Text = "Kommunikationskanal:";
            this.labelComChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxComChannel
            // 
            this.comboBoxComChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxComChannel.FormattingEnabled = true;
            this.comboBoxComChannel.Items.AddRange(new object[] {
            "COM",
            "Ethernet"});
            this.comboBoxComChannel.Location = new System.Drawing.Point(137, 22);
            this.comboBoxComChannel.Name = "comboBoxComChannel";
            this.comboBoxComChannel.Size = new System.Drawing.Size(173, 21);
            this.comboBoxComChannel.TabIndex = 29;
            this.comboBoxComChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxComChannel_SelectedIndexChanged);
            // 
            // DlgOptions
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(830, 674);
            this.Controls.Add(this.groupBoxInterface);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBoxDevices);
            this.Controls.Add(this.groupBoxAdapters);
            this.Controls.Add(this.groupBoxComSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgOptions";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Optionen";
            this.groupBoxComSettings.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFWBlocksCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMDPBlocksCount)).EndInit();
            this.groupBoxCom.ResumeLayout(false);
            this.groupBoxCom.PerformLayout();
            this.groupBoxEthernet.ResumeLayout(false);
            this.groupBoxEthernet.PerformLayout();
            this.groupBoxAdapters.ResumeLayout(false);
            this.groupBoxDevices.ResumeLayout(false);
            this.groupBoxDevices.PerformLayout();
            this.groupBoxInterface.ResumeLayout(false);
            this.groupBoxInterface.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelEntryServerID;
        private System.Windows.Forms.Label labelAccessServerID;
        private System.Windows.Forms.GroupBox groupBoxComSettings;
        private System.Windows.Forms.Label labelTimeout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBoxEntryServerID;
        private System.Windows.Forms.TextBox textBoxAccessServerID;
        private System.Windows.Forms.TextBox textBoxTimeout;
        private System.Windows.Forms.GroupBox groupBoxCom;
        private System.Windows.Forms.GroupBox groupBoxEthernet;
        private System.Windows.Forms.Label labelIPDescriptionSource;
        private System.Windows.Forms.Label labelIPDescriptionTarget;
        private System.Windows.Forms.ComboBox comboBoxPortNo;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.GroupBox groupBoxAdapters;
        private System.Windows.Forms.ListView listViewAdapters;
        private System.Windows.Forms.ColumnHeader Adapter_Description;
        private System.Windows.Forms.ColumnHeader Adapter_IP;
        private System.Windows.Forms.GroupBox groupBoxDevices;
        private System.Windows.Forms.ListView listViewDevices;
        private System.Windows.Forms.ColumnHeader Devices_ManufacturerID;
        private System.Windows.Forms.ColumnHeader Devices_ServerID;
        private System.Windows.Forms.ColumnHeader Devices_Type;
        private System.Windows.Forms.ColumnHeader Devices_IP;
        private System.Windows.Forms.Button buttonListDevices;
        private System.Windows.Forms.Label labelDeviceSearchTimeout;
        private System.Windows.Forms.ComboBox comboBoxDeviceSearchTimeout;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.TextBox textBoxIPAddressTarget;
        private System.Windows.Forms.TextBox textBoxIPAddressSource;
        private System.Windows.Forms.ToolTip toolTipDeviceSearchTimeout;
        private System.Windows.Forms.Label labelEntryPW;
        private System.Windows.Forms.Label labelAccessPW;
        private System.Windows.Forms.TextBox textBoxEntryPW;
        private System.Windows.Forms.TextBox textBoxAccessPW;
        private System.Windows.Forms.Label labelFWBlocksCount;
        private System.Windows.Forms.Label labelHandshake;
        private System.Windows.Forms.ComboBox comboBoxHandshake;
        private System.Windows.Forms.TrackBar trackBarFWBlocksCount;
        private System.Windows.Forms.TrackBar trackBarMDPBlocksCount;
        private System.Windows.Forms.TextBox textBoxCommandDelay;
        private System.Windows.Forms.TextBox textBoxCommunicationDelay;
        private System.Windows.Forms.Label labelCommandDelay;
        private System.Windows.Forms.Label labelCommunicationDelay;
        private System.Windows.Forms.Label labelMDPBlocksCount;
        private System.Windows.Forms.GroupBox groupBoxInterface;
        private System.Windows.Forms.Label labelComChannel;
        private System.Windows.Forms.ComboBox comboBoxComChannel;
        private System.Windows.Forms.TextBox textBoxIPAddressBroadcast;
        private System.Windows.Forms.Label labelIPDescriptionBroadcast;
    }
}
