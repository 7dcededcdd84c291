/*
 * Reads a device's parameter set one value at a time on a background worker and writes it to a
 * file as three SML download requests. The three blocks run in a fixed order. Each one starts with
 * an open request, gathers one SetProcParameterRequest per value, ends with a close request, and
 * is then renumbered, encoded to a PDU and wrapped in a download request for its block. The Read
 * helpers all follow one pattern: advance progress, query the value, append the request, then show
 * the value in the parameter table on the UI thread. Cancellation is checked through the shared
 * CanceledByUser flag before each value, and the file is written only after all three blocks
 * finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Xml.Serialization;
using NorroRo.SML_Communication;
using NorroRo.Properties;

namespace NorroRo.GUI {
    public partial class DlgMain : Form {

        /// <summary>
        /// Background Worker reading the parameter set from the device in 3 SML blocks (each enclosed by open and close message)
        /// and writing the resulting SetProcParameterRequests for the download into the given file.
        /// </summary>
        /// <param name="sender"> Sender of the event Do_Work, not used </param>
        /// <param name="e">
        /// Provided Arguments; the file name is passed as argument, the operation result is returned in e.Result
        /// </param>
        private void backgroundWorkerPSRead_DoWork(object sender, DoWorkEventArgs e) {
            try {
                // The caller passes the target file name as the worker argument, so the cast fails
                // and lands in the catch below if anything other than a string is passed.
                string psReadFileName = (string)e.Argument;
                // Holds the messages of the block being built. It is reassigned to the download
                // wrapper list after each block, so later blocks start from that list after it is
                // cleared.
                List<_SML_Message> parameterSetBlock = new List<_SML_Message>();
                // Hex PDU text of block one. It is later embedded as the value of the block one
                // download request.
                string logFileStringBlock1 = "";
                // Hex PDU text of block two. The third block reuses this variable for its own PDU
                // after block two's download request has been built.
                string logFileStringBlock2 = "";
                ulong defaultOutputSetting = 0;
                // Collects the serialized XML of all three download requests, separated by blank
                // lines. This text is what finally goes into the file.
                string logFileStringBlock3 = "";
                string OperationResult = "";
                // Resets the overall progress counter and the cancel flag before the run, so a
                // previous cancelled or finished run does not affect this one.
                PSReadCounter = 0;
                CanceledByUser = false;

                
                // The table is created before any value is read, because every Read helper writes
                // a row into it. Controls may only be touched on the thread that created them, so
                // from the worker thread the call is marshalled through Invoke.
                if (splitContainerConfiguration.InvokeRequired) {
                    createParameterSetTableDelegate del = createParameterSetTable;
                    this.Invoke(del);
                }
                else {
                    createParameterSetTable();
                }
                
                //COMMUNICATION CONFIGURATION PARAMETER BLOCK 
                PSReadCounterBlockwise = 0;
                // Each block opens with its own open request. Its transaction id is overwritten
                // later by the renumbering loop.
                parameterSetBlock.Add(_SML_Message.Build_OpenRequest());

                //SoftstartStartConditionNumPhases
                if (!CanceledByUser) {
                    // Before each value the cancel flag is checked. On cancel the method returns
                    // immediately with the cancel message, so no file is written and the partly
                    // built blocks are discarded.
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK1,
                        Resources.tbl_Softstart_StartConditionNumPhases,
                        Resources.node_r_fim_Softstart_StartConditionNumPhases_OBIS);
                }
                else {
                    // Returning here leaves e.Result as the cancel text. The success message and
                    // file name are never set on this path.
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }

                //SoftstartStartConditionVoltageLevel
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK1,
                        Resources.tbl_Softstart_StartConditionVoltageLevel,
                        Resources.node_r_fim_Softstart_StartConditionVoltageLevel_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //OutputEncoding
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK1,
                        Resources.node_r_fim_OutputEncoding_Text,
                        Resources.node_r_fim_OutputEncoding_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //EEGAPLDefault
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK1,
                        Resources.tbl_EEG_APLDefault,
                        Resources.node_r_fim_EEG_APLDefault_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //EEGRPCDefault
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK1,
                        Resources.tbl_EEG_RPCDefault,
                        Resources.node_r_fim_EEG_RPCDefault_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //SoftstartFixedDelay
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK1,
                        Resources.tbl_Softstart_FixedDelay,
                        Resources.node_r_fim_Softstart_FixedDelay_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //SoftstartRandomDelay
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK1,
                        Resources.tbl_Softstart_RandomDelay,
                        Resources.node_r_fim_Softstart_RandomDelay_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //EEGSoftstartFirstAPL
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock, 
                        PARAMETERSET_COUNT_BLOCK1,
                        Resources.tbl_EEG_SoftstartFirstAPL,
                        Resources.node_r_fim_EEG_SoftstartFirstAPL_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //EEGSoftstartRPC
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK1,
                        Resources.tbl_EEG_SoftstartRPC,
                        Resources.node_r_fim_EEG_SoftstartRPC_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //DefaultStatusOutput
                if (!CanceledByUser) {
                    // The default status output is handled inline rather than through
                    // ReadUInt64Parameter, because it is shown in hex instead of as a plain
                    // number.
                    updatePSReadProgress(Resources.progress_ps_Read, PARAMETERSET_COUNT_BLOCK1);
                    // The value is read from the device synchronously on this worker thread. Any
                    // communication failure throws and is handled by the catch at the end.
                    defaultOutputSetting = GetUInt64SMLValue(Resources.node_r_fim_bin_DefaultStatusOutput_OBIS);

                    // Only the element at index 1 of the returned list is added, because the block
                    // supplies its own open and close requests.
                    parameterSetBlock.Add(
                        _SML_Message.Build_SetProcParameterRequest(
                            Resources.node_r_fim_bin_DefaultStatusOutput_OBIS,
                            defaultOutputSetting)[1]);

                    if (splitContainerConfiguration.InvokeRequired) {
                        writeParameterBlockEntryDelegate del = writeParameterBlockEntry;
                        // X2 pads to at least two hex digits. A value of 5 is shown as 0x05, while
                        // 0x1A3 keeps all three digits and shows as 0x1A3.
                        this.Invoke(del, Resources.tbl_InitialOutputSetting, String.Format("0x{0:X2}", defaultOutputSetting));
                    }
                    else {
                        writeParameterBlockEntry(Resources.tbl_InitialOutputSetting, String.Format("0x{0:X2}", defaultOutputSetting));
                    }
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //SoftstartOutputCombinations
                if (!CanceledByUser) {
                    // The output combinations are read as a string, so ReadStringParameter is
                    // used. It is the last value of block one.
                    ReadStringParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK1,
                        Resources.tbl_SoftstartCombinations,
                        Resources.node_r_fim_bin_SoftstartOutputCombinations_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                // The close request ends block one. Block one then holds 13 messages: the open
                // request, 11 values and the close request.
                parameterSetBlock.Add(_SML_Message.Build_CloseRequest());

                //REASSIGNMENT OF THE SERVER ID TO DEFAULT 
                SetServerIDDefault(parameterSetBlock);

                // Renumbers every message of the block in order, starting at 1, and overwrites
                // whatever ids the builders assigned.
                for (int counter = 0; counter < parameterSetBlock.Count; counter++) {
                    // The counter is formatted as hex with at least two digits. Index 0 becomes
                    // 01, index 12 (the close request of block one) becomes 0D, and a 256th
                    // message would get the three-digit id 100.
                    parameterSetBlock[counter].TransactionId.Value = HEXSTART + (counter + 1).ToString("X2");
                }
                
                // The renumbered block is serialized to XML and then converted to a PDU hex
                // string. The server id and the transaction ids must already be set at this point,
                // because they become part of that PDU.
                logFileStringBlock1 = HEXSTART + SML_LibInterface.XMLToPDU(_SML_Message.SerializeList(parameterSetBlock));

                // Wraps the whole block-one PDU as a single value addressed to the download OBIS
                // code and the block one OBIS code. Here the entire returned list is kept, not
                // only element 1.
                parameterSetBlock =
                    _SML_Message.Build_SetProcParameterRequest(
                        Resources.ps_Download_OBIS,
                        Resources.ps_Download_Block1_OBIS,
                        logFileStringBlock1);

                // The wrapper messages get the default server id as well, because they are
                // serialized separately from the inner block.
                SetServerIDDefault(parameterSetBlock);

                // The XML of the wrapper, rather than the inner PDU, is what gets saved. Two
                // newlines separate it from the next block.
                logFileStringBlock3 += _SML_Message.SerializeList(parameterSetBlock);
                logFileStringBlock3 += Environment.NewLine;
                logFileStringBlock3 += Environment.NewLine;


                // Clears the wrapper list that parameterSetBlock now refers to. The block-one XML
                // has already been captured as text, so nothing is lost.
                parameterSetBlock.Clear();

                //SECOND COMMUNICATION CONFIGURATION PARAMETER BLOCK 
                PSReadCounterBlockwise = 0;
                // Block two restarts the per-block progress counter and opens with its own open
                // request.
                parameterSetBlock.Add(_SML_Message.Build_OpenRequest());

                //ThreshOvervoltage
                if (!CanceledByUser) {
                    // Voltage thresholds are child entries under the current-quality settings
                    // node. They are read as signed period values and written back with the
                    // voltage scaler and unit.
                    ReadIntChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2,
                        Resources.uc_pq_Settings_ThreshOvervoltage,
                        Resources.node_r_pq_SettingsCurrentQuality_OBIS,
                        Resources.node_w_pq_Settings_ThreshOvervoltage_OBIS,
                        PQ_SETTINGS_THRESHVOLTAGES_SCALER,
                        PQ_SETTINGS_THRESHVOLTAGES_SMLUNIT);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //ThreshCritOvervoltage
                if (!CanceledByUser) {
                    ReadIntChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Settings_ThreshCritOvervoltage,
                        Resources.node_r_pq_SettingsCurrentQuality_OBIS,
                        Resources.node_w_pq_Settings_ThreshCritOvervoltage_OBIS,
                        PQ_SETTINGS_THRESHVOLTAGES_SCALER,
                        PQ_SETTINGS_THRESHVOLTAGES_SMLUNIT);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //ThreshUndervoltage
                if (!CanceledByUser) {
                    ReadIntChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Settings_ThreshUndervoltage,
                        Resources.node_r_pq_SettingsCurrentQuality_OBIS,
                        Resources.node_w_pq_Settings_ThreshUndervoltage_OBIS,
                        PQ_SETTINGS_THRESHVOLTAGES_SCALER,
                        PQ_SETTINGS_THRESHVOLTAGES_SMLUNIT);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //ThreshCritUndervoltage
                if (!CanceledByUser) {
                    ReadIntChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Settings_ThreshCritUndervoltage,
                        Resources.node_r_pq_SettingsCurrentQuality_OBIS,
                        Resources.node_w_pq_Settings_ThreshCritUndervoltage_OBIS,
                        PQ_SETTINGS_THRESHVOLTAGES_SCALER,
                        PQ_SETTINGS_THRESHVOLTAGES_SMLUNIT);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //ThreshPhaseFailure
                if (!CanceledByUser) {
                    ReadIntChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Settings_ThreshPhaseFailure,
                        Resources.node_r_pq_SettingsCurrentQuality_OBIS,
                        Resources.node_w_pq_Settings_ThreshPhaseFailure_OBIS,
                        PQ_SETTINGS_THRESHVOLTAGES_SCALER,
                        PQ_SETTINGS_THRESHVOLTAGES_SMLUNIT);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //TimeThreshCritOverUndervoltage
                if (!CanceledByUser) {
                    // Time thresholds go through ReadUInt64ChildParameter with unit -1. That
                    // selects the overload without scaler and unit, so the -1 scaler is not passed
                    // on.
                    ReadUInt64ChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Settings_TimeThreshCritOverUndervoltage,
                        Resources.node_r_pq_SettingsCurrentQuality_OBIS,
                        Resources.node_w_pq_Settings_TimeThreshCritOverUndervoltage_OBIS,
                        -1,                   // Scaling Factor 10^x (-1 because Seconds in 800xA, SML Period format has "Factor = 0" so the value is in Duration=seconds)
                        -1);                  // No SML Unit needed, timespan is handled as [s] within OPC, not in Period but in Duration format
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //TimeThreshOverUndervoltage
                if (!CanceledByUser) {
                    ReadUInt64ChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Settings_TimeThreshOverUndervoltage,
                        Resources.node_r_pq_SettingsCurrentQuality_OBIS,
                        Resources.node_w_pq_Settings_TimeThreshOverUndervoltage_OBIS,
                        -1,                   // Scaling Factor 10^x (-1 because Seconds in 800xA, SML Period format has "Factor = 0" so the value is in Duration=seconds)
                        -1);                  // No SML Unit needed, timespan is handled as [s] within OPC, not in Period but in Duration format
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //TimeThreshNominalVoltage
                if (!CanceledByUser) {
                    ReadUInt64ChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Settings_TimeThreshNominalVoltage,
                        Resources.node_r_pq_SettingsCurrentQuality_OBIS,
                        Resources.node_w_pq_Settings_TimeThreshNominalVoltage_OBIS,
                        -1,                   // Scaling Factor 10^x (-1 because Seconds in 800xA, SML Period format has "Factor = 0" so the value is in Duration=seconds)
                        -1);                  // No SML Unit needed, timespan is handled as [s] within OPC, not in Period but in Duration format
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //TimeThreshPhaseFailure
                if (!CanceledByUser) {
                    ReadUInt64ChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Settings_TimeThreshPhaseFailure,
                        Resources.node_r_pq_SettingsCurrentQuality_OBIS,
                        Resources.node_w_pq_Settings_TimeThreshPhaseFailure_OBIS,
                        -1,                   // Scaling Factor 10^x (-1 because Seconds in 800xA, SML Period format has "Factor = 0" so the value is in Duration=seconds)
                        -1);                  // No SML Unit needed, timespan is handled as [s] within OPC, not in Period but in Duration format
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }

                //ThreshPhaseAngles
                List<string> obisCodesPhaseAngles = new List<string>();
                // The four lists are filled in parallel by ReadPhaseAngleParameter, one entry per
                // angle. Index i in each list describes the same angle.
                List<long> phaseAngles = new List<long>();
                List<int> scalers = new List<int>();
                //SML_UNIT_PHASE_ANGLE Type is not known by the SML XML ID tag list, but still selected to initiate demand for degree conversion with OPC server export
                List<int> SMLUnits = new List<int>();
                
                // The six phase angles are not appended one by one. Their values, child OBIS
                // codes, scalers and units are collected first, and a single request is added
                // after the sixth read.
                if (!CanceledByUser) {
                    ReadPhaseAngleParameter(
                        Resources.uc_pq_PhaseAngles_ThreshIL1UL1_UpperLimit,
                        Resources.node_w_pq_Settings_ThreshPhaseAngleIL1UL1_UpperLimit_OBIS,
                        0,
                        phaseAngles,
                        obisCodesPhaseAngles,
                        scalers,
                        SMLUnits);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }

                if (!CanceledByUser) {
                    // The counter argument must equal the number of angles already read, 0 to 5 in
                    // this order. The helper uses it to index the value it just appended for
                    // display.
                    ReadPhaseAngleParameter(
                        Resources.uc_pq_PhaseAngles_ThreshIL1UL1_LowerLimit,
                        Resources.node_w_pq_Settings_ThreshPhaseAngleIL1UL1_LowerLimit_OBIS,
                        1,
                        phaseAngles,
                        obisCodesPhaseAngles,
                        scalers,
                        SMLUnits);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                if (!CanceledByUser) {
                    ReadPhaseAngleParameter(
                        Resources.uc_pq_PhaseAngles_ThreshIL2UL2_UpperLimit,
                        Resources.node_w_pq_Settings_ThreshPhaseAngleIL2UL2_UpperLimit_OBIS,
                        2,
                        phaseAngles,
                        obisCodesPhaseAngles,
                        scalers,
                        SMLUnits);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                if (!CanceledByUser) {
                    ReadPhaseAngleParameter(
                        Resources.uc_pq_PhaseAngles_ThreshIL2UL2_LowerLimit,
                        Resources.node_w_pq_Settings_ThreshPhaseAngleIL2UL2_LowerLimit_OBIS,
                        3,
                        phaseAngles,
                        obisCodesPhaseAngles,
                        scalers,
                        SMLUnits);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                if (!CanceledByUser) {
                    ReadPhaseAngleParameter(
                        Resources.uc_pq_PhaseAngles_ThreshIL3UL3_UpperLimit,
                        Resources.node_w_pq_Settings_ThreshPhaseAngleIL3UL3_UpperLimit_OBIS,
                        4,
                        phaseAngles,
                        obisCodesPhaseAngles,
                        scalers,
                        SMLUnits);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                if (!CanceledByUser) {
                    ReadPhaseAngleParameter(
                        Resources.uc_pq_PhaseAngles_ThreshIL3UL3_LowerLimit,
                        Resources.node_w_pq_Settings_ThreshPhaseAngleIL3UL3_LowerLimit_OBIS,
                        5,
                        phaseAngles,
                        obisCodesPhaseAngles,
                        scalers,
                        SMLUnits);

                    // One request under the phase angle node carries all six collected angles.
                    // Cancelling between any two angle reads therefore adds no angle request at
                    // all.
                    parameterSetBlock.Add(
                        _SML_Message.Build_SetProcParameterRequest(
                            Resources.node_r_pq_ThreshPhaseAngles_OBIS,
                            obisCodesPhaseAngles,
                            phaseAngles,
                            scalers,
                            SMLUnits)[1]);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                /*
                 * instead of reading an single item out of a 2-dimensional SML List of ComposedCosemObject elements, 
                 * here a Vector ("either6Values") containing 6 angles is written within one separate SetProcParameterRequest. 
                 * This XML Tag is not in the official ID list of SML OBIS XML Tags, but the full description is given in 
                 * IEC-Standard PDF http://webstore.iec.ch/preview/info_iec62056-6-1{ed1.0}en.pdf
                 * SML_THRESH_PHASE_ANGLE_LIST = (OBIS) [0(OBIS)] (*n [ (OBIS) x108E(Int32-Period1 <=> Node) ] [ (OBIS) x108F(Int32-Period2<=> Child) & f-801c(Typ/Scaler) <=> Unit)]) ;
                 */

                //ThreshOvercurrentL1
                if (!CanceledByUser) {
                    // Overcurrent thresholds are unsigned period child values under the
                    // overcurrent node, written with the current scaler and unit.
                    ReadUInt64SMLPeriodChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Overcurrent_ThreshL1,
                        Resources.node_r_pq_ThreshOvercurrents_OBIS,
                        Resources.node_w_pq_ThreshOvercurrent_L1_OBIS,
                        PQ_SETTINGS_THRESHCURRENTS_SCALER,
                        PQ_SETTINGS_THRESHCURRENTS_SMLUNIT);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //ThreshOvercurrentL2
                if (!CanceledByUser) {
                    ReadUInt64SMLPeriodChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Overcurrent_ThreshL2,
                        Resources.node_r_pq_ThreshOvercurrents_OBIS,
                        Resources.node_w_pq_ThreshOvercurrent_L2_OBIS,
                        PQ_SETTINGS_THRESHCURRENTS_SCALER,
                        PQ_SETTINGS_THRESHCURRENTS_SMLUNIT);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //ThreshOvercurrentL3
                if (!CanceledByUser) {
                    ReadUInt64SMLPeriodChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Overcurrent_ThreshL3,
                        Resources.node_r_pq_ThreshOvercurrents_OBIS,
                        Resources.node_w_pq_ThreshOvercurrent_L3_OBIS,
                        PQ_SETTINGS_THRESHCURRENTS_SCALER,
                        PQ_SETTINGS_THRESHCURRENTS_SMLUNIT);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //ThreshOvercurrentN
                if (!CanceledByUser) {
                    ReadUInt64SMLPeriodChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Overcurrent_ThreshN,
                        Resources.node_r_pq_ThreshOvercurrents_OBIS,
                        Resources.node_w_pq_ThreshOvercurrent_N_OBIS,
                        PQ_SETTINGS_THRESHCURRENTS_SCALER,
                        PQ_SETTINGS_THRESHCURRENTS_SMLUNIT);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }

                //TimeThreshPhaseAngle_Read
                if (!CanceledByUser) {
                    // The phase angle time threshold is a child of the phase angle node and is
                    // written as its own request, separately from the combined six-angle request
                    // above.
                    ReadUInt64ChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_PhaseAngles_TimeThresh,
                        Resources.node_r_pq_ThreshPhaseAngles_OBIS,
                        Resources.node_w_pq_Settings_TimeThreshPhaseAngle_OBIS,
                        -1,          // Scaling Factor 10^x (-1 because Seconds in 800xA, SML Period format has "Factor = 0" so the value is in Duration=seconds)
                        -1);            // No SML Unit needed, timespan is handled as [s] within OPC, not in Period but in Duration format
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //TimeThreshOvercurrent_Read
                if (!CanceledByUser) {
                    ReadUInt64ChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK2, 
                        Resources.uc_pq_Overcurrent_TimeThresh,
                        Resources.node_r_pq_ThreshOvercurrents_OBIS,
                        Resources.node_w_pq_TimeThreshOvercurrent_OBIS,
                        -1,          // Scaling Factor 10^x (-1 because Seconds in 800xA, SML Period format has "Factor = 0" so the value is in Duration=seconds)
                        -1);            // No SML Unit needed, timespan is handled as [s] within OPC, not in Period but in Duration format
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                
                // Block two then has 18 messages (the open request, 16 value requests and the
                // close request), so its transaction ids run from 01 to 12 in hex.
                parameterSetBlock.Add(_SML_Message.Build_CloseRequest());

                //REASSIGNMENT OF THE SERVER ID TO DEFAULT 
                SetServerIDDefault(parameterSetBlock);

                for (int counter = 0; counter < parameterSetBlock.Count; counter++) {
                    parameterSetBlock[counter].TransactionId.Value = HEXSTART + (counter + 1).ToString("X2");
                }
                // Block two's PDU is built in the same way as block one's: the server id is set
                // and the ids are renumbered before encoding.
                logFileStringBlock2 = HEXSTART + SML_LibInterface.XMLToPDU(_SML_Message.SerializeList(parameterSetBlock));

                // The block two PDU is wrapped under the block two download OBIS code and appended
                // to the accumulated file text.
                parameterSetBlock =
                    _SML_Message.Build_SetProcParameterRequest(
                        Resources.ps_Download_OBIS,
                        Resources.ps_Download_Block2_OBIS,
                        logFileStringBlock2);
                SetServerIDDefault(parameterSetBlock);

                logFileStringBlock3 += _SML_Message.SerializeList(parameterSetBlock);
                logFileStringBlock3 += Environment.NewLine;
                logFileStringBlock3 += Environment.NewLine;

                //THIRD COMMUNICATION CONFIGURATION PARAMETER BLOCK 
                parameterSetBlock.Clear();
                // The wrapper list from block two was cleared just before this, and block three
                // starts counting progress from zero again.
                PSReadCounterBlockwise = 0;
                parameterSetBlock.Add(_SML_Message.Build_OpenRequest());

                //TimeoutBridgingMode
                if (!CanceledByUser) {
                    // The block-three top-level values are plain unsigned reads. Each one becomes
                    // a request addressed directly to its own OBIS code.
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK3,
                        Resources.node_w_fim_TimeoutBridgingMode_Text,
                        Resources.node_r_fim_TimeoutBridgingMode_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //MDPCapturePeriod
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK3,
                        Resources.node_w_p_MDPCapturePeriod_Text,
                        Resources.node_r_p_MDPCapturePeriod_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //DebounceTimeInputSignal
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK3,
                        Resources.node_r_fim_DebounceTimeInputSignal_Text,
                        Resources.node_r_fim_DebounceTimeInputSignal_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //IPMode
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK3,
                        Resources.node_r_com_IPMode_Text,
                        Resources.node_r_com_IPMode_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //ModbusComInterface
                if (!CanceledByUser) {
                    ReadUInt64Parameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK3,
                        Resources.node_r_modbus_ComInterface_Text,
                        Resources.node_r_modbus_ComInterface_OBIS);
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }

                //ModbusSerialBaudrate
                if (!CanceledByUser) {
                    // Modbus serial settings are children of the serial node. Unit -1 selects the
                    // overload without scaler and unit, so the scaler of 0 is not used either.
                    ReadUInt64ChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK3, 
                        Resources.node_r_modbus_Serial_BaudRate_Text,
                        Resources.node_r_modbus_Serial_OBIS,
                        Resources.node_r_modbus_Serial_BaudRate_OBIS,
                        0,      //Neither Scaling Factor nor
                       -1);     // SML Unit needed
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //ModbusSerialParity
                if (!CanceledByUser) {
                    ReadUInt64ChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK3, 
                        Resources.node_r_modbus_Serial_ParityBit_Text,
                        Resources.node_r_modbus_Serial_OBIS,
                        Resources.node_r_modbus_Serial_ParityBit_OBIS,
                        0,      //Neither Scaling Factor nor
                       -1);     // SML Unit needed
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //ModbusSerialResponseTime
                if (!CanceledByUser) {
                    ReadUInt64ChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK3, 
                        Resources.node_r_modbus_Serial_ResponseTime_Text,
                        Resources.node_r_modbus_Serial_OBIS,
                        Resources.node_r_modbus_Serial_ResponseTime_OBIS,
                        0,      //Neither Scaling Factor nor
                       -1);     // SML Unit needed
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                //ModbusSerialStopBit
                if (!CanceledByUser) {
                    ReadUInt64ChildParameter(
                        parameterSetBlock,
                        PARAMETERSET_COUNT_BLOCK3, 
                        Resources.node_r_modbus_Serial_StopBits_Text,
                        Resources.node_r_modbus_Serial_OBIS,
                        Resources.node_r_modbus_Serial_StopBits_OBIS,
                        0,      //Neither Scaling Factor nor
                       -1);     // SML Unit needed
                }
                else {
                    e.Result = Resources.msg_UserCancelled;
                    return;
                }
                // Block three ends with 11 messages (the open request, 9 values and the close
                // request), so its ids run from 01 to 0B.
                parameterSetBlock.Add(_SML_Message.Build_CloseRequest());

                //REASSIGNMENT OF THE SERVER ID TO DEFAULT 
                SetServerIDDefault(parameterSetBlock);

                for (int counter = 0; counter < parameterSetBlock.Count; counter++) {
                    parameterSetBlock[counter].TransactionId.Value = HEXSTART + (counter + 1).ToString("X2");
                }
                // Block three's PDU is stored in logFileStringBlock2, which block two's wrapper no
                // longer needs.
                logFileStringBlock2 = HEXSTART + SML_LibInterface.XMLToPDU(_SML_Message.SerializeList(parameterSetBlock));

                // The block three PDU is wrapped under the block three download OBIS code.
                parameterSetBlock =
                    _SML_Message.Build_SetProcParameterRequest(
                        Resources.ps_Download_OBIS,
                        Resources.ps_Download_Block3_OBIS,
                        logFileStringBlock2);
                SetServerIDDefault(parameterSetBlock);

                // No trailing blank lines follow the last block, so the file ends directly after
                // block three's XML.
                logFileStringBlock3 += _SML_Message.SerializeList(parameterSetBlock);

                // StreamWriter with only a path creates the file, or overwrites an existing one.
                // The file is written only after all three blocks were built without cancel or
                // exception.
                StreamWriter psFile = new StreamWriter(psReadFileName);
                psFile.Write(logFileStringBlock3);
                psFile.Flush();
                psFile.Close();

                // On success the result is the success message followed on a new line by the path
                // of the written file.
                OperationResult = Resources.msg_Readout_ps_Success;
                OperationResult += Environment.NewLine + psReadFileName;
                e.Result = OperationResult;
            }
            catch (Exception ex) {
                // Any failure, whether from device reads, encoding or file writing, ends the whole
                // run with the generic communication error. The exception details go only to the
                // log file.
                e.Result = Resources.msg_Error_Communication;
                WriteExceptionToLogFile(ex);
            }
        }
        /// <summary>
        /// Reads one of the six phase angle thresholds and appends the value, its child OBIS code,
        /// the fixed angle scaler and the fixed angle unit to the four caller-owned lists. It
        /// builds no request itself; the caller builds a combined one after all six reads.
        /// </summary>
        private void ReadPhaseAngleParameter(string parameterName, string parameterChildOBISCode, int phaseAngleCounter, List<long> phaseAngles, List <string> obisCodesPhaseAngles, List<int> scalers, List<int> SMLUnits) {
            // Progress is always counted against block two here, since phase angles only occur in
            // that block.
            updatePSReadProgress(Resources.progress_ps_Read, PARAMETERSET_COUNT_BLOCK2);
            // The angle is read as a signed period value from the child under the phase angle
            // node, so negative angles are kept.
            phaseAngles.Add(
                GetIntSMLPeriodChildValue(
                new List<string> (new string[] { Resources.node_r_pq_ThreshPhaseAngles_OBIS, parameterChildOBISCode })));

            obisCodesPhaseAngles.Add(parameterChildOBISCode);
            scalers.Add(PQ_SETTINGS_THRESHPHASEANGLES_SCALER);
            SMLUnits.Add(PQ_SETTINGS_THRESHPHASEANGLES_SMLUNIT);

            if (splitContainerConfiguration.InvokeRequired) {
                writeParameterBlockEntryDelegate del = writeParameterBlockEntry;
                // phaseAngleCounter selects the value to display. If it does not match the number
                // of earlier calls, a different angle is shown, or an index beyond the end throws.
                this.Invoke(del, parameterName, phaseAngles[phaseAngleCounter]);
            }
            else {
                writeParameterBlockEntry(parameterName, phaseAngles[phaseAngleCounter]);
            }
        }
        /// <summary>
        /// Reads a top-level unsigned value, appends a SetProcParameterRequest for it to the block
        /// and shows it in the table under parameterName.
        /// </summary>
        private void ReadUInt64Parameter(List<_SML_Message> parameterSetBlock, int currentBlockCount, string parameterName, string parameterOBISCode) {
            updatePSReadProgress(Resources.progress_ps_Read, currentBlockCount);
            // The same OBIS code is used both to read the value and to address the write request,
            // so the saved request sets exactly what was read.
            ulong retrievedValue = GetUInt64SMLValue(parameterOBISCode);

            // Element 1 of the built list is the request itself, and it is added after whatever
            // the block already holds, so call order decides message order and transaction id.
            parameterSetBlock.Add(
                _SML_Message.Build_SetProcParameterRequest(
                    parameterOBISCode,
                    retrievedValue)[1]);

            // The table row is written through Invoke when running on the worker thread, which
            // blocks until the UI thread has added it.
            if (splitContainerConfiguration.InvokeRequired) {
                writeParameterBlockEntryDelegate del = writeParameterBlockEntry;
                this.Invoke(del, parameterName, retrievedValue);
            }
            else {
                writeParameterBlockEntry(parameterName, retrievedValue);
            }
        }
        /// <summary>
        /// Reads a signed period child value under a parent node and appends a request that carries
        /// the given scaler and SML unit. This is used for the voltage thresholds.
        /// </summary>
        private void ReadIntChildParameter(List<_SML_Message> parameterSetBlock, int currentBlockCount, string parameterName, string parameterOBISCodeParent, string parameterOBISCodeChild, int Scaler, int SMLUnit) {
            updatePSReadProgress(Resources.progress_ps_Read, currentBlockCount);
            // The two-element list is the path from parent to child that identifies the value on
            // the device.
            long retrievedValue = GetIntSMLPeriodChildValue(new List<string>(new string[] { parameterOBISCodeParent, parameterOBISCodeChild }));

            // The child OBIS code is passed twice: once as the child to address and once in the
            // position used together with the scaler and unit.
            parameterSetBlock.Add(
                _SML_Message.Build_SetProcParameterRequest(
                    parameterOBISCodeParent,
                    parameterOBISCodeChild,
                    retrievedValue,
                    parameterOBISCodeChild,
                    Scaler,
                    SMLUnit)[1]);

            if (splitContainerConfiguration.InvokeRequired) {
                writeParameterBlockEntryDelegate del = writeParameterBlockEntry;
                this.Invoke(del, parameterName, retrievedValue);
            }
            else {
                writeParameterBlockEntry(parameterName, retrievedValue);
            }
        }
        /// <summary>
        /// Reads an unsigned child value. The form of the request depends on whether an SML unit is
        /// supplied.
        /// </summary>
        private void ReadUInt64ChildParameter(List<_SML_Message> parameterSetBlock, int currentBlockCount, string parameterName, string parameterOBISCodeParent, string parameterOBISCodeChild, int Scaler, int SMLUnit) {
            updatePSReadProgress(Resources.progress_ps_Read, currentBlockCount);
            // The plain child read is used here, unlike ReadUInt64SMLPeriodChildParameter, which
            // reads a period value.
            ulong retrievedValue = GetUInt64SMLChildValue(new List<string>(new string[] { parameterOBISCodeParent, parameterOBISCodeChild }));

            // An SMLUnit of -1 means no unit, and then the request is built without scaler and
            // unit. For example, a baud rate call with scaler 0 and unit -1 produces a request
            // holding only the parent, child and value.
            if (SMLUnit == -1) {
                parameterSetBlock.Add(
                    _SML_Message.Build_SetProcParameterRequest(
                        parameterOBISCodeParent,
                        parameterOBISCodeChild,
                        retrievedValue)[1]);
            }
            else {
                // With a real unit, the scaler and unit are both written into the request together
                // with the child OBIS code.
                parameterSetBlock.Add(
                    _SML_Message.Build_SetProcParameterRequest(
                        parameterOBISCodeParent,
                        parameterOBISCodeChild,
                        retrievedValue,
                        parameterOBISCodeChild,
                        Scaler,
                        SMLUnit)[1]);
            }

            if (splitContainerConfiguration.InvokeRequired) {
                writeParameterBlockEntryDelegate del = writeParameterBlockEntry;
                this.Invoke(del, parameterName, retrievedValue);
            }
            else {
                writeParameterBlockEntry(parameterName, retrievedValue);
            }
        }

        /// <summary>
        /// Reads an unsigned period child value and always writes it with the given scaler and
        /// unit. This is used for the overcurrent thresholds.
        /// </summary>
        private void ReadUInt64SMLPeriodChildParameter(List<_SML_Message> parameterSetBlock, int currentBlockCount, string parameterName, string parameterOBISCodeParent, string parameterOBISCodeChild, int Scaler, int SMLUnit) {
            updatePSReadProgress(Resources.progress_ps_Read, currentBlockCount);
            // Uses the same parent-to-child path format as the other child readers, but reads the
            // value as an unsigned SML period.
            ulong retrievedValue = GetUInt64SMLPeriodChildValue(new List<string>(new string[] { parameterOBISCodeParent, parameterOBISCodeChild }));

            parameterSetBlock.Add(
                _SML_Message.Build_SetProcParameterRequest(
                    parameterOBISCodeParent,
                    parameterOBISCodeChild,
                    retrievedValue,
                    parameterOBISCodeChild,
                    Scaler,
                    SMLUnit)[1]);

            if (splitContainerConfiguration.InvokeRequired) {
                writeParameterBlockEntryDelegate del = writeParameterBlockEntry;
                this.Invoke(del, parameterName, retrievedValue);
            }
            else {
                writeParameterBlockEntry(parameterName, retrievedValue);
            }
        }

        /// <summary>
        /// Reads a value returned as a string and appends a request carrying that string unchanged.
        /// In this run it is used only for the output combinations of block one.
        /// </summary>
        private void ReadStringParameter(List<_SML_Message> parameterSetBlock, int currentBlockCount, string parameterName, string parameterOBISCode) {
            updatePSReadProgress(Resources.progress_ps_Read, currentBlockCount);
            // Whatever string the device returns is stored both in the request and in the table
            // row. No conversion takes place.
            string retrievedValue = GetStringSMLValue(parameterOBISCode);

            parameterSetBlock.Add(
                _SML_Message.Build_SetProcParameterRequest(
                    parameterOBISCode,
                    retrievedValue)[1]);

            if (splitContainerConfiguration.InvokeRequired) {
                writeParameterBlockEntryDelegate del = writeParameterBlockEntry;
                this.Invoke(del, parameterName, retrievedValue);
            }
            else {
                writeParameterBlockEntry(parameterName, retrievedValue);
            }
        }
    }
}
