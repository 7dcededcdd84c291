using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;

using NorroRo.GUI;
using NorroRo.SML_Communication;
using NorroRo.Utilities;

namespace NorroRo.GUI
{
    /// <summary>
    /// main dialog
    /// </summary>
    public partial class DlgMain : Form
    {
        #region private constants

        #region valid SecIndex
        /// <summary>
        /// minimal value of the SecIndex read from the Telvolor S750 device to determine if time is synchronized.
        /// </summary>
        private const long SECINDEX_MIN = 0L;
        /// <summary>
        /// maximal value of the SecIndex read from the Telvolor S750 device to determine if time is synchronized.
        /// </summary>
        private const long SECINDEX_MAX = 4294967295L;    //32 bit
        #endregion valid SecIndex

        #region form elements
        /// <summary>
        /// Height margin in pixels for each form auto-stretching.
        /// </summary>
        private const int MARGIN_HEIGHT = 120;
        /// <summary>
        /// Width margin in pixels for each form auto-stretching.
        /// </summary>
        private const int MARGIN_WIDTH = 40;
        #endregion form elements

        #region SML profile MDP and VDP
        /// <summary>
        /// Minimal capture period in seconds.
        /// </summary>
        private const int MDP_CAPTUREPERIOD_MIN = 1;
        /// <summary>
        /// Maximal capture period in seconds.
        /// </summary>
        private const int MDP_CAPTUREPERIOD_MAX = 3600;
        #endregion SML profile MDP and VDP

        #region FW update Soft Start
        /// <summary>
        /// Minimal soft start delay in seconds.
        /// </summary>
        private const int FIM_SOFTSTART_DELAY_MIN = 0;
        /// <summary>
        /// Maximal soft start delay in seconds.
        /// </summary>
        private const int FIM_SOFTSTART_DELAY_MAX = 65535;
        /// <summary>
        /// Minimal number of phases for soft start.
        /// </summary>
        private const int FIM_SOFTSTART_NUMPHASES_MIN = 0;
        /// <summary>
        /// Maximal number of phases for soft start.
        /// </summary>
        private const int FIM_SOFTSTART_NUMPHASES_MAX = 3;
        #endregion FW update Soft Start

        #region FW debounce time
        /// <summary>
        /// Minimal debounce time in microseconds.
        /// </summary>
        private const int FIM_DEBOUNCETIME_MIN = 1;
        /// <summary>
        /// Maximal debounce time in microseconds.
        /// </summary>
        private const int FIM_DEBOUNCETIME_MAX = 120;
        #endregion FW debounce time

        #region FW timeout Bridging Mode
        /// <summary>
        /// Maximal timeout in minutes
        /// </summary>
        private const int FIM_TIMEOUTBRIDGINGMODE_MAX = 255;
        /// <summary>
        /// Minimal timeout in minutes
        /// </summary>
        private const int FIM_TIMEOUTBRIDGINGMODE_MIN = 0;
        #endregion FW timeout Bridging Mode

        #region PQ settings Thresholds in voltages
        /// <summary>
        /// SML Thresh Voltages scaler
        /// Decimal logarithm of the physical factor
        /// </summary>
        private const int PQ_SETTINGS_THRESHVOLTAGES_SCALER = 0;
        /// <summary>
        /// e.g. 230V
        /// </summary>
        private const int PQ_SETTINGS_THRESHVOLTAGES_SMLUNIT = 56;
        #endregion PQ settings Thresholds in voltages

        #region PQ settings Thresholds in phase angles
        /// <summary>
        /// SML Thresh Phase Angles scaler
        /// <br></br>Decimal logarithm of the physical factor
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLES_SCALER = 0;
        /// <summary>
        /// e.g. 60°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLES_SMLUNIT = 8;
        #endregion PQ settings Thresholds in phase angles

        #region PQ settings Thresholds in currents
        /// <summary>
        /// SML Thresh Currents scaler
        /// <br></br>Decimal logarithm of the physical factor
        /// </summary>
        private const int PQ_SETTINGS_THRESHCURRENTS_SCALER = 0;
        /// <summary>
        /// e.g. 10A
        /// </summary>
        private const int PQ_SETTINGS_THRESHCURRENTS_SMLUNIT = 56;
        #endregion PQ settings Thresholds in currents

        #region PQ settings Thresholds in % Un (critical over- and undervoltage)
        /// <summary>
        /// User Interface Min critical overvoltage
        /// <br></br>0%
        /// </summary>
        private const int PQ_SETTINGS_THRESHCRITOVERVOLTAGE_MIN = 0;
        /// <summary>
        /// User interface max critical overvoltage
        /// <br></br>+20%
        /// </summary>
        private const int PQ_SETTINGS_THRESHCRITOVERVOLTAGE_MAX = 20;
        /// <summary>
        /// User Interface Min critical undervoltage
        /// <br></br>-20%
        /// </summary>
        private const int PQ_SETTINGS_THRESHCRITUNDERVOLTAGE_MIN = -20;
        /// <summary>
        /// User interface max critical undervoltage
        /// <br></br>0%
        /// </summary>
        private const int PQ_SETTINGS_THRESHCRITUNDERVOLTAGE_MAX = 0;
        #endregion PQ settings Thresholds in % Un (critical over- and undervoltage)

        #region PQ settings Thresholds in % Un (over- and undervoltage)
        /// <summary>
        /// User Interface Min overvoltage
        /// <br></br>0%
        /// </summary>
        private const int PQ_SETTINGS_THRESHOVERVOLTAGE_MIN = 0;
        /// <summary>
        /// User interface max overvoltage
        /// <br></br>+20%
        /// </summary>
        private const int PQ_SETTINGS_THRESHOVERVOLTAGE_MAX = 20;
        /// <summary>
        /// User Interface Min undervoltage
        /// <br></br>-20%
        /// </summary>
        private const int PQ_SETTINGS_THRESHUNDERVOLTAGE_MIN = -20;
        /// <summary>
        /// User interface max undervoltage
        /// <br></br>0%
        /// </summary>
        private const int PQ_SETTINGS_THRESHUNDERVOLTAGE_MAX = 0;
        #endregion PQ settings Thresholds in % Un (over- and undervoltage)

        #region PQ settings Thresholds in % Un (phase failure)
        /// <summary>
        /// User Interface Min phase failure
        /// <br></br>50%
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEFAILURE_MIN = 50;
        /// <summary>
        /// User interface max phase failure
        /// <br></br>85%
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEFAILURE_MAX = 85;
        #endregion PQ settings Thresholds in % Un (phase failure)

        #region PQ settings Thresholds in phase angles
        //Hard coded 'min' and 'max' for each possibility -> -180° to 180°
        #region Phase angles IL1 - UL1
        /// <summary>
        /// User Interface Min phase angle IL1 - UL1 lower limit
        /// <br></br>-180°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL1UL1_LOWERLIMIT_MIN = -180;
        /// <summary>
        /// User interface max phase angle IL1 - UL1 lower limit
        /// <br></br>0°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL1UL1_LOWERLIMIT_MAX = 0;

        /// <summary>
        /// User Interface Min phase angle IL1 - UL1 upper limit
        /// <br></br>0°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL1UL1_UPPERLIMIT_MIN = 0;
        /// <summary>
        /// User interface max phase angle IL1 - UL1 upper limit
        /// <br></br>180°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL1UL1_UPPERLIMIT_MAX = 180;
        #endregion Phase angles IL1 - UL1

        #region Phase angles IL2 - UL2
        /// <summary>
        /// User Interface Min phase angle IL2 - UL2 lower limit
        /// <br></br>-180°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL2UL2_LOWERLIMIT_MIN = -180;
        /// <summary>
        /// User interface max phase angle IL2 - UL2 lower limit
        /// <br></br>0°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL2UL2_LOWERLIMIT_MAX = 0;

        /// <summary>
        /// User Interface Min phase angle IL2 - UL2 upper limit
        /// <br></br>0°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL2UL2_UPPERLIMIT_MIN = 0;
        /// <summary>
        /// User interface max phase angle IL2 - UL2 upper limit
        /// <br></br>180°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL2UL2_UPPERLIMIT_MAX = 180;
        #endregion Phase angles IL2 - UL2

        #region Phase angles IL3 - UL3
        /// <summary>
        /// User Interface Min phase angle IL3 - UL3 lower limit
        /// <br></br>-180°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL3UL3_LOWERLIMIT_MIN = -180;
        /// <summary>
        /// User interface max phase angle IL3 - UL3 lower limit
        /// <br></br>0°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL3UL3_LOWERLIMIT_MAX = 0;

        /// <summary>
        /// User Interface Min phase angle IL3 - UL3 upper limit
        /// <br></br>0°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL3UL3_UPPERLIMIT_MIN = 0;
        /// <summary>
        /// User interface max phase angle IL3 - UL3 upper limit
        /// <br></br>180°
        /// </summary>
        private const int PQ_SETTINGS_THRESHPHASEANGLEIL3UL3_UPPERLIMIT_MAX = 180;
        #endregion Phase angles IL3 - UL3
        #endregion PQ settings Thresholds in phase angles

        #region PQ settings Threshold Overcurrent
        //Hard coded 'min' and 'max' for each possibility -> 0A to 100A
        #region Overcurrent IL1
        /// <summary>
        /// User Interface Min Overcurrent IL1
        /// <br></br>0A
        /// </summary>
        private const int PQ_SETTINGS_THRESHOVERCURRENT_L1_MIN = 0;
        /// <summary>
        /// User Interface Max Overcurrent IL1
        /// <br></br>100A
        /// </summary>
        private const int PQ_SETTINGS_THRESHOVERCURRENT_L1_MAX = 100;
        #endregion Overcurrent IL1

        #region Overcurrent IL2
        /// <summary>
        /// User Interface Min Overcurrent IL2
        /// <br></br>0A
        /// </summary>
        private const int PQ_SETTINGS_THRESHOVERCURRENT_L2_MIN = 0;
        /// <summary>
        /// User Interface Max Overcurrent IL2
        /// <br></br>100A
        /// </summary>
        private const int PQ_SETTINGS_THRESHOVERCURRENT_L2_MAX = 100;
        #endregion Overcurrent IL2

        #region Overcurrent IL3
        /// <summary>
        /// User Interface Min Overcurrent IL3
        /// <br></br>0A
        /// </summary>
        private const int PQ_SETTINGS_THRESHOVERCURRENT_L3_MIN = 0;
        /// <summary>
        /// User Interface Max Overcurrent IL3
        /// <br></br>100A
        /// </summary>
        private const int PQ_SETTINGS_THRESHOVERCURRENT_L3_MAX = 100;
        #endregion Overcurrent IL3

        #region Overcurrent IN
        /// <summary>
        /// User Interface Min Overcurrent IN
        /// <br></br>0A
        /// </summary>
        private const int PQ_SETTINGS_THRESHOVERCURRENT_N_MIN = 0;
        /// <summary>
        /// User Interface Max Overcurrent IN
        /// <br></br>100A
        /// </summary>
        private const int PQ_SETTINGS_THRESHOVERCURRENT_N_MAX = 100;
        #endregion Overcurrent IN
        #endregion PQ settings Threshold Overcurrent

        #region PQ settings Time Thresholds
        /// <summary>
        /// User Interface Min time threshold for critical over- and undervoltage
        /// <br></br>1s (Minimum according to specification just 1s)
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHCRITOVERUNDERVOLTAGE_MIN = 1;
        /// <summary>
        /// User interface max time threshold for critical over- and undervoltage
        /// <br></br>120s
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHCRITOVERUNDERVOLTAGE_MAX = 120;

        /// <summary>
        /// User Interface Min time threshold for over- and undervoltage
        /// <br></br>1s
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHOVERUNDERVOLTAGE_MIN = 1;
        /// <summary>
        /// User interface max time threshold for over- and undervoltage
        /// <br></br>120s
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHOVERUNDERVOLTAGE_MAX = 120;

        /// <summary>
        /// User Interface Min time threshold for nominal voltage
        /// <br></br>1s
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHNOMINALVOLTAGE_MIN = 1;
        /// <summary>
        /// User interface max time threshold for nominal voltage
        /// <br></br>120s
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHNOMINALVOLTAGE_MAX = 120;

        /// <summary>
        /// User Interface Min time threshold for phase failure
        /// <br></br>1s
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHPHASEFAILURE_MIN = 1;
        /// <summary>
        /// User interface max time threshold for phase failure
        /// <br></br>600s
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHPHASEFAILURE_MAX = 600;

        /// <summary>
        /// User Interface Min time for phase angle
        /// <br></br>1s
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHPHASEANGLE_MIN = 1;
        /// <summary>
        /// User interface max time for phase angle
        /// <br></br>120s
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHPHASEANGLE_MAX = 120;

        /// <summary>
        /// User Interface Min time for overcurrent
        /// <br></br>1s
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHOVERCURRENT_MIN = 1;
        /// <summary>
        /// User interface max time for overcurrent
        /// <br></br>120s
        /// </summary>
        private const int PQ_SETTINGS_TIMETHRESHOVERCURRENT_MAX = 120;
        #endregion PQ settings Time Thresholds        

        #region EEG APL/RPC enums
        /// <summary>
        /// User Interface counterpart of EEG_APL enum
        /// </summary>
        private const int EEG_APL_MIN = 0;
        /// <summary>
        /// User Interface counterpart of EEG_APL enum
        /// </summary>
        private const int EEG_APL_MAX = 3;

        /// <summary>
        /// User Interface counterpart of EEG_RPC enum
        /// </summary>
        private const int EEG_RPC_MIN = 0;
        /// <summary>
        /// User Interface counterpart of EEG_RPC enum
        /// </summary>
        private const int EEG_RPC_MAX = 2;
        #endregion EEG APL/RPC enums

        #region FWUpdate
        /// <summary>
        /// User Interface FWUpdate Min activationTime
        /// </summary>
        private const int FW_ACTIVATIONTIME_MIN = 0;
        /// <summary>
        /// User Interface FWUpdate Max activationTime
        /// </summary>
        private const int FW_ACTIVATIONTIME_MAX = 65535;
        #endregion FWUpdate

        #region ParameterSet
        /// <summary>
        /// User Interface ParameterSet Min activationTime
        /// </summary>
        private const int PS_ACTIVATIONTIME_MIN = 0;
        /// <summary>
        /// User Interface ParameterSet Max activationTime
        /// </summary>
        private const int PS_ACTIVATIONTIME_MAX = 65535;
        #endregion ParameterSet

        #region Field Device Mapping
        /// <summary>
        /// User Interface Field Device Mapping Min deviceKey
        /// </summary>
        private const int FIELD_DEVICE_ID_MIN = 1;
        /// <summary>
        /// User Interface Field Device Mapping Max deviceKey
        /// </summary>
        private const int FIELD_DEVICE_ID_MAX = 247;
        /// <summary>
        /// User Interface Field Device Mapping Max entries
        /// </summary>
        private const int FIELD_DEVICE_ENTRIES_MAX = 22;
        #endregion Field Device Mapping

        #region Modbus Parameter
        /// <summary>
        /// User Interface GCU Address Min value
        /// </summary>
        private const int MODBUS_GCUADDRRESS_MIN = 0;
        /// <summary>
        /// User Interface GCU Address Max value
        /// </summary>
        private const int MODBUS_GCUADDRRESS_MAX = 9998;

        /// <summary>
        /// User Interface Device Address Min value
        /// </summary>
        private const int MODBUS_DEVICEADDRRESS_MIN = 0;
        /// <summary>
        /// User Interface Device Address Max value
        /// </summary>
        private const int MODBUS_DEVICEADDRRESS_MAX = 9998;

        /// <summary>
        /// User Interface Number of bits Min value
        /// </summary>
        private const int MODBUS_NUMBEROFBITS_MIN = 0;
        /// <summary>
        /// User Interface Number of bits Max value
        /// </summary>
        private const int MODBUS_NUMBEROFBITS_MAX = 2000;

        /// <summary>
        /// UI Datatype Min value
        /// </summary>
        private const int MODBUS_DATATYPE_MIN = 0;
        /// <summary>
        /// UI Datatype Max value
        /// </summary>
        private const int MODBUS_DATATYPE_MAX = 2;

        /// <summary>
        /// UI Table Min value
        /// </summary>
        private const int MODBUS_TABLE_MIN = 0;
        /// <summary>
        /// UI Table Max value
        /// </summary>
        private const int MODBUS_TABLE_MAX = 3;

        /// <summary>
        /// UI Factor Min value
        /// </summary>
        private const int MODBUS_FACTOR_MIN = -1000000;
        /// <summary>
        /// UI Factor Max value
        /// </summary>
        private const int MODBUS_FACTOR_MAX = 1000000;
        #endregion Modbus Parameter

        #region Modbus Slave IDs
        /// <summary>
        /// UI Switcher Time Min value
        /// </summary>
        private const int MODBUS_SWITCHERTIME_MIN = 2;
        /// <summary>
        /// UI Switcher Time Max value
        /// </summary>
        private const int MODBUS_SWITCHERTIME_MAX = 86400;
        #endregion Modbus Slave IDs

        #region Modbus RTU
        /// <summary>
        /// UI Response time min value
        /// </summary>
        private const int MODBUS_SERIAL_RESPONSETIME_MIN = 0;

        /// <summary>
        /// UI Response time max value
        /// </summary>
        private const int MODBUS_SERIAL_RESPONSETIME_MAX = 255;
        #endregion Modbus RTU
        
        #region File types
        /// <summary>
        /// file extension for XML files
        /// </summary>
        private const string FILETYPE_XML = ".xml";
        /// <summary>
        /// file extension for CSV files
        /// </summary>
        private const string FILETYPE_CSV = ".csv";
        #endregion File types

        #region XML Characters
        /// <summary>
        /// starting characters for HEX
        /// </summary>
        private const string HEXSTART = "0x";
        #endregion XML Characters

        #region XML tags
        #region Tag ServerID

        /// <summary>
        /// default tag for ServerID
        /// </summary>
        private const string SERVERID_TAG_DEFAULT = "<ServerId Value=\"0xFFFFFFFFFFFF\" />";

        /// <summary>
        /// openMessage tag closing for ServerID
        /// </summary>
        private const string SERVERID_TAG_TEMPLATE = "<ServerId Value=\"{0}\" />";

        #endregion Tag ServerID

        #region Tag PW
        /// <summary>
        /// openMessage tag closing for PassWord
        /// </summary>
        private const string PASSWORD_TAG_TEMPLATE = "<PassWord Value=\"\\{0}\" />";
        #endregion Tag PW

        #region Tag SML
        /// <summary>
        /// message starting tag
        /// </summary>
        private const string SML_MESSAGETAG_OPEN = "<_SML_Message>";

        /// <summary>
        /// message ending tag
        /// </summary>
        private const string SML_MESSAGETAG_CLOSE = "</_SML_Message>";

        /// <summary>
        /// message content is a openRequest
        /// </summary>
        private const string SML_OPENREQUEST = "<OpenRequest>";

        /// <summary>
        /// message content is a setProcParameterRequest
        /// </summary>
        private const string SML_SETPROCPARAMETERREQUEST = "<SetProcParameterRequest>";

        /// <summary>
        /// message content is a closeRequest
        /// </summary>
        private const string SML_CLOSEREQUEST = "<CloseRequest>";
        #endregion Tag SML

        #region Tag TransactionID
        /// <summary>
        /// default tag for message content
        /// </summary>
        private const string TRANSACTIONID_TAG_DEFAULT_OPEN = "<TransactionId";

        /// <summary>
        /// default tag for message content
        /// </summary>
        private const string TRANSACTIONID_TAG_DEFAULT = "<TransactionId Value=\"0x0000\" />";

        /// <summary>
        /// sets specific tag of the message content
        /// </summary>
        private const string TRANSACTIONID_TAG_TEMPLATE = "<TransactionId Value=\"0x{0}\" />";

        #endregion Tag TransactionID

        #endregion XML tags

        #region Readout Blocks
        /// <summary>
        /// Count of all blocks of the block readout for TelvolorS750 parameters 
        /// </summary>
        private const int PARAMETERSET_COUNT_BLOCK1 = 11;

        /// <summary>
        /// Count of all blocks of the block readout for TelvolorS750 parameters 
        /// </summary>
        private const int PARAMETERSET_COUNT_BLOCK2 = 21;

        /// <summary>
        /// Count of all blocks of the block readout for TelvolorS750 parameters 
        /// </summary>
        private const int PARAMETERSET_COUNT_BLOCK3 = 9;

        /// <summary>
        /// Count of all parameters of the block readout
        /// </summary>
        private const int PARAMETERSET_COUNT_ALL = 41;

        #endregion Readout Blocks

        #endregion private constants


        #region private variables
        /// <summary>
        /// used to handle ongoing process if progress bar exists
        /// </summary>
        private DlgProgress progressDialog;

        /// <summary>
        /// set by the progress dialog's cancel button, read and reset by the worker threads
        /// </summary>
        private static volatile bool CanceledByUser = false;

        /// <summary>
        /// indicates that the columns of the MDP table have been created
        /// </summary>
        private volatile bool HeadersSet = false;

        private delegate void updateProgressDialogDelegate(string savePath, string progressText, string progress, string progressEnd, string progressInPercent);
        private delegate void writeParameterBlockEntryDelegate(string name, object value);
        private delegate void createParameterSetTableDelegate();
        private delegate void SetProfileHeadersDelegate(GetProfilePackResponse response);
        private delegate void writeProfileEntriesDelegate(GetProfilePackResponse response);
        private delegate void ReadModbusFieldDeviceMappingDelegate();

        /// <summary>
        /// used to handle counter for PSRead
        /// </summary>
        private int PSReadCounter;

        /// <summary>
        /// used to handle blockwisely readout counter for PSRead
        /// </summary>
        private int PSReadCounterBlockwise;

        /// <summary>
        /// Handles ongoing worker thread cancellation request
        /// </summary>
        public static void CancelWorker()
        {
            CanceledByUser = true;
        }
        #endregion private variables

        #region form controls
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.SplitContainer splitContainerConfiguration;
        private System.Windows.Forms.TreeView treeViewConfiguration;
        private System.Windows.Forms.ToolStripMenuItem menuCategoryFile;
        private System.Windows.Forms.ToolStripMenuItem menuCategoryTools;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools_Options;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools_Help;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools_About;
        private System.Windows.Forms.ToolStripMenuItem menuCategoryCommunication;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_FWUpdate;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_ParameterSet;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_FWUpdate_Download;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_FWUpdate_Activation;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_ParameterSet_Download;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_ParameterSet_Activation;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_FWUpdate_EventLog;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_ParameterSet_Read;
        private System.ComponentModel.BackgroundWorker backgroundWorkerMDP;
        private System.ComponentModel.BackgroundWorker backgroundWorkerPSWrite;
        private System.ComponentModel.BackgroundWorker backgroundWorkerPSRead;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFWWrite;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_RestartDevice;
        private System.Windows.Forms.ToolStripMenuItem menuCategoryModbus;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFDMappingWrite;
        private System.Windows.Forms.ToolStripMenuItem fieldDeviceMappingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemModbusFieldDeviceMapping_Read;
        private System.Windows.Forms.ToolStripMenuItem menuItemModbusFieldDeviceMapping_Write;
        private System.Windows.Forms.ToolStripMenuItem modbusParameterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemModbusParameters_Read;
        private System.Windows.Forms.ToolStripMenuItem menuItemModbusParameters_Write;
        private System.Windows.Forms.ToolStripMenuItem menuItemModbus_RTU;
        private System.Windows.Forms.ToolStripMenuItem menuItemModbus_RTU_SerialCommunication_Read;
        private System.Windows.Forms.ToolStripMenuItem menuItemModbus_RTU_SerialCommunication_Write;
        private System.Windows.Forms.ToolStripMenuItem menuItemModbusFieldDeviceMapping_Delete;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_FWUpdate_Batch;
        private System.ComponentModel.BackgroundWorker backgroundWorkerMultipleFWWrite;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_TCP;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_TCP_IPMode_Read;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_TCP_IPMode_Write;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_TCP_StaticIP_Read;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_TCP_StaticIP_Write;
        private System.Windows.Forms.ToolStripMenuItem menuItemCommunication_ParameterSet_Batch;
        private System.ComponentModel.BackgroundWorker backgroundWorkerMultiplePSWrite;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion form controls

        #region treeview
        /// <summary>
        /// treeview selected node for readout in contextual menu
        /// </summary>
        private TreeNode selectedNode = null;

        /// <summary>
        /// used by UI to indicate content has been loaded (before call of all treeViewConfiguration_Those functions)
        /// </summary>
        private volatile bool DlgMainLoaded = false;

        /// <summary>
        /// used by function to handover to treeViewConfiguration
        /// </summary>
        private volatile string ExportFileText = "";
        #endregion treeview


        /// <summary>
        /// main dialog of NorroRo
        /// </summary>
        public DlgMain()
        {
            InitializeComponent();

            this.Text = AssemblyTitle;

            this.Width = Settings.Instance.WindowWidth;
            this.Height = Settings.Instance.WindowHeight;
            splitContainerConfiguration.SplitterDistance = Settings.Instance.TreeViewWidth;           
            DlgMainLoaded = true;
        }

        #region local equipment
        /// <summary>
        /// returns application title from assembly info
        /// </summary>
        /// <returns></returns>
        public String AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }
        #endregion local equipment

        #region DlgMain menu functions
        /// <summary>
        /// function opens a new form with connection settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemTools_Options_Click(object sender, EventArgs e)
        {
            new DlgOptions().ShowDialog();
        }

        /// <summary>
        /// opens a dialog box with help for user guidance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemTools_Help_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Properties.Resources.msg_Help, Properties.Resources.msg_Info, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// opens a dialog box with info about this software
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemTools_About_Click(object sender, EventArgs e)
        {
            new DlgAbout().ShowDialog();
        }
        #endregion DlgMain menu functions

        #region DlgMain menu Communication - FW Update - Download
        /// <summary>
        /// prepares the write of firmware data to the Telvolor S750 device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemCommunication_FWUpdate_Download_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialogFWUpdate = new OpenFileDialog();
                openFileDialogFWUpdate.Filter = Properties.Resources.file_xml;

                DialogResult res = openFileDialogFWUpdate.ShowDialog();
                if (res == DialogResult.OK)
                {
                    string path = openFileDialogFWUpdate.FileName;
                    try
                    {
                        if (path.EndsWith(DlgMain.FILETYPE_XML))
                        {
                            //READ
                            StreamReader reader = System.IO.File.OpenText(path);
                            string text = reader.ReadToEnd();
                            reader.Close();

                            //HANDLE
                            #region handle tags
                            //split into subtexts (tag limitation indicator)
                            string[] separator = new string[] { DlgMain.SML_MESSAGETAG_OPEN };
                            //list of subtexts without filter (list for whole script -> maximum line length prohibited)
                            List<string> TargetSubText = new List<string>();
                            //list of subtexts with filter (list of different writing elements -> maximum line length prohibited)
                            List<string> OutList = new List<string>();
                            //begin trim
                            text = text.Remove(0, text.IndexOf(DlgMain.SML_MESSAGETAG_CLOSE));
                            text = text.Remove(0, text.IndexOf(DlgMain.SML_MESSAGETAG_OPEN));
                            text = text.Remove(text.LastIndexOf(DlgMain.SML_MESSAGETAG_CLOSE));
                            text = text.Remove(text.LastIndexOf(DlgMain.SML_MESSAGETAG_CLOSE) + DlgMain.SML_MESSAGETAG_CLOSE.Length);
                            //split text in a list with text elements of several '_SML_Message' texts
                            TargetSubText = text.Split(separator, StringSplitOptions.None).ToList();
                            //remove '_SML_Message' text because order in SML protocol is 'transactionId','groupNo','abortOnError','messageBody','crc16','endOfSmlMessage'. The first string after split in the former order is empty.
                            TargetSubText.RemoveAt(0);
                            //handover packages to the communication side
                            int transactionID = 2;
                            int i;

                            try
                            {
                                for (int j = 0; j < TargetSubText.Count; j += Settings.Instance.FWBlocksCount)
                                {
                                    TargetSubText[j] = SML_MESSAGETAG_OPEN + TargetSubText[j];
                                    i = TargetSubText[j].IndexOf(TRANSACTIONID_TAG_DEFAULT_OPEN);
                                    TargetSubText[j] = TargetSubText[j].Remove(i, TRANSACTIONID_TAG_DEFAULT.Length);
                                    TargetSubText[j] = TargetSubText[j].Insert(i, String.Format(TRANSACTIONID_TAG_TEMPLATE, transactionID.ToString("X4")));
                                    TargetSubText[j] = TargetSubText[j].Replace(SERVERID_TAG_DEFAULT, String.Format(SERVERID_TAG_TEMPLATE, Settings.Instance.ServerID_Access));
                                    if (Settings.Instance.PW_Access != "")
                                    {
                                        i = TargetSubText[j].IndexOf(String.Format(SERVERID_TAG_TEMPLATE, Settings.Instance.ServerID_Access));
                                        i += String.Format(SERVERID_TAG_TEMPLATE, Settings.Instance.ServerID_Access).Length;
                                        TargetSubText[j] = TargetSubText[j].Insert(i, "\n" + String.Format(PASSWORD_TAG_TEMPLATE, Settings.Instance.PW_Access));
                                    }
                                    //decrease transaction ID
                                    transactionID--;
                                    _SML_Message messageToErase = _SML_Message.Build_OpenRequest(transactionID);
                                    //2x because message number increased
                                    transactionID++;
                                    transactionID++;
                                    //insert servid
                                    TargetSubText[j] = TargetSubText[j].Replace(SERVERID_TAG_DEFAULT, String.Format(SERVERID_TAG_TEMPLATE, Settings.Instance.ServerID_Access));
                                    //insert Open Request as first message
                                    TargetSubText[j] = _SML_Message.Serialize(messageToErase) + Environment.NewLine + Environment.NewLine + TargetSubText[j];
                                    //write multiple messages (usually 3)
                                    for (int k = 1; k + j < j + Settings.Instance.FWBlocksCount && k + j < TargetSubText.Count; k++)
                                    {
                                        TargetSubText[k + j] = SML_MESSAGETAG_OPEN + TargetSubText[k + j];
                                        i = TargetSubText[k + j].IndexOf(TRANSACTIONID_TAG_DEFAULT_OPEN);
                                        TargetSubText[k + j] = TargetSubText[k + j].Remove(i, TRANSACTIONID_TAG_DEFAULT.Length);
                                        TargetSubText[k + j] = TargetSubText[k + j].Insert(i, String.Format(TRANSACTIONID_TAG_TEMPLATE, transactionID.ToString("X4")));
                                        TargetSubText[k + j] = TargetSubText[k + j].Replace(SERVERID_TAG_DEFAULT, String.Format(SERVERID_TAG_TEMPLATE, Settings.Instance.ServerID_Access));
                                        if (Settings.Instance.PW_Access != "")
                                        {
                                            i = TargetSubText[k + j].IndexOf(String.Format(SERVERID_TAG_TEMPLATE, Settings.Instance.ServerID_Access));
                                            i += String.Format(SERVERID_TAG_TEMPLATE, Settings.Instance.ServerID_Access).Length;
                                            TargetSubText[k + j] = TargetSubText[k + j].Insert(i, "\n" + String.Format(PASSWORD_TAG_TEMPLATE, Settings.Instance.PW_Access));
                                        }
                                        //increase transaction ID
                                        transactionID++;
                                        TargetSubText[j] += Environment.NewLine + Environment.NewLine + TargetSubText[k + j];
                                    }
                                    messageToErase = _SML_Message.Build_CloseRequest(transactionID);
                                    //2x because message number increased
                                    transactionID++;
                                    transactionID++;
                                    //insert Close Request as last message
                                    TargetSubText[j] += _SML_Message.Serialize(messageToErase);
                                    //build package
                                    OutList.Add(SML_LibInterface.XMLToPDU(TargetSubText[j]));
                                }
                            }
                            catch
                            {
                                throw new ArgumentException();
                            }
                            #endregion

                            //WRITE
                            try
                            {
                                //asynchronous call of the background worker, handover parameters
                                backgroundWorkerFWWrite.RunWorkerAsync(OutList);
                                //init progress dialog (title, text, listen, each listbox-entry length)
                                #region initProgressDialog
                                if (OutList.Count == 1)
                                {
                                    initializeProgressDialog(Properties.Resources.progress_Title_fw_Write, Properties.Resources.progress_fw_Write_OnePart, false, OutList.Count.ToString());
                                }
                                else
                                {
                                    initializeProgressDialog(Properties.Resources.progress_Title_fw_Write, "", false, OutList.Count.ToString());
                                }
                                #endregion initProgressDialog
                            }
                            catch
                            {
                                MessageBox.Show(Properties.Resources.msg_WriteFailed_fw, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            throw new ArgumentException();
                        }
                    }
                    catch (ArgumentException)
                    {
                        MessageBox.Show(Properties.Resources.msg_IncompatibleFile_fw, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception exp)
            {
                //Show Error message
                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                //Write Error in logfile
                WriteExceptionToLogFile(exp);

            }
        }

        /// <summary>
        /// prepares the write of media data package containing firmware data to the Telvolor S750 device as well as the list of media device IDs to include those package
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemCommunication_FWUpdate_Batch_Click(object sender, EventArgs e)
        {
            try
            {
                if (Settings.Instance.ComChannel == Properties.Resources.settings_Ethernet)
                {
                    OpenFileDialog openFileDialogFWUpdateBatch = new OpenFileDialog();
                    openFileDialogFWUpdateBatch.Filter = Properties.Resources.file_xml;

                    DialogResult res = openFileDialogFWUpdateBatch.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        string path = openFileDialogFWUpdateBatch.FileName;
                        try
                        {
                            if (path.EndsWith(DlgMain.FILETYPE_XML))
                            {
                                //READ
                                StreamReader reader = System.IO.File.OpenText(path);
                                string text = reader.ReadToEnd();
                                reader.Close();

                                //HANDLE
                                text = SML_LibInterface.XMLToPDU(text);

                                //asynchronous call of the background worker, handover parameters
                                backgroundWorkerMultipleFWWrite.RunWorkerAsync(text);
                                //init progress dialog (title, text, listen, each listbox-entry length)
                                initializeProgressDialog(Properties.Resources.progress_Title_fw_MultipleWrite, Properties.Resources.progress_fw_MultipleWrites_Prepare, false, "");
                            }
                            else
                            {
                                throw new ArgumentException();
                            }
                        }
                        catch (ArgumentException)
                        {
                            MessageBox.Show(Properties.Resources.msg_IncompatibleFile_fw, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.msg_Attention_COM, Properties.Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception exp)
            {
                //Show Error message
                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                //Write Error in logfile
                WriteExceptionToLogFile(exp);

            }
        }
        #endregion DlgMain menu Communication - FW Update - Download
    }
}
