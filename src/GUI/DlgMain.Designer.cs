namespace NorroRo.GUI
{
    partial class DlgMain
    {
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_DeviceId_Text);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_StatusWord_Text);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Error-Register");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_p_MDP_Text);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_p_MDPCapturePeriod_Text);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_p_Text, new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode5});
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Softstart");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_fim_StatusOutputs_Text);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_fim_StatusInputs_Text);
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_fim_OutputEncoding_Text);
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_fim_DebounceTimeInputSignal_Text);
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_fim_TimeoutBridgingMode_Text);
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Softstart Fixe Zuordnung");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Stufe Wirkleistung");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Stufe Blindleistung");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Fixe Zuordnung", new System.Windows.Forms.TreeNode[] {
            treeNode13,
            treeNode14,
            treeNode15});
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Softstart Binäre Zuordnung");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_fim_Text, new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode16,
            treeNode17});
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Schwellen Spannungsqualität");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_pq_ThreshPhaseAngles_Text);
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_pq_ThreshOvercurrents_Text);
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_pq_PhaseFailures_Text);
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_pq_Text, new System.Windows.Forms.TreeNode[] {
            treeNode19,
            treeNode20,
            treeNode21,
            treeNode22});
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_log_LogOverUndervoltage_Text);
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_log_LogPhaseFailure_Text);
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_log_LogPhaseAngleMonitor_Text);
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_log_LogOvercurrent_Text);
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_log_LogIOStatusChange_Text);
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_log_LogPlugAndPlay_Text);
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("Speicher Software Update");
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("Speicher Energiereserve-Modus");
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("Alarmregister");
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_log_Text, new System.Windows.Forms.TreeNode[] {
            treeNode24,
            treeNode25,
            treeNode26,
            treeNode27,
            treeNode28,
            treeNode29,
            treeNode30,
            treeNode31,
            treeNode32});
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_Text, new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode6,
            treeNode18,
            treeNode23,
            treeNode33});
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_p_MDPCapturePeriod_Text);
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_w_p_Text, new System.Windows.Forms.TreeNode[] {
            treeNode35});
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("Softstart");
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_w_fim_OutputEncoding_Text);
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_fim_DebounceTimeInputSignal_Text);
            System.Windows.Forms.TreeNode treeNode40 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_r_fim_TimeoutBridgingMode_Text);
            System.Windows.Forms.TreeNode treeNode41 = new System.Windows.Forms.TreeNode("Softstart Fixe Zuordnung");
            System.Windows.Forms.TreeNode treeNode42 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_w_fim_bin_Text);
            System.Windows.Forms.TreeNode treeNode43 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_w_fim_Text, new System.Windows.Forms.TreeNode[] {
            treeNode37,
            treeNode38,
            treeNode39,
            treeNode40,
            treeNode41,
            treeNode42});
            System.Windows.Forms.TreeNode treeNode44 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_w_pq_SettingsCurrentQuality_Text);
            System.Windows.Forms.TreeNode treeNode45 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_w_pq_ThreshPhaseAngles_Text);
            System.Windows.Forms.TreeNode treeNode46 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_w_pq_ThreshOvercurrents_Text);
            System.Windows.Forms.TreeNode treeNode47 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_w_pq_Text, new System.Windows.Forms.TreeNode[] {
            treeNode44,
            treeNode45,
            treeNode46});
            System.Windows.Forms.TreeNode treeNode48 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_w_Text, new System.Windows.Forms.TreeNode[] {
            treeNode36,
            treeNode43,
            treeNode47});
            System.Windows.Forms.TreeNode treeNode49 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_p_DeleteMDP_Text);
            System.Windows.Forms.TreeNode treeNode50 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_p_Text, new System.Windows.Forms.TreeNode[] {
            treeNode49});
            System.Windows.Forms.TreeNode treeNode51 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_fim_EEG_SetAPL_Text);
            System.Windows.Forms.TreeNode treeNode52 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_fim_EEG_IncreaseAPL_Text);
            System.Windows.Forms.TreeNode treeNode53 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_fim_EEG_DecreaseAPL_Text);
            System.Windows.Forms.TreeNode treeNode54 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_fim_EEG_SetRPC_Text);
            System.Windows.Forms.TreeNode treeNode55 = new System.Windows.Forms.TreeNode("Wischerfunktion Wirkleistung");
            System.Windows.Forms.TreeNode treeNode56 = new System.Windows.Forms.TreeNode("Wischerfunktion Blindleistung");
            System.Windows.Forms.TreeNode treeNode57 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_fim_EEG_Text, new System.Windows.Forms.TreeNode[] {
            treeNode51,
            treeNode52,
            treeNode53,
            treeNode54,
            treeNode55,
            treeNode56});
            System.Windows.Forms.TreeNode treeNode58 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_fim_bin_SetOutputsBinaryCoding_Text);
            System.Windows.Forms.TreeNode treeNode59 = new System.Windows.Forms.TreeNode("Wischerfunktion Ausgänge");
            System.Windows.Forms.TreeNode treeNode60 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_fim_bin_Text, new System.Windows.Forms.TreeNode[] {
            treeNode58,
            treeNode59});
            System.Windows.Forms.TreeNode treeNode61 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_fim_Text, new System.Windows.Forms.TreeNode[] {
            treeNode57,
            treeNode60});
            System.Windows.Forms.TreeNode treeNode62 = new System.Windows.Forms.TreeNode("Phasenausfall-Zusatzinformationen löschen");
            System.Windows.Forms.TreeNode treeNode63 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_pq_Text, new System.Windows.Forms.TreeNode[] {
            treeNode62});
            System.Windows.Forms.TreeNode treeNode64 = new System.Windows.Forms.TreeNode("Ereignisspeicher löschen");
            System.Windows.Forms.TreeNode treeNode65 = new System.Windows.Forms.TreeNode("Ereignisspeicher", new System.Windows.Forms.TreeNode[] {
            treeNode64});
            System.Windows.Forms.TreeNode treeNode66 = new System.Windows.Forms.TreeNode(global::NorroRo.Properties.Resources.node_x_Text, new System.Windows.Forms.TreeNode[] {
            treeNode50,
            treeNode61,
            treeNode63,
            treeNode65});
            menuStripMain = new System.Windows.Forms.MenuStrip();
            menuCategoryFile = new System.Windows.Forms.ToolStripMenuItem();
            beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuCategoryCommunication = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_FWUpdate = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_FWUpdate_Download = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_FWUpdate_Activation = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_FWUpdate_Batch = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_FWUpdate_EventLog = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_ParameterSet = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_ParameterSet_Download = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_ParameterSet_Activation = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_ParameterSet_Batch = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_ParameterSet_Read = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_TCP = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_TCP_IPMode_Read = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_TCP_IPMode_Write = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_TCP_StaticIP_Read = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_TCP_StaticIP_Write = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommunication_RestartDevice = new System.Windows.Forms.ToolStripMenuItem();
            menuCategoryModbus = new System.Windows.Forms.ToolStripMenuItem();
            modbusParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuItemModbusParameters_Read = new System.Windows.Forms.ToolStripMenuItem();
            menuItemModbusParameters_Write = new System.Windows.Forms.ToolStripMenuItem();
            menuItemModbus_RTU = new System.Windows.Forms.ToolStripMenuItem();
            menuItemModbus_RTU_SerialCommunication_Read = new System.Windows.Forms.ToolStripMenuItem();
            menuItemModbus_RTU_SerialCommunication_Write = new System.Windows.Forms.ToolStripMenuItem();
            fieldDeviceMappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuItemModbusFieldDeviceMapping_Read = new System.Windows.Forms.ToolStripMenuItem();
            menuItemModbusFieldDeviceMapping_Write = new System.Windows.Forms.ToolStripMenuItem();
            menuItemModbusFieldDeviceMapping_Delete = new System.Windows.Forms.ToolStripMenuItem();
            menuCategoryTools = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTools_Options = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTools_Help = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTools_About = new System.Windows.Forms.ToolStripMenuItem();
            splitContainerConfiguration = new System.Windows.Forms.SplitContainer();
            treeViewConfiguration = new System.Windows.Forms.TreeView();
            backgroundWorkerMDP = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerPSWrite = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerPSRead = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerFWWrite = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerFDMappingWrite = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerMultipleFWWrite = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerMultiplePSWrite = new System.ComponentModel.BackgroundWorker();
            menuStripMain.SuspendLayout();
            splitContainerConfiguration.Panel1.SuspendLayout();
            splitContainerConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuCategoryFile,
            menuCategoryCommunication,
            menuCategoryModbus,
            menuCategoryTools});
            menuStripMain.Location = new System.Drawing.Point(0, 0);
            menuStripMain.Name = "menuStripMain";
            menuStripMain.Size = new System.Drawing.Size(1184, 24);
            menuStripMain.TabIndex = 2;
            menuStripMain.Text = "menuStripMain";
            // 
            // menuCategoryFile
            // 
            menuCategoryFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            beendenToolStripMenuItem});
            menuCategoryFile.Name = "menuCategoryFile";
            menuCategoryFile.Size = new System.Drawing.Size(46, 20);
            menuCategoryFile.Text = "Datei";
            // 
            // beendenToolStripMenuItem
            // 
            beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            beendenToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            beendenToolStripMenuItem.Text = "Beenden";
            beendenToolStripMenuItem.Click += beendenToolStripMenuItem_Click;
            // 
            // menuCategoryCommunication
            // 
            menuCategoryCommunication.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuItemCommunication_FWUpdate,
            menuItemCommunication_ParameterSet,
            menuItemCommunication_TCP,
            menuItemCommunication_RestartDevice});
            menuCategoryCommunication.Name = "menuCategoryCommunication";
            menuCategoryCommunication.Size = new System.Drawing.Size(105, 20);
            menuCategoryCommunication.Text = "Kommunikation";
            // 
            // menuItemCommunication_FWUpdate
            // 
            menuItemCommunication_FWUpdate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuItemCommunication_FWUpdate_Download,
            menuItemCommunication_FWUpdate_Activation,
            menuItemCommunication_FWUpdate_Batch,
            menuItemCommunication_FWUpdate_EventLog});
            menuItemCommunication_FWUpdate.Name = "menuItemCommunication_FWUpdate";
            menuItemCommunication_FWUpdate.Size = new System.Drawing.Size(178, 22);
            menuItemCommunication_FWUpdate.Text = "Software Update";
            // 
            // menuItemCommunication_FWUpdate_Download
            // 
            menuItemCommunication_FWUpdate_Download.Name = "menuItemCommunication_FWUpdate_Download";
            menuItemCommunication_FWUpdate_Download.Size = new System.Drawing.Size(249, 22);
            menuItemCommunication_FWUpdate_Download.Text = "Software ins Gerät laden...";
            menuItemCommunication_FWUpdate_Download.Click += menuItemCommunication_FWUpdate_Download_Click;
            // 
            // menuItemCommunication_FWUpdate_Activation
            // 
            menuItemCommunication_FWUpdate_Activation.Name = "menuItemCommunication_FWUpdate_Activation";
            menuItemCommunication_FWUpdate_Activation.Size = new System.Drawing.Size(249, 22);
            menuItemCommunication_FWUpdate_Activation.Text = "Software-Aktivierung...";
            menuItemCommunication_FWUpdate_Activation.Click += menuItemCommunication_FWUpdate_Activation_Click;
            // 
            // menuItemCommunication_FWUpdate_Batch
            // 
            menuItemCommunication_FWUpdate_Batch.Name = "menuItemCommunication_FWUpdate_Batch";
            menuItemCommunication_FWUpdate_Batch.Size = new System.Drawing.Size(249, 22);
            menuItemCommunication_FWUpdate_Batch.Text = "Batch Software Update...";
            menuItemCommunication_FWUpdate_Batch.Click += menuItemCommunication_FWUpdate_Batch_Click;
            // 
            // menuItemCommunication_FWUpdate_EventLog
            // 
            menuItemCommunication_FWUpdate_EventLog.Name = "menuItemCommunication_FWUpdate_EventLog";
            menuItemCommunication_FWUpdate_EventLog.Size = new System.Drawing.Size(249, 22);
            menuItemCommunication_FWUpdate_EventLog.Text = "Ereignisspeicher Software Update";
            menuItemCommunication_FWUpdate_EventLog.Click += menuItemCommunication_FWUpdate_EventLog_Click;
            // 
            // menuItemCommunication_ParameterSet
            // 
            menuItemCommunication_ParameterSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuItemCommunication_ParameterSet_Download,
            menuItemCommunication_ParameterSet_Activation,
            menuItemCommunication_ParameterSet_Batch,
            menuItemCommunication_ParameterSet_Read});
            menuItemCommunication_ParameterSet.Name = "menuItemCommunication_ParameterSet";
            menuItemCommunication_ParameterSet.Size = new System.Drawing.Size(178, 22);
            menuItemCommunication_ParameterSet.Text = "Parameter Set";
            // 
            // menuItemCommunication_ParameterSet_Download
            // 
            menuItemCommunication_ParameterSet_Download.Name = "menuItemCommunication_ParameterSet_Download";
            menuItemCommunication_ParameterSet_Download.Size = new System.Drawing.Size(237, 22);
            menuItemCommunication_ParameterSet_Download.Text = "Parameter Set ins Gerät laden...";
            menuItemCommunication_ParameterSet_Download.Click += menuItemCommunication_ParameterSet_Download_Click;
            // 
            // menuItemCommunication_ParameterSet_Activation
            // 
            menuItemCommunication_ParameterSet_Activation.Name = "menuItemCommunication_ParameterSet_Activation";
            menuItemCommunication_ParameterSet_Activation.Size = new System.Drawing.Size(237, 22);
            menuItemCommunication_ParameterSet_Activation.Text = "Parameter Set Aktivierung...";
            menuItemCommunication_ParameterSet_Activation.Click += menuItemCommunication_ParameterSet_Activation_Click;
            // 
            // menuItemCommunication_ParameterSet_Batch
            // 
            menuItemCommunication_ParameterSet_Batch.Name = "menuItemCommunication_ParameterSet_Batch";
            menuItemCommunication_ParameterSet_Batch.Size = new System.Drawing.Size(237, 22);
            menuItemCommunication_ParameterSet_Batch.Text = "Batch Parameter Set laden...";
            menuItemCommunication_ParameterSet_Batch.Click += menuItemCommunication_ParameterSet_Batch_Click;
            // 
            // menuItemCommunication_ParameterSet_Read
            // 
            menuItemCommunication_ParameterSet_Read.Name = "menuItemCommunication_ParameterSet_Read";
            menuItemCommunication_ParameterSet_Read.Size = new System.Drawing.Size(237, 22);
            menuItemCommunication_ParameterSet_Read.Text = "Parameter Set auslesen...";
            menuItemCommunication_ParameterSet_Read.Click += menuItemCommunication_ParameterSet_Read_Click;
            // 
            // menuItemCommunication_TCP
            // 
            menuItemCommunication_TCP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuItemCommunication_TCP_IPMode_Read,
            menuItemCommunication_TCP_IPMode_Write,
            menuItemCommunication_TCP_StaticIP_Read,
            menuItemCommunication_TCP_StaticIP_Write});
            menuItemCommunication_TCP.Name = "menuItemCommunication_TCP";
            menuItemCommunication_TCP.Size = new System.Drawing.Size(178, 22);
            menuItemCommunication_TCP.Text = "ETH2-Einstellungen";
            // 
            // menuItemCommunication_TCP_IPMode_Read
            // 
            menuItemCommunication_TCP_IPMode_Read.Name = "menuItemCommunication_TCP_IPMode_Read";
            menuItemCommunication_TCP_IPMode_Read.Size = new System.Drawing.Size(213, 22);
            menuItemCommunication_TCP_IPMode_Read.Text = "ETH2 IP-Modus lesen";
            menuItemCommunication_TCP_IPMode_Read.Click += menuItemCommunication_TCP_IPMode_Read_Click;
            // 
            // menuItemCommunication_TCP_IPMode_Write
            // 
            menuItemCommunication_TCP_IPMode_Write.Name = "menuItemCommunication_TCP_IPMode_Write";
            menuItemCommunication_TCP_IPMode_Write.Size = new System.Drawing.Size(213, 22);
            menuItemCommunication_TCP_IPMode_Write.Text = "ETH2 IP-Modus setzen...";
            menuItemCommunication_TCP_IPMode_Write.Click += menuItemCommunication_TCP_IPMode_Write_Click;
            // 
            // menuItemCommunication_TCP_StaticIP_Read
            // 
            menuItemCommunication_TCP_StaticIP_Read.Name = "menuItemCommunication_TCP_StaticIP_Read";
            menuItemCommunication_TCP_StaticIP_Read.Size = new System.Drawing.Size(213, 22);
            menuItemCommunication_TCP_StaticIP_Read.Text = "ETH2 IP-Adressen lesen";
            menuItemCommunication_TCP_StaticIP_Read.Click += menuItemCommunication_TCP_StaticIPAddresses_Read_Click;
            // 
            // menuItemCommunication_TCP_StaticIP_Write
            // 
            menuItemCommunication_TCP_StaticIP_Write.Name = "menuItemCommunication_TCP_StaticIP_Write";
            menuItemCommunication_TCP_StaticIP_Write.Size = new System.Drawing.Size(213, 22);
            menuItemCommunication_TCP_StaticIP_Write.Text = "ETH2 IP-Adressen setzen...";
            menuItemCommunication_TCP_StaticIP_Write.Click += menuItemCommunication_TCP_StaticIPAddresses_Write_Click;
            // 
            // menuItemCommunication_RestartDevice
            // 
            menuItemCommunication_RestartDevice.Name = "menuItemCommunication_RestartDevice";
            menuItemCommunication_RestartDevice.Size = new System.Drawing.Size(178, 22);
            menuItemCommunication_RestartDevice.Text = "Gerät neustarten";
            menuItemCommunication_RestartDevice.Click += menuItemCommunication_RestartDevice_Click;
            // 
            // menuCategoryModbus
            // 
            menuCategoryModbus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            modbusParameterToolStripMenuItem,
            menuItemModbus_RTU,
            fieldDeviceMappingToolStripMenuItem});
            menuCategoryModbus.Name = "menuCategoryModbus";
            menuCategoryModbus.Size = new System.Drawing.Size(63, 20);
            menuCategoryModbus.Text = "Modbus";
            // 
            // modbusParameterToolStripMenuItem
            // 
            modbusParameterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuItemModbusParameters_Read,
            menuItemModbusParameters_Write});
            modbusParameterToolStripMenuItem.Name = "modbusParameterToolStripMenuItem";
            modbusParameterToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            modbusParameterToolStripMenuItem.Text = "Modbus-Parameter";
            // 
            // menuItemModbusParameters_Read
            // 
            menuItemModbusParameters_Read.Name = "menuItemModbusParameters_Read";
            menuItemModbusParameters_Read.Size = new System.Drawing.Size(222, 22);
            menuItemModbusParameters_Read.Text = "Modbus-Parameter lesen";
            menuItemModbusParameters_Read.Click += menuItemModbusParameters_Read_Click;
            // 
            // menuItemModbusParameters_Write
            // 
            menuItemModbusParameters_Write.Name = "menuItemModbusParameters_Write";
            menuItemModbusParameters_Write.Size = new System.Drawing.Size(222, 22);
            menuItemModbusParameters_Write.Text = "Modbus-Parameter setzen...";
            menuItemModbusParameters_Write.Click += menuItemModbusParameters_Write_Click;
            // 
            // menuItemModbus_RTU
            // 
            menuItemModbus_RTU.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuItemModbus_RTU_SerialCommunication_Read,
            menuItemModbus_RTU_SerialCommunication_Write});
            menuItemModbus_RTU.Name = "menuItemModbus_RTU";
            menuItemModbus_RTU.Size = new System.Drawing.Size(188, 22);
            menuItemModbus_RTU.Text = "RTU-Einstellungen";
            // 
            // menuItemModbus_RTU_SerialCommunication_Read
            // 
            menuItemModbus_RTU_SerialCommunication_Read.Name = "menuItemModbus_RTU_SerialCommunication_Read";
            menuItemModbus_RTU_SerialCommunication_Read.Size = new System.Drawing.Size(217, 22);
            menuItemModbus_RTU_SerialCommunication_Read.Text = "RTU-Einstellungen lesen";
            menuItemModbus_RTU_SerialCommunication_Read.Click += menuItemModbus_RTU_SerialCommunication_Read_Click;
            // 
            // menuItemModbus_RTU_SerialCommunication_Write
            // 
            menuItemModbus_RTU_SerialCommunication_Write.Name = "menuItemModbus_RTU_SerialCommunication_Write";
            menuItemModbus_RTU_SerialCommunication_Write.Size = new System.Drawing.Size(217, 22);
            menuItemModbus_RTU_SerialCommunication_Write.Text = "RTU-Einstellungen setzen...";
            menuItemModbus_RTU_SerialCommunication_Write.Click += menuItemModbus_RTU_SerialCommunication_Write_Click;
            // 
            // fieldDeviceMappingToolStripMenuItem
            // 
            fieldDeviceMappingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuItemModbusFieldDeviceMapping_Read,
            menuItemModbusFieldDeviceMapping_Write,
            menuItemModbusFieldDeviceMapping_Delete});
            fieldDeviceMappingToolStripMenuItem.Name = "fieldDeviceMappingToolStripMenuItem";
            fieldDeviceMappingToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            fieldDeviceMappingToolStripMenuItem.Text = "Field Device Mapping";
            // 
            // menuItemModbusFieldDeviceMapping_Read
            // 
            menuItemModbusFieldDeviceMapping_Read.Name = "menuItemModbusFieldDeviceMapping_Read";
            menuItemModbusFieldDeviceMapping_Read.Size = new System.Drawing.Size(233, 22);
            menuItemModbusFieldDeviceMapping_Read.Text = "Field Device Mapping lesen";
            menuItemModbusFieldDeviceMapping_Read.Click += menuItemModbusFieldDeviceMapping_Read_Click;
            // 
            // menuItemModbusFieldDeviceMapping_Write
            // 
            menuItemModbusFieldDeviceMapping_Write.Name = "menuItemModbusFieldDeviceMapping_Write";
            menuItemModbusFieldDeviceMapping_Write.Size = new System.Drawing.Size(233, 22);
            menuItemModbusFieldDeviceMapping_Write.Text = "Field Device Mapping setzen...";
            menuItemModbusFieldDeviceMapping_Write.Click += menuItemModbusFieldDeviceMapping_Write_Click;
            // 
            // menuItemModbusFieldDeviceMapping_Delete
            // 
            menuItemModbusFieldDeviceMapping_Delete.Name = "menuItemModbusFieldDeviceMapping_Delete";
            menuItemModbusFieldDeviceMapping_Delete.Size = new System.Drawing.Size(233, 22);
            menuItemModbusFieldDeviceMapping_Delete.Text = "Field Device Mapping löschen";
            menuItemModbusFieldDeviceMapping_Delete.Click += menuItemModbusFieldDeviceMapping_Delete_Click;
            // 
            // menuCategoryTools
            // 
            menuCategoryTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            menuItemTools_Options,
            menuItemTools_Help,
            menuItemTools_About});
            menuCategoryTools.Name = "menuCategoryTools";
            menuCategoryTools.Size = new System.Drawing.Size(49, 20);
            menuCategoryTools.Text = "Extras";
            // 
            // menuItemTools_Options
            // 
            menuItemTools_Options.Name = "menuItemTools_Options";
            menuItemTools_Options.Size = new System.Drawing.Size(133, 22);
            menuItemTools_Options.Text = "Optionen...";
            menuItemTools_Options.Click += menuItemTools_Options_Click;
            // 
            // menuItemTools_Help
            // 
            menuItemTools_Help.Name = "menuItemTools_Help";
            menuItemTools_Help.Size = new System.Drawing.Size(133, 22);
            menuItemTools_Help.Text = "Hilfe...";
            menuItemTools_Help.Click += menuItemTools_Help_Click;
            // 
            // menuItemTools_About
            // 
            menuItemTools_About.Name = "menuItemTools_About";
            menuItemTools_About.Size = new System.Drawing.Size(133, 22);
            menuItemTools_About.Text = "About...";
            menuItemTools_About.Click += menuItemTools_About_Click;
            // 
            // splitContainerConfiguration
            // 
            splitContainerConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerConfiguration.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitContainerConfiguration.Location = new System.Drawing.Point(0, 24);
            splitContainerConfiguration.Name = "splitContainerConfiguration";
            // 
            // splitContainerConfiguration.Panel1
            // 
            splitContainerConfiguration.Panel1.Controls.Add(treeViewConfiguration);
            splitContainerConfiguration.Size = new System.Drawing.Size(1184, 738);
            splitContainerConfiguration.SplitterDistance = 313;
            splitContainerConfiguration.TabIndex = 3;
            splitContainerConfiguration.SplitterMoved += splitContainerConfiguration_SplitterMoved;
            // 
            // treeViewConfiguration
            // 
            treeViewConfiguration.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            treeViewConfiguration.Location = new System.Drawing.Point(0, 0);
            treeViewConfiguration.Name = "treeViewConfiguration";
            treeNode1.Name = global::NorroRo.Properties.Resources.node_r_DeviceId;
            treeNode1.Text = global::NorroRo.Properties.Resources.node_r_DeviceId_Text;
            treeNode2.Name = global::NorroRo.Properties.Resources.node_r_StatusWord;
            treeNode2.Text = global::NorroRo.Properties.Resources.node_r_StatusWord_Text;
            treeNode3.Name = "node_r_ErrorRegister";
            treeNode3.Text = "Error-Register";
            treeNode4.Name = global::NorroRo.Properties.Resources.node_r_p_MDP;
            treeNode4.Text = global::NorroRo.Properties.Resources.node_r_p_MDP_Text;
            treeNode5.Name = global::NorroRo.Properties.Resources.node_r_p_MDPCapturePeriod;
            treeNode5.Text = global::NorroRo.Properties.Resources.node_r_p_MDPCapturePeriod_Text;
            treeNode6.Name = global::NorroRo.Properties.Resources.node_r_p;
            treeNode6.Text = global::NorroRo.Properties.Resources.node_r_p_Text;
            treeNode7.Name = "node_r_fim_Softstart";
            treeNode7.Text = "Softstart";
            treeNode8.Name = global::NorroRo.Properties.Resources.node_r_fim_StatusOutputs;
            treeNode8.Text = global::NorroRo.Properties.Resources.node_r_fim_StatusOutputs_Text;
            treeNode9.Name = global::NorroRo.Properties.Resources.node_r_fim_StatusInputs;
            treeNode9.Text = global::NorroRo.Properties.Resources.node_r_fim_StatusInputs_Text;
            treeNode10.Name = global::NorroRo.Properties.Resources.node_r_fim_OutputEncoding;
            treeNode10.Text = global::NorroRo.Properties.Resources.node_r_fim_OutputEncoding_Text;
            treeNode11.Name = global::NorroRo.Properties.Resources.node_r_fim_DebounceTimeInputSignal;
            treeNode11.Text = global::NorroRo.Properties.Resources.node_r_fim_DebounceTimeInputSignal_Text;
            treeNode12.Name = global::NorroRo.Properties.Resources.node_r_fim_TimeoutBridgingMode;
            treeNode12.Text = global::NorroRo.Properties.Resources.node_r_fim_TimeoutBridgingMode_Text;
            treeNode13.Name = "node_r_fim_EEG_Softstart";
            treeNode13.Text = "Softstart Fixe Zuordnung";
            treeNode14.Name = "node_r_fim_EEG_APL";
            treeNode14.Text = "Stufe Wirkleistung";
            treeNode15.Name = "node_r_fim_EEG_RPC";
            treeNode15.Text = "Stufe Blindleistung";
            treeNode16.Name = global::NorroRo.Properties.Resources.node_r_fim_EEG;
            treeNode16.Text = "Fixe Zuordnung";
            treeNode17.Name = "node_r_fim_bin_Softstart";
            treeNode17.Text = "Softstart Binäre Zuordnung";
            treeNode18.Name = global::NorroRo.Properties.Resources.node_r_fim;
            treeNode18.Text = global::NorroRo.Properties.Resources.node_r_fim_Text;
            treeNode19.Name = global::NorroRo.Properties.Resources.node_r_pq_SettingsCurrentQuality;
            treeNode19.Text = "Schwellen Spannungsqualität";
            treeNode20.Name = global::NorroRo.Properties.Resources.node_r_pq_ThreshPhaseAngles;
            treeNode20.Text = global::NorroRo.Properties.Resources.node_r_pq_ThreshPhaseAngles_Text;
            treeNode21.Name = global::NorroRo.Properties.Resources.node_r_pq_ThreshOvercurrents;
            treeNode21.Text = global::NorroRo.Properties.Resources.node_r_pq_ThreshOvercurrents_Text;
            treeNode22.Name = global::NorroRo.Properties.Resources.node_r_pq_PhaseFailures;
            treeNode22.Text = global::NorroRo.Properties.Resources.node_r_pq_PhaseFailures_Text;
            treeNode23.Name = global::NorroRo.Properties.Resources.node_r_pq;
            treeNode23.Text = global::NorroRo.Properties.Resources.node_r_pq_Text;
            treeNode24.Name = global::NorroRo.Properties.Resources.node_r_log_LogOverUndervoltage;
            treeNode24.Text = global::NorroRo.Properties.Resources.node_r_log_LogOverUndervoltage_Text;
            treeNode25.Name = global::NorroRo.Properties.Resources.node_r_log_LogPhaseFailure;
            treeNode25.Text = global::NorroRo.Properties.Resources.node_r_log_LogPhaseFailure_Text;
            treeNode26.Name = global::NorroRo.Properties.Resources.node_r_log_LogPhaseAngleMonitor;
            treeNode26.Text = global::NorroRo.Properties.Resources.node_r_log_LogPhaseAngleMonitor_Text;
            treeNode27.Name = global::NorroRo.Properties.Resources.node_r_log_LogOvercurrent;
            treeNode27.Text = global::NorroRo.Properties.Resources.node_r_log_LogOvercurrent_Text;
            treeNode28.Name = global::NorroRo.Properties.Resources.node_r_log_LogIOStatusChange;
            treeNode28.Text = global::NorroRo.Properties.Resources.node_r_log_LogIOStatusChange_Text;
            treeNode29.Name = global::NorroRo.Properties.Resources.node_r_log_LogPlugAndPlay;
            treeNode29.Text = global::NorroRo.Properties.Resources.node_r_log_LogPlugAndPlay_Text;
            treeNode30.Name = global::NorroRo.Properties.Resources.node_r_log_LogFirmwareUpdate;
            treeNode30.Text = "Speicher Software Update";
            treeNode31.Name = "node_r_log_Bridging";
            treeNode31.Text = "Speicher Energiereserve-Modus";
            treeNode32.Name = "node_r_log_AlarmRegister";
            treeNode32.Text = "Alarmregister";
            treeNode33.Name = global::NorroRo.Properties.Resources.node_r_log;
            treeNode33.Text = global::NorroRo.Properties.Resources.node_r_log_Text;
            treeNode34.Name = global::NorroRo.Properties.Resources.node_r;
            treeNode34.Text = global::NorroRo.Properties.Resources.node_r_Text;
            treeNode35.Name = "node_w_p_MDPCapturePeriod";
            treeNode35.Text = global::NorroRo.Properties.Resources.node_r_p_MDPCapturePeriod_Text;
            treeNode36.Name = global::NorroRo.Properties.Resources.node_w_p;
            treeNode36.Text = global::NorroRo.Properties.Resources.node_w_p_Text;
            treeNode37.Name = "node_w_fim_Softstart";
            treeNode37.Text = "Softstart";
            treeNode38.Name = global::NorroRo.Properties.Resources.node_w_fim_OutputEncoding;
            treeNode38.Text = global::NorroRo.Properties.Resources.node_w_fim_OutputEncoding_Text;
            treeNode39.Name = global::NorroRo.Properties.Resources.node_w_fim_DebounceTimeInputSignal;
            treeNode39.Text = global::NorroRo.Properties.Resources.node_r_fim_DebounceTimeInputSignal_Text;
            treeNode40.Name = global::NorroRo.Properties.Resources.node_w_fim_TimeoutBridgingMode;
            treeNode40.Text = global::NorroRo.Properties.Resources.node_r_fim_TimeoutBridgingMode_Text;
            treeNode41.Name = "node_w_fim_EEG_Softstart";
            treeNode41.Text = "Softstart Fixe Zuordnung";
            treeNode42.Name = "node_w_fim_bin_Softstart";
            treeNode42.Text = global::NorroRo.Properties.Resources.node_w_fim_bin_Text;
            treeNode43.Name = global::NorroRo.Properties.Resources.node_w_fim;
            treeNode43.Text = global::NorroRo.Properties.Resources.node_w_fim_Text;
            treeNode44.Name = global::NorroRo.Properties.Resources.node_w_pq_SettingsCurrentQuality;
            treeNode44.Text = global::NorroRo.Properties.Resources.node_w_pq_SettingsCurrentQuality_Text;
            treeNode45.Name = global::NorroRo.Properties.Resources.node_w_pq_ThreshPhaseAngles;
            treeNode45.Text = global::NorroRo.Properties.Resources.node_w_pq_ThreshPhaseAngles_Text;
            treeNode46.Name = global::NorroRo.Properties.Resources.node_w_pq_ThreshOvercurrents;
            treeNode46.Text = global::NorroRo.Properties.Resources.node_w_pq_ThreshOvercurrents_Text;
            treeNode47.Name = global::NorroRo.Properties.Resources.node_w_pq;
            treeNode47.Text = global::NorroRo.Properties.Resources.node_w_pq_Text;
            treeNode48.Name = global::NorroRo.Properties.Resources.node_w;
            treeNode48.Text = global::NorroRo.Properties.Resources.node_w_Text;
            treeNode49.Name = global::NorroRo.Properties.Resources.node_x_p_DeleteMDP;
            treeNode49.Text = global::NorroRo.Properties.Resources.node_x_p_DeleteMDP_Text;
            treeNode50.Name = "node_x_p";
            treeNode50.Text = global::NorroRo.Properties.Resources.node_x_p_Text;
            treeNode51.Name = global::NorroRo.Properties.Resources.node_x_fim_EEG_SetAPL;
            treeNode51.Text = global::NorroRo.Properties.Resources.node_x_fim_EEG_SetAPL_Text;
            treeNode52.Name = global::NorroRo.Properties.Resources.node_x_fim_EEG_IncreaseAPL;
            treeNode52.Text = global::NorroRo.Properties.Resources.node_x_fim_EEG_IncreaseAPL_Text;
            treeNode53.Name = global::NorroRo.Properties.Resources.node_x_fim_EEG_DecreaseAPL;
            treeNode53.Text = global::NorroRo.Properties.Resources.node_x_fim_EEG_DecreaseAPL_Text;
            treeNode54.Name = global::NorroRo.Properties.Resources.node_x_fim_EEG_SetRPC;
            treeNode54.Text = global::NorroRo.Properties.Resources.node_x_fim_EEG_SetRPC_Text;
            treeNode55.Name = "node_x_fim_EEG_APL_Switcher";
            treeNode55.Text = "Wischerfunktion Wirkleistung";
            treeNode56.Name = "node_x_fim_EEG_RPC_Switcher";
            treeNode56.Text = "Wischerfunktion Blindleistung";
            treeNode57.Name = global::NorroRo.Properties.Resources.node_x_fim_EEG;
            treeNode57.Text = global::NorroRo.Properties.Resources.node_x_fim_EEG_Text;
            treeNode58.Name = global::NorroRo.Properties.Resources.node_x_fim_bin_SetOutputsBinaryCoding;
            treeNode58.Text = global::NorroRo.Properties.Resources.node_x_fim_bin_SetOutputsBinaryCoding_Text;
            treeNode59.Name = "node_x_fim_bin_Switcher";
            treeNode59.Text = "Wischerfunktion Ausgänge";
            treeNode60.Name = global::NorroRo.Properties.Resources.node_x_fim_bin;
            treeNode60.Text = global::NorroRo.Properties.Resources.node_x_fim_bin_Text;
            treeNode61.Name = global::NorroRo.Properties.Resources.node_x_fim;
            treeNode61.Text = global::NorroRo.Properties.Resources.node_x_fim_Text;
            treeNode62.Name = global::NorroRo.Properties.Resources.node_x_pq_DeletePhaseFailureRegisters;
            treeNode62.Text = "Phasenausfall-Zusatzinformationen löschen";
            treeNode63.Name = global::NorroRo.Properties.Resources.node_x_pq;
            treeNode63.Text = global::NorroRo.Properties.Resources.node_x_pq_Text;
            treeNode64.Name = "node_x_log_DeleteLogs";
            treeNode64.Text = "Ereignisspeicher löschen";
            treeNode65.Name = "node_x_log";
            treeNode65.Text = "Ereignisspeicher";
            treeNode66.Name = global::NorroRo.Properties.Resources.node_x;
            treeNode66.Text = global::NorroRo.Properties.Resources.node_x_Text;
            treeViewConfiguration.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode34,
            treeNode48,
            treeNode66});
            treeViewConfiguration.Size = new System.Drawing.Size(310, 735);
            treeViewConfiguration.TabIndex = 0;
            treeViewConfiguration.AfterSelect += treeViewConfiguration_AfterSelect;
            treeViewConfiguration.NodeMouseDoubleClick += treeViewConfiguration_NodeMouseDoubleClick;
            // 
            // backgroundWorkerMDP
            // 
            backgroundWorkerMDP.DoWork += backgroundWorkerMDP_DoWork;
            backgroundWorkerMDP.RunWorkerCompleted += backgroundWorkerMDP_RunWorkerCompleted;
            // 
            // backgroundWorkerPSWrite
            // 
            backgroundWorkerPSWrite.DoWork += backgroundWorkerPSWrite_DoWork;
            backgroundWorkerPSWrite.RunWorkerCompleted += backgroundWorkerPSWrite_RunWorkerCompleted;
            // 
            // backgroundWorkerPSRead
            // 
            backgroundWorkerPSRead.DoWork += backgroundWorkerPSRead_DoWork;
            backgroundWorkerPSRead.RunWorkerCompleted += backgroundWorkerPSRead_RunWorkerCompleted;
            // 
            // backgroundWorkerFWWrite
            // 
            backgroundWorkerFWWrite.DoWork += backgroundWorkerFWWrite_DoWork;
            backgroundWorkerFWWrite.RunWorkerCompleted += backgroundWorkerFWWrite_RunWorkerCompleted;
            // 
            // backgroundWorkerFDMappingWrite
            // 
            backgroundWorkerFDMappingWrite.DoWork += backgroundWorkerFDMappingWrite_DoWork;
            backgroundWorkerFDMappingWrite.RunWorkerCompleted += backgroundWorkerFDMappingWrite_RunWorkerCompleted;
            // 
            // backgroundWorkerMultipleFWWrite
            // 
            backgroundWorkerMultipleFWWrite.DoWork += backgroundWorkerMultipleFWWrite_DoWork;
            backgroundWorkerMultipleFWWrite.RunWorkerCompleted += backgroundWorkerMultipleFWWrite_RunWorkerCompleted;
            // 
            // backgroundWorkerMultiplePSWrite
            // 
            backgroundWorkerMultiplePSWrite.DoWork += backgroundWorkerMultiplePSWrite_DoWork;
            backgroundWorkerMultiplePSWrite.RunWorkerCompleted += backgroundWorkerMultiplePSWrite_RunWorkerCompleted;
            // 
            // DlgMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 762);
            this.Controls.Add(splitContainerConfiguration);
            this.Controls.Add(menuStripMain);
            this.Name = "DlgMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Resize += new System.EventHandler(this.DlgMain_Resize);
            menuStripMain.ResumeLayout(false);
            menuStripMain.PerformLayout();
            splitContainerConfiguration.Panel1.ResumeLayout(false);
            splitContainerConfiguration.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
