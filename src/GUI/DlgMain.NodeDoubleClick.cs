/*
 * Reacts to a double-click on a leaf of the configuration tree. It clears the right-hand panel and
 * uses the node's name to pick one read, write or action against the connected device, carried out
 * over SML messages. Read branches build a GetProcParameter or GetProfilePack request, send it and
 * turn the reply into a grid or text view in the panel; many simpler reads are handed to Read_*
 * helpers. Write branches read the current value and show it in a modal DlgEdit, then re-check the
 * input against MIN/MAX constants until it passes or the dialog is cancelled. They then send
 * SetProcParameter requests and call the matching Read_* helper to refresh the panel. Action
 * branches send ExecProcParameter requests, several only after checking that the output encoding
 * reads 0 or 1, and any exception raised while handling the click ends in one generic
 * communication error box and a log entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRo.GUI.UserControls;
using NorroRo.Properties;
using NorroRo.SML_Communication;

namespace NorroRo.GUI
{
    public partial class DlgMain : Form
    {
        /// <summary>
        /// The node's Name is compared with resource strings in one long if/else chain, so the
        /// first equal name wins. A leaf whose name matches none of them still gets its panel
        /// cleared and nothing else. Renaming a node or a resource value without changing the other
        /// silently disables that branch.
        /// </summary>
        private void treeViewConfiguration_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The single try covers every branch. It catches failed communication, a null reply
            // signalled by the bare throw new Exception() calls below, an out-of-range index into
            // a reply tree, and a failed cast of a designer control taken by index. All of these
            // end in the catch at the bottom instead of escaping to the message loop.
            try
            {
                // Reused by every branch: it first holds the request list from a Build_* call.
                // Where Communication.SendReceiveSMLMessage is called directly, it is then
                // overwritten with the reply list.
                List<_SML_Message> MessageList = new List<_SML_Message>();
                // Only nodes with no children act; a double-click on a group node leaves the panel
                // exactly as it was.
                if (e.Node.FirstNode == null)
                {
                    // Disposes the old view before clearing, because Controls.Clear on its own
                    // only detaches the controls. The ToArray snapshot keeps the loop off the live
                    // collection, which disposing a child changes. This also runs for write and
                    // action nodes, so the last read view is gone even when their dialog is
                    // cancelled.
                    foreach (Control shown in splitContainerConfiguration.Panel2.Controls.Cast<Control>().ToArray())
                        shown.Dispose();
                    // Leaves Panel2 empty, so every branch below can add its view as the only
                    // content and size it to the whole panel.
                    splitContainerConfiguration.Panel2.Controls.Clear();
                    // Device identity comes from one GetProcParameter reply whose tree children
                    // carry server ID, manufacturer, module type and nested firmware versions.
                    if (e.Node.Name == Resources.node_r_DeviceId)
                    {
                        // ReadProcParameter is handed the request list and yields a
                        // GetProcParameterResponse, or null when no usable reply came back.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_DeviceId_OBIS);
                        // A null reply becomes an exception so the outer catch shows the
                        // communication error. No half-built view is left behind, because nothing
                        // has been added to the panel yet.
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        // The read views share one pattern: a UC_DataGrid sized to Panel2 and
                        // anchored on all four sides, so it follows the panel when the splitter or
                        // the window moves.
                        UC_DataGrid uc_dg = new UC_DataGrid();
                        uc_dg.Width = this.splitContainerConfiguration.Panel2.Width;
                        uc_dg.Height = this.splitContainerConfiguration.Panel2.Height;
                        uc_dg.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                        this.splitContainerConfiguration.Panel2.Controls.Add(uc_dg);
                        // UC_DataGrid is used by position: its Controls[0] is cast to GroupBox and
                        // that box's Controls[0] to DataGridView. Reordering the controls in the
                        // user control's designer breaks these casts in every branch of this
                        // method.
                        GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                        groupbox.Text = Resources.node_r_DeviceId_Text;
                        DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                        // The grid only displays device values here; editing a cell would change
                        // nothing on the device.
                        table.ReadOnly = true;
                        table.Columns.Add(new DataGridViewTextBoxColumn());
                        table.Columns.Add(new DataGridViewTextBoxColumn());
                        table.Columns[0].Name = Resources.uc_pq_FieldName;
                        table.Columns[0].Width = 200;
                        table.Columns[1].Name = Resources.tbl_Value;
                        // Adds the five fixed rows filled below. Rows are addressed by index, so
                        // adding a field means raising this count.
                        table.Rows.Add(5);
                        table.Rows[0].Cells[0].Value = Resources.tbl_DeviceID_ServerID;
                        // The tree's child order differs from the row order: child 2 feeds the
                        // server ID row, child 1 the manufacturer row and child 0 the module type
                        // row. A reply with fewer than four children throws here and lands in the
                        // outer catch.
                        table.Rows[0].Cells[1].Value = response.ParameterTree.ChildList[2].ParameterValue.SMLValue.OctetStringValue.Value;
                        table.Rows[1].Cells[0].Value = Resources.tbl_DeviceID_ManufacturerID;
                        table.Rows[1].Cells[1].Value = response.ParameterTree.ChildList[1].ParameterValue.SMLValue.OctetStringValue.Value;
                        table.Rows[2].Cells[0].Value = Resources.tbl_DeviceID_ModuleType;
                        // The module type arrives as an octet string and is compared literally
                        // with resource strings; four different codes all map to the base module
                        // text.
                        string module = response.ParameterTree.ChildList[0].ParameterValue.SMLValue.OctetStringValue.Value;
                        // Codes that match nothing fall through to the unknown-module text instead
                        // of failing, so an unlisted module still displays, only without a name.
                        if (module == Resources.ModuleType_GridModule_OBIS)
                            table.Rows[2].Cells[1].Value = Resources.ModuleType_GridModule;
                        else if (module == Resources.ModuleType_BaseModule_OBIS1 ||
                                 module == Resources.ModuleType_BaseModule_OBIS2 ||
                                 module == Resources.ModuleType_BaseModule_OBIS3 ||
                                 module == Resources.ModuleType_BaseModule_OBIS4)
                            table.Rows[2].Cells[1].Value = Resources.ModuleType_BaseModule;
                        else if (module == Resources.ModuleType_IWModule_OBIS)
                            table.Rows[2].Cells[1].Value = Resources.ModuleType_IWModule;
                        else if (module == Resources.ModuleType_CModule_PSTN_OBIS)
                            table.Rows[2].Cells[1].Value = Resources.ModuleType_CModule_PSTN;
                        else if (module == Resources.ModuleType_CModule_GSM_OBIS)
                            table.Rows[2].Cells[1].Value = Resources.ModuleType_CModule_GSM;
                        else if (module == Resources.ModuleType_CModule_LAN_OBIS)
                            table.Rows[2].Cells[1].Value = Resources.ModuleType_CModule_LAN;
                        else
                            table.Rows[2].Cells[1].Value = Resources.ModuleType_UnknownModule;
                        // Both firmware rows read the fourth child's sub-tree. Its first sub-child
                        // gives the application version and its second the bootloader version,
                        // each taken from that sub-child's second entry (index 1).
                        table.Rows[3].Cells[0].Value = Resources.tbl_DeviceID_FW_GM_App;
                        table.Rows[3].Cells[1].Value = response.ParameterTree.ChildList[3].ChildList[0].ChildList[1].ParameterValue.SMLValue.OctetStringValue.Value;
                        table.Rows[4].Cells[0].Value = Resources.tbl_DeviceID_FW_GM_Bootloader;
                        table.Rows[4].Cells[1].Value = response.ParameterTree.ChildList[3].ChildList[1].ChildList[1].ParameterValue.SMLValue.OctetStringValue.Value; 
                    }
                    else if (e.Node.Name == Resources.node_r_p_MDPCapturePeriod)
                    {
                        // Simpler reads are delegated to Read_* helpers; Panel2 has already been
                        // emptied when they are called. This one is also the refresh step after
                        // the capture-period write further down, so changing its output changes
                        // both paths.
                        Read_p_MDPCapturePeriod();
                    }
                    else if (e.Node.Name == Resources.node_r_fim_OutputEncoding)
                    {
                        // Also called after a successful output-encoding write to show the new
                        // value.
                        Read_fim_OutputEncoding();
                    }
                    else if (e.Node.Name == Resources.node_r_fim_Softstart)
                    {
                        // Also the refresh after the softstart write, which calls it only when
                        // every needed value was written.
                        Read_fim_Softstart();
                    }
                    else if (e.Node.Name == Resources.node_r_fim_EEG_Softstart)
                    {
                        // Also the refresh after the EEG softstart write below.
                        Read_fim_EEG_Softstart();
                    }
                    else if (e.Node.Name == Resources.node_r_fim_EEG_APL)
                    {
                        // Also called after the increase, decrease and set APL actions, so the APL
                        // view is rebuilt from the device after each of them.
                        Read_r_fim_EEG_APL();
                    }
                    else if (e.Node.Name == Resources.node_r_fim_EEG_RPC)
                    {
                        // Also called after the set RPC action.
                        Read_r_fim_EEG_RPC();
                    }
                    else if (e.Node.Name == Resources.node_r_fim_bin_Softstart)
                    {
                        // Also called after both writes of the binary softstart dialog have
                        // succeeded.
                        Read_fim_bin_Softstart();
                    }
                    else if (e.Node.Name == Resources.node_r_fim_StatusInputs)
                    {
                        // Status inputs are sent straight through
                        // Communication.SendReceiveSMLMessage rather than ReadProcParameter, so
                        // the whole reply list is walked here.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_StatusInputs_OBIS);
                        MessageList = Communication.SendReceiveSMLMessage(MessageList);
                        // Only bodies whose first element's runtime type is exactly
                        // GetProcParameterResponse are used. If none qualifies, the panel stays
                        // empty and no error is shown. If several qualify, each adds its own grid
                        // to the panel.
                        foreach (_SML_Message Message in MessageList)
                        {
                            if (Message.MessageBody.Count > 0 && Message.MessageBody[0].GetType() == typeof(GetProcParameterResponse))
                            {
                                GetProcParameterResponse response = (GetProcParameterResponse)Message.MessageBody[0];
                                // The inputs arrive as one unsigned bitmask in the parameter's own
                                // value, not as child entries.
                                ulong inputState = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                                UC_DataGrid uc_dg = new UC_DataGrid();
                                uc_dg.Width = this.splitContainerConfiguration.Panel2.Width;
                                uc_dg.Height = this.splitContainerConfiguration.Panel2.Height;
                                uc_dg.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                                this.splitContainerConfiguration.Panel2.Controls.Add(uc_dg);
                                GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                                groupbox.Text = Resources.node_r_fim_StatusInputs_Text;
                                DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                                table.ReadOnly = true;
                                // Image columns, one per input, so each cell can hold the on or
                                // off picture set below.
                                table.Columns.Add(new DataGridViewImageColumn());
                                table.Columns[0].Name = Resources.tbl_Input_1;
                                table.Columns.Add(new DataGridViewImageColumn());
                                table.Columns[1].Name = Resources.tbl_Input_2;
                                table.Columns.Add(new DataGridViewImageColumn());
                                table.Columns[2].Name = Resources.tbl_Input_3;
                                table.Columns.Add(new DataGridViewImageColumn());
                                table.Columns[3].Name = Resources.tbl_Input_4;
                                table.Columns.Add(new DataGridViewImageColumn());
                                table.Columns[4].Name = Resources.tbl_Input_5;
                                // A single row holds all five input states.
                                table.Rows.Add();
                                // Bit i of the mask drives column i, so input 1 is bit 0;
                                // Math.Pow(2, i) cast to ulong gives the masks 1, 2, 4, 8, 16.
                                // Example: inputState 18 (binary 10010) shows inputs 2 and 5 with
                                // the on image and inputs 1, 3 and 4 with the off image. Bits
                                // above 4 are ignored.
                                for (int i = 0; i < 5; i++)
                                {
                                    if ((inputState & (ulong)Math.Pow(2, i)) != 0)
                                        table.Rows[0].Cells[i].Value = Resources.output_on;
                                    else
                                        table.Rows[0].Cells[i].Value = Resources.output_off;
                                }
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_r_fim_DebounceTimeInputSignal)
                    {
                        Read_fim_DebounceTime();
                    }
                    else if (e.Node.Name == Resources.node_r_fim_TimeoutBridgingMode)
                    {
                        Read_fim_TimeoutBridgingMode();
                    }
                    else if (e.Node.Name == Resources.node_r_StatusWord)
                    {
                        // Status word: same reply handling as the inputs branch, but the value is
                        // split into 36 labelled rows by SetTableValue and its empty-row
                        // companions.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_StatusWord_OBIS);
                        MessageList = Communication.SendReceiveSMLMessage(MessageList);
                        foreach (_SML_Message Message in MessageList)
                        {
                            if (Message.MessageBody.Count > 0 && Message.MessageBody[0].GetType() == typeof(GetProcParameterResponse))
                            {
                                GetProcParameterResponse response = (GetProcParameterResponse)Message.MessageBody[0];
                                // The whole status word is read once, and every row below tests
                                // parts of this same value.
                                ulong statusWord = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                                UC_DataGrid uc_dg = new UC_DataGrid();
                                uc_dg.Width = this.splitContainerConfiguration.Panel2.Width;
                                uc_dg.Height = this.splitContainerConfiguration.Panel2.Height;
                                uc_dg.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                                this.splitContainerConfiguration.Panel2.Controls.Add(uc_dg);
                                GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                                groupbox.Text = Resources.node_r_StatusWord_Text;
                                DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                                table.ReadOnly = true;
                                // Three columns: bit position, field name and decoded text. Widths
                                // are fixed here because this grid does not use stored width
                                // settings.
                                table.Columns.Add(new DataGridViewTextBoxColumn());
                                table.Columns.Add(new DataGridViewTextBoxColumn());
                                table.Columns.Add(new DataGridViewTextBoxColumn());
                                table.Columns[0].Name = Resources.tbl_StatusWord_Bit;
                                table.Columns[0].Width = 50;
                                table.Columns[1].Name = Resources.uc_pq_FieldName;
                                table.Columns[1].Width = 200;
                                table.Columns[2].Name = Resources.tbl_Value;
                                table.Columns[2].Width = 250;
                                // Exactly 36 rows are added and filled by index 0 to 35. Adding or
                                // removing a field means changing this count and shifting every
                                // later row index.
                                table.Rows.Add(36);
                                // Each call passes the row index, then a second number that climbs
                                // from 7 to 63 across the table, then the label and two texts. For
                                // this row the module name and an empty string are passed instead
                                // of a yes/no pair.
                                this.SetTableValue(statusWord, table, 0, 7, Resources.tbl_StatusWord_GridModule, Resources.ModuleType_GridModule, "");
                                // Overwrites the bit column of row 0 with a range label after
                                // SetTableValue has filled the row. It must stay after that call
                                // for this text to be what remains in the cell.
                                table.Rows[0].Cells[0].Value = "0-7";
                                this.SetTableValue(statusWord, table, 1, 8, Resources.tbl_StatusWord_FatalError, Resources.statusWord_FatalError, "");
                                this.SetTableValue(statusWord, table, 2, 9, Resources.tbl_StatusWord_Watchdog, Resources.tbl_StatusWord_Watchdog_Description, "");
                                // SetTableEmptyBit and SetTableEmptyRange fill placeholder rows
                                // for positions with no field, which keeps later rows aligned with
                                // their positions.
                                this.SetTableEmptyBit(table, 3, 10); 
                                // Here the two texts are calculated versus measured rather than
                                // yes versus no.
                                this.SetTableValue(statusWord, table, 4, 11, Resources.tbl_StatusWord_ReactiveEnergy, Resources.tbl_StatusWord_ReactiveEnergy_calculated, Resources.tbl_StatusWord_ReactiveEnergy_measured);
                                this.SetTableValue(statusWord, table, 5, 12, Resources.tbl_StatusWord_BMSynch, Resources.tbl_Yes, Resources.tbl_No);
                                // One row stands for positions 13 to 15 together, which is why row
                                // numbers and positions drift apart from here on: row 7 goes with
                                // 16.
                                this.SetTableEmptyRange(table, 6, 13, 15);
                                // Rows 7 to 21 cover three phases with five conditions each, in
                                // the order critical overvoltage, overvoltage, undervoltage,
                                // critical undervoltage, phase failure. Throughout this block,
                                // position equals row plus 9.
                                this.SetTableValue(statusWord, table, 7, 16, Resources.tbl_StatusWord_CritOvervoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 8, 17, Resources.tbl_StatusWord_Overvoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 9, 18, Resources.tbl_StatusWord_Undervoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 10, 19, Resources.tbl_StatusWord_CritUndervoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 11, 20, Resources.tbl_StatusWord_PhaseFailure_L1, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 12, 21, Resources.tbl_StatusWord_CritOvervoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 13, 22, Resources.tbl_StatusWord_Overvoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 14, 23, Resources.tbl_StatusWord_Undervoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 15, 24, Resources.tbl_StatusWord_CritUndervoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 16, 25, Resources.tbl_StatusWord_PhaseFailure_L2, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 17, 26, Resources.tbl_StatusWord_CritOvervoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 18, 27, Resources.tbl_StatusWord_Overvoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 19, 28, Resources.tbl_StatusWord_Undervoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 20, 29, Resources.tbl_StatusWord_CritUndervoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(statusWord, table, 21, 30, Resources.tbl_StatusWord_PhaseFailure_L3, Resources.tbl_Yes, Resources.tbl_No);
                                // Outputs 1 to 4 sit on positions 31 to 34 and show on/off instead
                                // of yes/no.
                                this.SetTableValue(statusWord, table, 22, 31, Resources.tbl_Output_1, Resources.tbl_On, Resources.tbl_Off);
                                this.SetTableValue(statusWord, table, 23, 32, Resources.tbl_Output_2, Resources.tbl_On, Resources.tbl_Off);
                                this.SetTableValue(statusWord, table, 24, 33, Resources.tbl_Output_3, Resources.tbl_On, Resources.tbl_Off);
                                this.SetTableValue(statusWord, table, 25, 34, Resources.tbl_Output_4, Resources.tbl_On, Resources.tbl_Off);
                                // Outputs 5 and 6 each take two rows that read the same position
                                // with the on/off texts swapped: one for the normally-open and one
                                // for the normally-closed contact. Whenever one of the pair shows
                                // on, the other shows off.
                                this.SetTableValue(statusWord, table, 26, 35, Resources.tbl_Output_5_NormallyOpen, Resources.tbl_On, Resources.tbl_Off);
                                this.SetTableValue(statusWord, table, 27, 35, Resources.tbl_Output_5_NormallyClosed, Resources.tbl_Off, Resources.tbl_On);
                                // Blanks the bit column of the second row so each shared position
                                // is shown only once.
                                table.Rows[27].Cells[0].Value = "";
                                this.SetTableValue(statusWord, table, 28, 36, Resources.tbl_Output_6_NormallyOpen, Resources.tbl_On, Resources.tbl_Off);
                                this.SetTableValue(statusWord, table, 29, 36, Resources.tbl_Output_6_NormallyClosed, Resources.tbl_Off, Resources.tbl_On);
                                // Same blanking for the second output-6 row.
                                table.Rows[29].Cells[0].Value = "";
                                // Inputs 1 to 5 follow on positions 37 to 41; from here, position
                                // equals row plus 7.
                                this.SetTableValue(statusWord, table, 30, 37, Resources.tbl_Input_1, Resources.tbl_On, Resources.tbl_Off);
                                this.SetTableValue(statusWord, table, 31, 38, Resources.tbl_Input_2, Resources.tbl_On, Resources.tbl_Off);
                                this.SetTableValue(statusWord, table, 32, 39, Resources.tbl_Input_3, Resources.tbl_On, Resources.tbl_Off);
                                this.SetTableValue(statusWord, table, 33, 40, Resources.tbl_Input_4, Resources.tbl_On, Resources.tbl_Off);
                                this.SetTableValue(statusWord, table, 34, 41, Resources.tbl_Input_5, Resources.tbl_On, Resources.tbl_Off);
                                // The last row stands for all remaining positions 42 to 63.
                                this.SetTableEmptyRange(table, 35, 42, 63);
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_r_ErrorRegister)
                    {
                        // Error register is shown as text in a multiline box rather than a grid,
                        // one paragraph per recognised bit.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_ErrorRegister_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        // UC_SingleValue uses the same by-index layout as UC_DataGrid, but holds a
                        // TextBox as the group box's first child.
                        UC_SingleValue uc_sv = new UC_SingleValue();
                        uc_sv.Width = this.splitContainerConfiguration.Panel2.Width;
                        uc_sv.Height = this.splitContainerConfiguration.Panel2.Height;
                        uc_sv.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                        this.splitContainerConfiguration.Panel2.Controls.Add(uc_sv);
                        GroupBox groupbox = (GroupBox)uc_sv.Controls[0];
                        groupbox.Text = Resources.node_r_ErrorRegister_Text;
                        TextBox txt = (TextBox)uc_sv.Controls[0].Controls[0];
                        // The register is one unsigned value in the parameter's own value.
                        ulong errorRegister = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                        // Read-only, multiline and a fixed 600 by 600 size, independent of the
                        // panel size.
                        txt.ReadOnly = true;
                        txt.TextAlign = HorizontalAlignment.Left;
                        txt.Multiline = true;
                        txt.Width = 600;
                        txt.Height = 600;
                        // Starts empty because each recognised bit below appends to the text.
                        txt.Text = "";
                        // Zero means no bit is set, so only the no-error text is shown.
                        if (errorRegister == 0)
                        {
                            txt.Text = Resources.er_NoError;
                        }
                        else
                        {
                            // Bits are tested from low to high, and each set bit appends its
                            // message, an optional tooltip text and blank lines, so paragraph
                            // order follows bit order. Example: 0x300 gives the ROM checksum
                            // paragraph followed by the backup data paragraph. Comparing with 1
                            // works here only because the mask itself is 1.
                            if ((errorRegister & 0x001) == 1)
                            {
                                txt.Text += Resources.er_InvalidPowerDown;
                                txt.Text += Environment.NewLine;
                                txt.Text += Resources.er_InvalidPowerDown_Tooltip;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                            }
                            // Bit 7 (0x080). Bits 1 to 6 have no text, so a register with only
                            // those bits set leaves the box empty rather than showing the no-error
                            // text.
                            if ((errorRegister & 0x080) == 0x080)
                            {
                                txt.Text += Resources.er_Sym2DeviceNotFound;
                                txt.Text += Environment.NewLine;
                                txt.Text += Resources.er_Sym2DeviceNotFound_Tooltip;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                            }
                            // Bits 8 to 12 report checksum failures of separate memory areas;
                            // these paragraphs carry no tooltip line.
                            if ((errorRegister & 0x100) == 0x100)
                            {
                                txt.Text += Resources.er_Checksum_ROM;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                            }
                            if ((errorRegister & 0x200) == 0x200)
                            {
                                txt.Text += Resources.er_Checksum_BackupData;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                            }
                            if ((errorRegister & 0x400) == 0x400)
                            {
                                txt.Text += Resources.er_Checksum_ParameterData;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                            }
                            if ((errorRegister & 0x800) == 0x800)
                            {
                                txt.Text += Resources.er_Checksum_LoadProfileData;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                            }
                            if ((errorRegister & 0x1000) == 0x1000)
                            {
                                txt.Text += Resources.er_Checksum_EventlogOrFWUpdate;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                            }
                            // Bit 17 (0x20000). Bits 13 to 16 and everything above 17 add no text.
                            if ((errorRegister & 0x20000) == 0x20000)
                            {
                                txt.Text += Resources.er_NVMemoryAccess;
                                txt.Text += Environment.NewLine;
                                txt.Text += Resources.er_NVMemoryAccess_Tooltip;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                                txt.Text += Environment.NewLine;
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_r_pq_SettingsCurrentQuality)
                    {
                        // Power quality reads are delegated; each of the first three is also the
                        // refresh after its write dialog further down.
                        Read_pq_SettingsCurrentQuality();
                    }
                    else if (e.Node.Name == Resources.node_r_pq_ThreshPhaseAngles)
                    {
                        Read_pq_ThreshPhaseAngles();
                    }
                    else if (e.Node.Name == Resources.node_r_pq_ThreshOvercurrents)
                    {
                        Read_pq_ThreshOvercurrents();
                    }
                    else if (e.Node.Name == Resources.node_r_pq_PhaseFailures)
                    {
                        // Phase failures are only read here; their registers are cleared by a
                        // separate action node near the end of this handler.
                        Read_pq_PhaseFailures();
                    }
                    else if (e.Node.Name == Resources.node_r_log_AlarmRegister)
                    {
                        // Alarm register: same reply loop and grid style as the status word, but
                        // with 40 rows and a bit layout starting at position 0.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_log_AlarmRegister_OBIS);
                        MessageList = Communication.SendReceiveSMLMessage(MessageList);
                        foreach (_SML_Message Message in MessageList)
                        {
                            if (Message.MessageBody.Count > 0 && Message.MessageBody[0].GetType() == typeof(GetProcParameterResponse))
                            {
                                GetProcParameterResponse response = (GetProcParameterResponse)Message.MessageBody[0];
                                ulong alarmRegister = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                                UC_DataGrid uc_dg = new UC_DataGrid();
                                uc_dg.Width = this.splitContainerConfiguration.Panel2.Width;
                                uc_dg.Height = this.splitContainerConfiguration.Panel2.Height;
                                uc_dg.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                                this.splitContainerConfiguration.Panel2.Controls.Add(uc_dg);
                                GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                                groupbox.Text = Resources.node_r_log_AlarmRegister_Text;
                                DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                                table.ReadOnly = true;
                                table.Columns.Add(new DataGridViewTextBoxColumn());
                                table.Columns.Add(new DataGridViewTextBoxColumn());
                                table.Columns.Add(new DataGridViewTextBoxColumn());
                                table.Columns[0].Name = Resources.tbl_StatusWord_Bit;
                                table.Columns[0].Width = 50;
                                table.Columns[1].Name = Resources.uc_pq_FieldName;
                                table.Columns[1].Width = 250;
                                table.Columns[2].Name = Resources.tbl_Value;
                                table.Columns[2].Width = 100;
                                // Exactly 40 rows, filled by index 0 to 39.
                                table.Rows.Add(40);
                                // Rows 0 to 5 alternate undervoltage and overvoltage for L1, L2
                                // and L3; here the row index and the position argument are equal.
                                this.SetTableValue(alarmRegister, table, 0, 0, Resources.tbl_StatusWord_Undervoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 1, 1, Resources.tbl_StatusWord_Overvoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 2, 2, Resources.tbl_StatusWord_Undervoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 3, 3, Resources.tbl_StatusWord_Overvoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 4, 4, Resources.tbl_StatusWord_Undervoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 5, 5, Resources.tbl_StatusWord_Overvoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                                // Positions 6 and 7, and later 14 and 15, each get their own
                                // placeholder row.
                                this.SetTableEmptyBit(table, 6, 6);
                                this.SetTableEmptyBit(table, 7, 7);
                                // Rows 8 to 13 repeat the phase pattern for the critical
                                // thresholds, again with row equal to position.
                                this.SetTableValue(alarmRegister, table, 8, 8, Resources.tbl_StatusWord_CritUndervoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 9, 9, Resources.tbl_StatusWord_CritOvervoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 10, 10, Resources.tbl_StatusWord_CritUndervoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 11, 11, Resources.tbl_StatusWord_CritOvervoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 12, 12, Resources.tbl_StatusWord_CritUndervoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 13, 13, Resources.tbl_StatusWord_CritOvervoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableEmptyBit(table, 14, 14);
                                this.SetTableEmptyBit(table, 15, 15);
                                this.SetTableValue(alarmRegister, table, 16, 16, Resources.tbl_StatusWord_PhaseFailure_L1, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 17, 17, Resources.tbl_StatusWord_PhaseFailure_L2, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 18, 18, Resources.tbl_StatusWord_PhaseFailure_L3, Resources.tbl_Yes, Resources.tbl_No);
                                // Position 19 reports phase failure on all phases at once, after
                                // the three single-phase rows.
                                this.SetTableValue(alarmRegister, table, 19, 19, Resources.tbl_StatusWord_PhaseFailure_ALL, Resources.tbl_Yes, Resources.tbl_No);
                                // One row stands for positions 20 to 23, so from here on row and
                                // position differ: row 21 goes with position 24.
                                this.SetTableEmptyRange(table, 20, 20, 23);
                                // Rows 21 to 26 are the phase-angle limits, three lower limits
                                // then three upper limits; position equals row plus 3.
                                this.SetTableValue(alarmRegister, table, 21, 24, Resources.tbl_AlarmRegister_PhaseAngles_ThreshIL1UL1_LowerLimit_Exceeded, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 22, 25, Resources.tbl_AlarmRegister_PhaseAngles_ThreshIL2UL2_LowerLimit_Exceeded, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 23, 26, Resources.tbl_AlarmRegister_PhaseAngles_ThreshIL3UL3_LowerLimit_Exceeded, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 24, 27, Resources.tbl_AlarmRegister_PhaseAngles_ThreshIL1UL1_UpperLimit_Exceeded, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 25, 28, Resources.tbl_AlarmRegister_PhaseAngles_ThreshIL2UL2_UpperLimit_Exceeded, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 26, 29, Resources.tbl_AlarmRegister_PhaseAngles_ThreshIL3UL3_UpperLimit_Exceeded, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableEmptyBit(table, 27, 30);
                                this.SetTableEmptyBit(table, 28, 31);
                                // Overcurrent on L1, L2, L3 and neutral sits on positions 32 to
                                // 35, still with position equal to row plus 3.
                                this.SetTableValue(alarmRegister, table, 29, 32, Resources.tbl_AlarmRegister_Overcurrent_L1, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 30, 33, Resources.tbl_AlarmRegister_Overcurrent_L2, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 31, 34, Resources.tbl_AlarmRegister_Overcurrent_L3, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 32, 35, Resources.tbl_AlarmRegister_Overcurrent_LN, Resources.tbl_Yes, Resources.tbl_No);
                                // Range row for positions 36 to 39. The offset grows to 6, so row
                                // 34 goes with position 40.
                                this.SetTableEmptyRange(table, 33, 36, 39);
                                this.SetTableValue(alarmRegister, table, 34, 40, Resources.tbl_AlarmRegister_InputSignalsChanged, Resources.tbl_Yes, Resources.tbl_No);
                                // Range row for 41 to 47; the module-related flags follow with row
                                // 36 on position 48.
                                this.SetTableEmptyRange(table, 35, 41, 47);
                                this.SetTableValue(alarmRegister, table, 36, 48, Resources.tbl_AlarmRegister_NoAssociationToBaseModule, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 37, 49, Resources.tbl_AlarmRegister_NoMeasuredValues, Resources.tbl_Yes, Resources.tbl_No);
                                this.SetTableValue(alarmRegister, table, 38, 50, Resources.tbl_AlarmRegister_ChangeOfBaseModule, Resources.tbl_Yes, Resources.tbl_No);
                                // The last row covers positions 51 to 63.
                                this.SetTableEmptyRange(table, 39, 51, 63);
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_r_log_LogOverUndervoltage)
                    {
                        // Over/undervoltage log: reads a profile via GetProfilePack and lists one
                        // row per period entry.
                        MessageList = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_log_LogOverUndervoltage_OBIS);
                        // ReadProfile yields a GetProfilePackResponse or null, the profile
                        // counterpart of ReadProcParameter.
                        GetProfilePackResponse response = ReadProfile(MessageList);
                        if (response == null)
                            throw new Exception();
                        // An empty header list makes the branch add nothing, so the panel stays
                        // blank without a message.
                        if (response.HeaderList.Count > 0)
                        {
                            // The device's own seconds index at reply time; every entry's time is
                            // computed relative to it.
                            long secondsIndex = response.ActTime.SecIndex.Value;
                            // One scaler per header entry, in value-list order. Entry 0 belongs to
                            // the event number and is never used for scaling.
                            List<int> scalerList = new List<int>();
                            UC_DataGrid uc_dg = new UC_DataGrid();
                            uc_dg.Width = this.splitContainerConfiguration.Panel2.Width;
                            uc_dg.Height = this.splitContainerConfiguration.Panel2.Height;
                            uc_dg.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                            this.splitContainerConfiguration.Panel2.Controls.Add(uc_dg);
                            GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                            groupbox.Text = Resources.node_r_log_LogOverUndervoltage_Text;
                            DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                            table.ReadOnly = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[0].Name = Resources.tbl_Time;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[1].Name = Resources.tbl_SecondsIndex;
                            // Button column: UseColumnTextForButtonValue makes every cell show the
                            // same column text. The cell's Value is therefore free, and the status
                            // is kept in Tag instead.
                            table.Columns.Add(new DataGridViewButtonColumn());
                            table.Columns[2].Name = Resources.node_r_StatusWord_Text;
                            ((DataGridViewButtonColumn)table.Columns[2]).Text = Resources.tbl_StatusWord_Show;
                            ((DataGridViewButtonColumn)table.Columns[2]).UseColumnTextForButtonValue = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[3].Name = Resources.tbl_EventNumber;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[4].Name = Resources.tbl_OverUnderVoltage_VoltageRMS_L1;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[5].Name = Resources.tbl_OverUnderVoltage_VoltageRMS_L2;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[6].Name = Resources.tbl_OverUnderVoltage_VoltageRMS_L3;
                            // Header order must match each period's value-list order, since
                            // scalerList[i2] is applied to ValueList[i2].
                            foreach (_SML_ProfObjHeaderEntry header in response.HeaderList)
                                scalerList.Add(header.Scaler.Value);
                            // All rows are created at once so the loop below can address them by
                            // index.
                            table.Rows.Add(response.PeriodList.Count);
                            // Stored widths are applied before the ColumnWidthChanged handler is
                            // attached, so width changes made by this call do not reach
                            // ResizeColumnLogOverUndervoltage.
                            ResizeTableWithSettings(table, Utilities.Settings.Instance.TableWidths_LogOverUndervoltage);
                            // The grid is new for every double-click, so these handlers are
                            // attached once per grid and do not pile up on an old one.
                            table.CellContentClick += new DataGridViewCellEventHandler(ShowStatusWord);
                            table.ColumnWidthChanged += new DataGridViewColumnEventHandler(ResizeColumnLogOverUndervoltage);
                            for (int i = 0; i < response.PeriodList.Count; i++)
                            {
                                // Converts a device seconds index into local time. Elapsed seconds
                                // are the reply's current index minus the entry's index,
                                // subtracted from the PC clock now. Example: current 100000 and
                                // entry 99400 give secDif 600, so the row shows ten minutes before
                                // now. The result depends on the PC clock at display time.
                                long secDif = secondsIndex - response.PeriodList[i].ValTime.SecIndex.Value;
                                table.Rows[i].Cells[0].Value = DateTime.Now.AddSeconds(-secDif).ToString();
                                // The raw index is shown too, so rows can be matched with the
                                // device even if the computed time is off.
                                table.Rows[i].Cells[1].Value = response.PeriodList[i].ValTime.SecIndex.Value.ToString();
                                // The entry's status word is kept for the button in this row;
                                // ShowStatusWord, wired above, is the click handler for these
                                // cells.
                                table.Rows[i].Cells[2].Tag = response.PeriodList[i].Status.Value;
                                // The event number is the first value; its tooltip text comes from
                                // GetEventToolTipText for the same number.
                                table.Rows[i].Cells[3].Value = response.PeriodList[i].ValueList[0].Value.UnsignedValue.Value;
                                table.Rows[i].Cells[3].ToolTipText = GetEventToolTipText(response.PeriodList[i].ValueList[0].Value.UnsignedValue.Value);
                                // Remaining values fill columns 4 onward: value i2 goes to column
                                // i2 + 3, so values 1, 2 and 3 land in the L1, L2 and L3 columns.
                                // A value list longer than the columns throws and ends in the
                                // outer catch.
                                for (int i2 = 1; i2 < response.PeriodList[i].ValueList.Count; i2++)
                                {
                                    // Applies the header scaler as a power of ten. Example: scaler
                                    // -1 and raw 2301 give 230.1; scaler 0 leaves the raw value
                                    // unchanged.
                                    double _value = Math.Pow(10, scalerList[i2]) * response.PeriodList[i].ValueList[i2].Value.IntegerValue.Value;
                                    table.Rows[i].Cells[i2 + 3].Value = _value.ToString();
                                }
                            }
                            // Called again once the rows are filled, with the same settings object
                            // used before filling.
                            ResizeTableWithoutSettings(table, Utilities.Settings.Instance.TableWidths_LogOverUndervoltage);
                        }
                    }
                    else if (e.Node.Name == Resources.node_r_log_LogPhaseFailure)
                    {
                        // Phase-failure log: same layout as the over/undervoltage log, but with
                        // its own OBIS, group text and width settings.
                        MessageList = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_log_LogPhaseFailure_OBIS);
                        GetProfilePackResponse response = ReadProfile(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.HeaderList.Count > 0)
                        {
                            long secondsIndex = response.ActTime.SecIndex.Value;
                            List<int> scalerList = new List<int>();
                            UC_DataGrid uc_dg = new UC_DataGrid();
                            uc_dg.Width = this.splitContainerConfiguration.Panel2.Width;
                            uc_dg.Height = this.splitContainerConfiguration.Panel2.Height;
                            uc_dg.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                            this.splitContainerConfiguration.Panel2.Controls.Add(uc_dg);
                            GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                            groupbox.Text = Resources.node_r_log_LogPhaseFailure_Text;
                            DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                            table.ReadOnly = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[0].Name = Resources.tbl_Time;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[1].Name = Resources.tbl_SecondsIndex;
                            table.Columns.Add(new DataGridViewButtonColumn());
                            table.Columns[2].Name = Resources.node_r_StatusWord_Text;
                            ((DataGridViewButtonColumn)table.Columns[2]).Text = Resources.tbl_StatusWord_Show;
                            ((DataGridViewButtonColumn)table.Columns[2]).UseColumnTextForButtonValue = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[3].Name = Resources.tbl_EventNumber;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            // These columns reuse the over/undervoltage voltage titles.
                            table.Columns[4].Name = Resources.tbl_OverUnderVoltage_VoltageRMS_L1;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[5].Name = Resources.tbl_OverUnderVoltage_VoltageRMS_L2;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[6].Name = Resources.tbl_OverUnderVoltage_VoltageRMS_L3;
                            foreach (_SML_ProfObjHeaderEntry header in response.HeaderList)
                                scalerList.Add(header.Scaler.Value);
                            table.Rows.Add(response.PeriodList.Count);
                            // Has its own stored widths and resize handler, so the column widths
                            // of the two logs are kept separately.
                            ResizeTableWithSettings(table, Utilities.Settings.Instance.TableWidths_LogPhaseFailure);
                            table.CellContentClick += new DataGridViewCellEventHandler(ShowStatusWord);
                            table.ColumnWidthChanged += new DataGridViewColumnEventHandler(ResizeColumnLogPhaseFailure);
                            for (int i = 0; i < response.PeriodList.Count; i++)
                            {
                                // Same time conversion. Example: current 5000 and entry 1400 give
                                // secDif 3600, one hour before now.
                                long secDif = secondsIndex - response.PeriodList[i].ValTime.SecIndex.Value;
                                table.Rows[i].Cells[0].Value = DateTime.Now.AddSeconds(-secDif).ToString();
                                table.Rows[i].Cells[1].Value = response.PeriodList[i].ValTime.SecIndex.Value.ToString();
                                table.Rows[i].Cells[2].Tag = response.PeriodList[i].Status.Value;
                                table.Rows[i].Cells[3].Value = response.PeriodList[i].ValueList[0].Value.UnsignedValue.Value;
                                table.Rows[i].Cells[3].ToolTipText = GetEventToolTipText(response.PeriodList[i].ValueList[0].Value.UnsignedValue.Value);
                                for (int i2 = 1; i2 < response.PeriodList[i].ValueList.Count; i2++)
                                {
                                    // Same scaling. Example: scaler -2 and raw 23045 give 230.45.
                                    double _value = Math.Pow(10, scalerList[i2]) * response.PeriodList[i].ValueList[i2].Value.IntegerValue.Value;
                                    table.Rows[i].Cells[i2 + 3].Value = _value.ToString();
                                }
                            }
                            ResizeTableWithoutSettings(table, Utilities.Settings.Instance.TableWidths_LogPhaseFailure);
                        }
                    }
                    else if (e.Node.Name == Resources.node_r_log_LogPhaseAngleMonitor)
                    {
                        // Phase-angle monitor log: same structure, with the three value columns
                        // titled as the angle between current and voltage of each phase.
                        MessageList = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_log_LogPhaseAngleMonitor_OBIS);
                        GetProfilePackResponse response = ReadProfile(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.HeaderList.Count > 0)
                        {
                            long secondsIndex = response.ActTime.SecIndex.Value;
                            List<int> scalerList = new List<int>();
                            UC_DataGrid uc_dg = new UC_DataGrid();
                            uc_dg.Width = this.splitContainerConfiguration.Panel2.Width;
                            uc_dg.Height = this.splitContainerConfiguration.Panel2.Height;
                            uc_dg.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                            this.splitContainerConfiguration.Panel2.Controls.Add(uc_dg);
                            GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                            groupbox.Text = Resources.node_r_log_LogPhaseAngleMonitor_Text;
                            DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                            table.ReadOnly = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[0].Name = Resources.tbl_Time;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[1].Name = Resources.tbl_SecondsIndex;
                            table.Columns.Add(new DataGridViewButtonColumn());
                            table.Columns[2].Name = Resources.node_r_StatusWord_Text;
                            ((DataGridViewButtonColumn)table.Columns[2]).Text = Resources.tbl_StatusWord_Show;
                            ((DataGridViewButtonColumn)table.Columns[2]).UseColumnTextForButtonValue = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[3].Name = Resources.tbl_EventNumber;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[4].Name = Resources.tbl_pam_PhaseAngle_IL1_UL1;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[5].Name = Resources.tbl_pam_PhaseAngle_IL2_UL2;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[6].Name = Resources.tbl_pam_PhaseAngle_IL3_UL3;
                            foreach (_SML_ProfObjHeaderEntry header in response.HeaderList)
                                scalerList.Add(header.Scaler.Value);
                            table.Rows.Add(response.PeriodList.Count);
                            ResizeTableWithSettings(table, Utilities.Settings.Instance.TableWidths_LogPhaseAngleMonitor);
                            table.CellContentClick += new DataGridViewCellEventHandler(ShowStatusWord);
                            // Own resize handler and width settings, so its widths persist apart
                            // from the other logs.
                            table.ColumnWidthChanged += new DataGridViewColumnEventHandler(ResizeColumnLogPhaseAngleMonitor);
                            for (int i = 0; i < response.PeriodList.Count; i++)
                            {
                                long secDif = secondsIndex - response.PeriodList[i].ValTime.SecIndex.Value;
                                table.Rows[i].Cells[0].Value = DateTime.Now.AddSeconds(-secDif).ToString();
                                table.Rows[i].Cells[1].Value = response.PeriodList[i].ValTime.SecIndex.Value.ToString();
                                table.Rows[i].Cells[2].Tag = response.PeriodList[i].Status.Value;
                                table.Rows[i].Cells[3].Value = response.PeriodList[i].ValueList[0].Value.UnsignedValue.Value;
                                table.Rows[i].Cells[3].ToolTipText = GetEventToolTipText(response.PeriodList[i].ValueList[0].Value.UnsignedValue.Value);
                                for (int i2 = 1; i2 < response.PeriodList[i].ValueList.Count; i2++)
                                {
                                    // Angles use the header scaler too. Example: scaler -1 and raw
                                    // 1205 give 120.5.
                                    double _value = Math.Pow(10, scalerList[i2]) * response.PeriodList[i].ValueList[i2].Value.IntegerValue.Value;
                                    table.Rows[i].Cells[i2 + 3].Value = _value.ToString();
                                }
                            }
                            ResizeTableWithoutSettings(table, Utilities.Settings.Instance.TableWidths_LogPhaseAngleMonitor);
                        }
                    }
                    else if (e.Node.Name == Resources.node_r_log_LogOvercurrent)
                    {
                        // Overcurrent log: same structure with four value columns, the fourth for
                        // the neutral conductor.
                        MessageList = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_log_LogOvercurrent_OBIS);
                        GetProfilePackResponse response = ReadProfile(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.HeaderList.Count > 0)
                        {
                            long secondsIndex = response.ActTime.SecIndex.Value;
                            List<int> scalerList = new List<int>();
                            UC_DataGrid uc_dg = new UC_DataGrid();
                            uc_dg.Width = this.splitContainerConfiguration.Panel2.Width;
                            uc_dg.Height = this.splitContainerConfiguration.Panel2.Height;
                            uc_dg.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                            this.splitContainerConfiguration.Panel2.Controls.Add(uc_dg);
                            GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                            groupbox.Text = Resources.node_r_log_LogOvercurrent_Text;
                            DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                            table.ReadOnly = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[0].Name = Resources.tbl_Time;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[1].Name = Resources.tbl_SecondsIndex;
                            table.Columns.Add(new DataGridViewButtonColumn());
                            table.Columns[2].Name = Resources.node_r_StatusWord_Text;
                            ((DataGridViewButtonColumn)table.Columns[2]).Text = Resources.tbl_StatusWord_Show;
                            ((DataGridViewButtonColumn)table.Columns[2]).UseColumnTextForButtonValue = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[3].Name = Resources.tbl_EventNumber;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[4].Name = Resources.tbl_OverCurrent_Current_RMS_L1;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[5].Name = Resources.tbl_OverCurrent_Current_RMS_L2;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[6].Name = Resources.tbl_OverCurrent_Current_RMS_L3;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            // Column 7 exists only in this log; it takes value 4, because value i2
                            // lands in column i2 + 3.
                            table.Columns[7].Name = Resources.tbl_OverCurrent_Current_RMS_N;
                            foreach (_SML_ProfObjHeaderEntry header in response.HeaderList)
                                scalerList.Add(header.Scaler.Value);
                            table.Rows.Add(response.PeriodList.Count);
                            ResizeTableWithSettings(table, Utilities.Settings.Instance.TableWidths_LogOvercurrent);
                            table.CellContentClick += new DataGridViewCellEventHandler(ShowStatusWord);
                            table.ColumnWidthChanged += new DataGridViewColumnEventHandler(ResizeColumnLogOvercurrent);
                            for (int i = 0; i < response.PeriodList.Count; i++)
                            {
                                long secDif = secondsIndex - response.PeriodList[i].ValTime.SecIndex.Value;
                                table.Rows[i].Cells[0].Value = DateTime.Now.AddSeconds(-secDif).ToString();
                                table.Rows[i].Cells[1].Value = response.PeriodList[i].ValTime.SecIndex.Value.ToString();
                                table.Rows[i].Cells[2].Tag = response.PeriodList[i].Status.Value;
                                table.Rows[i].Cells[3].Value = response.PeriodList[i].ValueList[0].Value.UnsignedValue.Value;
                                table.Rows[i].Cells[3].ToolTipText = GetEventToolTipText(response.PeriodList[i].ValueList[0].Value.UnsignedValue.Value);
                                // Handles up to four values per entry here; a fifth would have no
                                // column and throws.
                                for (int i2 = 1; i2 < response.PeriodList[i].ValueList.Count; i2++)
                                {
                                    double _value = Math.Pow(10, scalerList[i2]) * response.PeriodList[i].ValueList[i2].Value.IntegerValue.Value;
                                    table.Rows[i].Cells[i2 + 3].Value = _value.ToString();
                                }
                            }
                            ResizeTableWithoutSettings(table, Utilities.Settings.Instance.TableWidths_LogOvercurrent);
                        }
                    }
                    else if (e.Node.Name == Resources.node_r_log_LogIOStatusChange)
                    {
                        // I/O status-change log: the reply is first converted to IOInfoEntry
                        // items, which feed both the grid and the CSV export.
                        MessageList = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_log_LogIOStatusChange_OBIS);
                        GetProfilePackResponse response = ReadProfile(MessageList);
                        if (response == null)
                            throw new Exception();
                        // As in the other logs, no header entries means nothing is shown at all,
                        // export button included.
                        if (response.HeaderList.Count > 0)
                        {
                            // FromResponse yields each entry's time, index, status, event number
                            // and list of on/off states. Both the export and the grid below read
                            // these items instead of the raw reply.
                            List<Model.IOInfoEntry> entries = Model.IOInfoEntry.FromResponse(response);
                            long secondsIndex = response.ActTime.SecIndex.Value;
                            List<int> scalerList = new List<int>();
                            // Export button at a fixed left position, anchored top-right, so it
                            // keeps its distance to the right edge when the panel resizes.
                            Button saveButton = new Button();
                            saveButton.Text = "Export";
                            saveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                            saveButton.Left = 1000;
                            // The handler captures the entries of this read, so exporting later
                            // writes the values as loaded at this double-click, not a fresh
                            // reading.
                            saveButton.Click += (o, a) => {
                                var saveFileDialog = new SaveFileDialog();
                                saveFileDialog.AddExtension = true;
                                saveFileDialog.DefaultExt = "csv";
                                saveFileDialog.Filter = "CSV-File (*.csv)|*.csv";
                                string text = "";
                                // Nothing is written when the save dialog is cancelled.
                                if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                                    // Semicolon-separated with a fixed header: time, seconds
                                    // index, status word, event number, five inputs, then the
                                    // eight output columns in the same order as the grid.
                                    text += "Zeit;Sekundenindex;Statuswort;Ereignissnummer;I1;I2;I3;I4;I5;O1-a;O2-a;O3-a;O4-a;O5-a;O5-b;O6-a;O6-b;\n";
                                    foreach (var entry in entries)
                                    {
                                        // The status word is written as hexadecimal with a 0x
                                        // prefix. Example: status 255 becomes 0xFF.
                                        var line = $"{entry.Time};{entry.SecIndex};0x{entry.Status.ToString("X")};{entry.EventNumber};";
                                        // Each state is written with bool formatting, so the file
                                        // holds True or False per column. A trailing semicolon
                                        // ends every line, header included.
                                        foreach (var bit in entry.IOStates)
                                        {
                                            line += $"{bit};";
                                        }
                                        line += "\n";
                                        text += line;
                                    }
                                    // The write has its own catch, which shows a fixed message
                                    // box. This handler runs after the double-click handler has
                                    // returned, outside its try and its logging.
                                    try
                                    {
                                        System.IO.File.WriteAllText(saveFileDialog.FileName, text);
                                    }
                                    catch
                                    {
                                        MessageBox.Show("File kann nicht geschrieben werden");
                                    }
                                }
                            };
                            // Added to Panel2 before the grid, so it sits earlier in the z-order
                            // and stays visible on top of the grid that fills the panel.
                            splitContainerConfiguration.Panel2.Controls.Add(saveButton);
                            UC_DataGrid uc_dg = new UC_DataGrid();
                            uc_dg.Width = this.splitContainerConfiguration.Panel2.Width;
                            uc_dg.Height = this.splitContainerConfiguration.Panel2.Height;
                            uc_dg.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                            this.splitContainerConfiguration.Panel2.Controls.Add(uc_dg);
                            GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                            groupbox.Text = Resources.node_r_log_LogIOStatusChange_Text;
                            DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                            table.ReadOnly = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[0].Name = Resources.tbl_Time;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[1].Name = Resources.tbl_SecondsIndex;
                            table.Columns.Add(new DataGridViewButtonColumn());
                            table.Columns[2].Name = Resources.node_r_StatusWord_Text;
                            ((DataGridViewButtonColumn)table.Columns[2]).Text = Resources.tbl_StatusWord_Show;
                            ((DataGridViewButtonColumn)table.Columns[2]).UseColumnTextForButtonValue = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[3].Name = Resources.tbl_EventNumber;
                            // Thirteen image columns follow: five inputs, then the outputs, with
                            // both contacts of outputs 5 and 6.
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[4].Name = Resources.tbl_Input_1;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[5].Name = Resources.tbl_Input_2;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[6].Name = Resources.tbl_Input_3;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[7].Name = Resources.tbl_Input_4;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[8].Name = Resources.tbl_Input_5;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[9].Name = Resources.tbl_Output_1;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[10].Name = Resources.tbl_Output_2;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[11].Name = Resources.tbl_Output_3;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[12].Name = Resources.tbl_Output_4;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[13].Name = Resources.tbl_Output_5_NormallyOpen;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[14].Name = Resources.tbl_Output_5_NormallyClosed;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[15].Name = Resources.tbl_Output_6_NormallyOpen;
                            table.Columns.Add(new DataGridViewImageColumn());
                            table.Columns[16].Name = Resources.tbl_Output_6_NormallyClosed;
                            foreach (_SML_ProfObjHeaderEntry header in response.HeaderList)
                                scalerList.Add(header.Scaler.Value);
                            table.Rows.Add(response.PeriodList.Count);
                            // Stored widths for this log; the export button is not part of the
                            // grid and is not resized by this call.
                            ResizeTableWithSettings(table, Utilities.Settings.Instance.TableWidths_LogIOStatusChange);
                            table.CellContentClick += new DataGridViewCellEventHandler(ShowStatusWord);
                            table.ColumnWidthChanged += new DataGridViewColumnEventHandler(ResizeColumnLogIOStatusChange);
                            // Rows were allocated from PeriodList.Count while this loop walks the
                            // converted entries, so it relies on FromResponse yielding no more
                            // entries than periods.
                            for (int i = 0; i < entries.Count; i++)
                            {
                                Model.IOInfoEntry entry = entries[i];
                                // Time, index and status come ready from the entry; the
                                // seconds-index conversion of the other logs is not repeated here.
                                table.Rows[i].Cells[0].Value = entry.Time;
                                table.Rows[i].Cells[1].Value = entry.SecIndex;
                                table.Rows[i].Cells[2].Tag = entry.Status;
                                table.Rows[i].Cells[3].Value = entry.EventNumber;
                                table.Rows[i].Cells[3].ToolTipText = GetEventToolTipText(entry.EventNumber);
                                // States 0 to 12 go to columns 4 to 16, the same order as the CSV
                                // columns after the event number. An entry with fewer than 13
                                // states throws and ends in the outer catch.
                                for (int i2 = 0; i2 < 13; i2++)
                                {
                                    table.Rows[i].Cells[i2 + 4].Value = entry.IOStates[i2] ? Resources.output_on : Resources.output_off;
                                }
                            }
                            ResizeTableWithoutSettings(table, Utilities.Settings.Instance.TableWidths_LogIOStatusChange);
                        }
                    }
                    else if (e.Node.Name == Resources.node_r_log_LogPlugAndPlay)
                    {
                        // Plug-and-play log: shows the raw index instead of a computed time, so it
                        // has no time column.
                        MessageList = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_log_LogPlugAndPlay_OBIS);
                        GetProfilePackResponse response = ReadProfile(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.HeaderList.Count > 0)
                        {
                            long secondsIndex = response.ActTime.SecIndex.Value;
                            List<int> scalerList = new List<int>();
                            UC_DataGrid uc_dg = new UC_DataGrid();
                            uc_dg.Width = this.splitContainerConfiguration.Panel2.Width;
                            uc_dg.Height = this.splitContainerConfiguration.Panel2.Height;
                            uc_dg.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                            this.splitContainerConfiguration.Panel2.Controls.Add(uc_dg);
                            GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                            groupbox.Text = Resources.node_r_log_LogPlugAndPlay_Text;
                            DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                            table.ReadOnly = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[0].Name = Resources.tbl_Index;
                            // The status button sits in column 1 here, not 2; ShowStatusWord is
                            // still the handler attached to the grid.
                            table.Columns.Add(new DataGridViewButtonColumn());
                            table.Columns[1].Name = Resources.node_r_StatusWord_Text;
                            ((DataGridViewButtonColumn)table.Columns[1]).Text = Resources.tbl_StatusWord_Show;
                            ((DataGridViewButtonColumn)table.Columns[1]).UseColumnTextForButtonValue = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[2].Name = Resources.tbl_EventNumber;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[3].Name = Resources.tbl_DeviceID_ServerID;
                            // Scalers are collected as in the other logs, but the values shown
                            // below are an unsigned number and an octet string, so none is scaled.
                            foreach (_SML_ProfObjHeaderEntry header in response.HeaderList)
                                scalerList.Add(header.Scaler.Value);
                            table.Rows.Add(response.PeriodList.Count);
                            ResizeTableWithSettings(table, Utilities.Settings.Instance.TableWidths_LogPlugAndPlay);
                            table.CellContentClick += new DataGridViewCellEventHandler(ShowStatusWord);
                            table.ColumnWidthChanged += new DataGridViewColumnEventHandler(ResizeColumnLogPlugAndPlay);
                            // ValueList[0] is not shown here: the event number is value 1 and the
                            // server ID value 2.
                            for (int i = 0; i < response.PeriodList.Count; i++)
                            {
                                // The seconds index is shown in the index column.
                                table.Rows[i].Cells[0].Value = response.PeriodList[i].ValTime.SecIndex.Value.ToString();
                                table.Rows[i].Cells[1].Tag = response.PeriodList[i].Status.Value;
                                table.Rows[i].Cells[2].Value = response.PeriodList[i].ValueList[1].Value.UnsignedValue.Value;
                                table.Rows[i].Cells[2].ToolTipText = GetEventToolTipText(response.PeriodList[i].ValueList[1].Value.UnsignedValue.Value);
                                // The server ID is shown as the octet string text of value 2.
                                table.Rows[i].Cells[3].Value = response.PeriodList[i].ValueList[2].Value.OctetStringValue.Value;
                            }
                            ResizeTableWithoutSettings(table, Utilities.Settings.Instance.TableWidths_LogPlugAndPlay);
                        }
                    }
                    else if (e.Node.Name == Resources.node_r_log_LogFirmwareUpdate)
                    {
                        // The firmware update log is delegated.
                        Read_log_FWUpdate();
                    }
                    else if (e.Node.Name == Resources.node_r_log_LogBridging)
                    {
                        // Bridging log: one value per entry, the bridging time, shown unscaled
                        // next to the computed time.
                        MessageList = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_log_LogBridging_OBIS);
                        GetProfilePackResponse response = ReadProfile(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.HeaderList.Count > 0)
                        {
                            long secondsIndex = response.ActTime.SecIndex.Value;
                            UC_DataGrid uc_dg = new UC_DataGrid();
                            uc_dg.Width = this.splitContainerConfiguration.Panel2.Width;
                            uc_dg.Height = this.splitContainerConfiguration.Panel2.Height;
                            uc_dg.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                            this.splitContainerConfiguration.Panel2.Controls.Add(uc_dg);
                            GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                            groupbox.Text = Resources.node_r_log_LogBridging_Text;
                            DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                            table.ReadOnly = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[0].Name = Resources.tbl_Time;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[1].Name = Resources.tbl_SecondsIndex;
                            table.Columns.Add(new DataGridViewButtonColumn());
                            table.Columns[2].Name = Resources.node_r_StatusWord_Text;
                            ((DataGridViewButtonColumn)table.Columns[2]).Text = Resources.tbl_StatusWord_Show;
                            ((DataGridViewButtonColumn)table.Columns[2]).UseColumnTextForButtonValue = true;
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[3].Name = Resources.tbl_BridgingTime;
                            // Width set before ResizeTableWithSettings, which may replace it with
                            // a stored width.
                            table.Columns[3].Width = 200;
                            table.Rows.Add(response.PeriodList.Count);
                            ResizeTableWithSettings(table, Utilities.Settings.Instance.TableWidths_LogBridging);
                            table.CellContentClick += new DataGridViewCellEventHandler(ShowStatusWord);
                            table.ColumnWidthChanged += new DataGridViewColumnEventHandler(ResizeColumnLogBridging);
                            for (int i = 0; i < response.PeriodList.Count; i++)
                            {
                                // Same conversion from device index to local time as the other
                                // logs.
                                long secDif = secondsIndex - response.PeriodList[i].ValTime.SecIndex.Value;
                                table.Rows[i].Cells[0].Value = DateTime.Now.AddSeconds(-secDif).ToString();
                                table.Rows[i].Cells[1].Value = response.PeriodList[i].ValTime.SecIndex.Value.ToString();
                                table.Rows[i].Cells[2].Tag = response.PeriodList[i].Status.Value;
                                // Shown as the raw unsigned number; no header scaler is applied in
                                // this branch.
                                table.Rows[i].Cells[3].Value = response.PeriodList[i].ValueList[0].Value.UnsignedValue.Value;
                            }
                            ResizeTableWithoutSettings(table, Utilities.Settings.Instance.TableWidths_LogBridging);
                        }
                    }
                    else if (e.Node.Name == Resources.node_r_p_MDP)
                    {
                        // Load-profile read: a modal DlgEdit holding UC_ReadEntries lets the user
                        // pick a range mode by radio button before any request is sent.
                        UC_ReadEntries uc_re = new UC_ReadEntries();
                        DlgEdit dlg1 = new DlgEdit();
                        dlg1.Text = Resources.dlg_Title_ReadCommand;
                        // DlgEdit's Controls[2] receives the content in every dialog of this
                        // method; like the user controls, it is found by position.
                        dlg1.Controls[2].Controls.Add(uc_re);
                        GroupBox groupbox = (GroupBox)uc_re.Controls[0];
                        groupbox.Text = Resources.node_r_p_MDP_Text;
                        // Dialog sizing pattern used by the edit dialogs below. Anchor top-left,
                        // take the group box's designed size as its minimum, size the content area
                        // to the box plus 6 pixels and the dialog to the box plus MARGIN_HEIGHT
                        // and MARGIN_WIDTH, and fix those as minimums. Only then is everything
                        // anchored on all four sides.
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        groupbox.MinimumSize = groupbox.Size;
                        dlg1.Controls[2].Height = groupbox.Height + 6;
                        dlg1.Controls[2].Width = groupbox.Width + 6;
                        dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                        dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                        dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                        dlg1.MinimumSize = dlg1.Size;
                        // Switching to full anchoring only after the sizes are fixed keeps the
                        // sizing steps from stretching the box while the dialog is adjusted; later
                        // resizing then stretches the content.
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        uc_re.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        // Centred over the main form for the first showing. It is set to Manual
                        // right after, so a repeated ShowDialog in the validation loop reopens
                        // where the user left the dialog.
                        dlg1.StartPosition = FormStartPosition.CenterParent;
                        DialogResult dlgResult = dlg1.ShowDialog();
                        dlg1.StartPosition = FormStartPosition.Manual;

                        if (dlgResult == DialogResult.OK)
                        {
                            // Only radio button 6, the date range mode, needs checking, and its
                            // range must pass IsDateDiffInBounds. On failure a warning is shown
                            // and the same dialog reopens with the input kept; Cancel leaves the
                            // loop with valid still false.
                            bool valid = false;
                            while (!valid)
                            {
                                if (((RadioButton)groupbox.Controls[6]).Checked)
                                {
                                    valid = uc_re.IsDateDiffInBounds();
                                    if (!valid)
                                    {
                                        MessageBox.Show(Resources.msg_TimeDiffInvalid, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        dlgResult = dlg1.ShowDialog();
                                        if (dlgResult == DialogResult.Cancel)
                                            break;
                                    }
                                }
                                else
                                {
                                    valid = true;
                                }
                            }

                            // Nothing is requested when the user cancelled during validation.
                            if (valid)
                            {
                                // start and end are device seconds indexes. Modes that leave them
                                // equal use a single request; others go to the background worker.
                                long end = 0;
                                long start = 0;
                                string responseText = "";
                                // Radio buttons 9, 10 and 11 need the real first and last entries:
                                // a request with 0, 0 yields the oldest entry's index, and one
                                // with SECINDEX_MAX twice yields the newest. Button 11 uses these
                                // two values as they are.
                                if (((RadioButton)groupbox.Controls[11]).Checked ||
                                    ((RadioButton)groupbox.Controls[10]).Checked ||
                                    ((RadioButton)groupbox.Controls[9]).Checked)
                                {
                                    MessageList = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_p_MDP_OBIS, 0, 0);
                                    MessageList = Communication.SendReceiveSMLMessage(MessageList);
                                    // If the first query brought no profile reply, the second is
                                    // skipped and end stays 0.
                                    bool valueRecieved = false;
                                    foreach (_SML_Message Message in MessageList)
                                    {
                                        if (Message.MessageBody.Count > 0 && Message.MessageBody[0].GetType() == typeof(GetProfilePackResponse))
                                        {
                                            var response = (GetProfilePackResponse)Message.MessageBody[0];
                                            // Takes the first period of the reply; a reply with an
                                            // empty period list throws and ends in the outer
                                            // catch.
                                            start = response.PeriodList[0].ValTime.SecIndex.Value;
                                            valueRecieved = true; 
                                        }
                                    }
                                    if (valueRecieved) { 
                                        MessageList = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_p_MDP_OBIS, SECINDEX_MAX, SECINDEX_MAX);
                                        MessageList = Communication.SendReceiveSMLMessage(MessageList);
                                        foreach (_SML_Message Message in MessageList)
                                        {
                                            if (Message.MessageBody.Count > 0 && Message.MessageBody[0].GetType() == typeof(GetProfilePackResponse))
                                            {
                                                var response = (GetProfilePackResponse)Message.MessageBody[0];
                                                end = response.PeriodList[0].ValTime.SecIndex.Value;
                                            }
                                        }
                                    }
                                }
                                // Button 10 keeps only the last 86400 seconds (one day), and the
                                // result is never below 0. Example: start 1000 and end 200000 give
                                // start 113600. A start already inside the day is left alone.
                                if (((RadioButton)groupbox.Controls[10]).Checked)
                                {
                                    if (start < end - 86400)
                                    {
                                        start = end - 86400;
                                        if (start < 0)
                                            start = 0;
                                    }
                                }
                                else if (((RadioButton)groupbox.Controls[9]).Checked)
                                {
                                    // Button 9 keeps the last seven days, 604800 seconds. Example:
                                    // start 0 and end 700000 give start 95200.
                                    if (start < end - 7 * 86400)
                                    {
                                        start = end - 7 * 86400;
                                        if (start < 0)
                                            start = 0;
                                    }
                                }
                                else if (((RadioButton)groupbox.Controls[8]).Checked)
                                {
                                    // Button 8 sets both ends to SECINDEX_MAX, which makes them
                                    // equal and takes the single-request path below.
                                    start = SECINDEX_MAX;
                                    end = SECINDEX_MAX;
                                }
                                else if (((RadioButton)groupbox.Controls[7]).Checked)
                                {
                                    // Button 7 sets both ends to 0, which also takes the
                                    // single-request path.
                                    start = 0;
                                    end = 0;
                                }
                                else if (((RadioButton)groupbox.Controls[6]).Checked)
                                {
                                    // Button 6 converts the chosen dates: the device's current
                                    // seconds index is read into end, then both picker times
                                    // become offsets from it.
                                    MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_SecondsIndex_OBIS);
                                    MessageList = Communication.SendReceiveSMLMessage(MessageList);
                                    foreach (_SML_Message Message in MessageList)
                                    {
                                        if (Message.MessageBody.Count > 0 && Message.MessageBody[0].GetType() == typeof(GetProcParameterResponse))
                                        {
                                            var response = (GetProcParameterResponse)Message.MessageBody[0];
                                            // This reply carries an SML time rather than a plain
                                            // value, so the index is taken from SMLTime.
                                            end = response.ParameterTree.ParameterValue.SMLTime.SecIndex.Value;
                                        }
                                    }

                                    // Both DateTime values start at the default 1 January of year
                                    // 1, so adding year - 1, month - 1 and day - 1 lands exactly
                                    // on the picked date. Example: month 3, day 5 adds 2 months
                                    // and then 4 days.
                                    DateTime activeTime = new DateTime();
                                    DateTime configTime = new DateTime();
                                    // create start time (zero-based)
                                    activeTime = activeTime.AddYears(((DateTimePicker)groupbox.Controls[3]).Value.Year - 1);
                                    // Months are added before days; adding the days first could
                                    // move past a month end and then be clipped by AddMonths.
                                    activeTime = activeTime.AddMonths(((DateTimePicker)groupbox.Controls[3]).Value.Month - 1);
                                    activeTime = activeTime.AddDays(((DateTimePicker)groupbox.Controls[3]).Value.Day - 1);
                                    // The start takes its date from picker 3 and its time of day
                                    // from picker 2; pickers 1 and 0 play the same roles for the
                                    // end time built below.
                                    activeTime = activeTime.AddHours(((DateTimePicker)groupbox.Controls[2]).Value.Hour);
                                    activeTime = activeTime.AddMinutes(((DateTimePicker)groupbox.Controls[2]).Value.Minute);                                    
                                    activeTime = activeTime.AddSeconds(((DateTimePicker)groupbox.Controls[2]).Value.Second);

                                    // create end time (zero-based)
                                    configTime = configTime.AddYears(((DateTimePicker)groupbox.Controls[1]).Value.Year - 1);
                                    configTime = configTime.AddMonths(((DateTimePicker)groupbox.Controls[1]).Value.Month - 1);
                                    configTime = configTime.AddDays(((DateTimePicker)groupbox.Controls[1]).Value.Day - 1);
                                    configTime = configTime.AddHours(((DateTimePicker)groupbox.Controls[0]).Value.Hour);
                                    configTime = configTime.AddMinutes(((DateTimePicker)groupbox.Controls[0]).Value.Minute);
                                    configTime = configTime.AddSeconds(((DateTimePicker)groupbox.Controls[0]).Value.Second);

                                    // The picked times are mapped onto the device index by their
                                    // distance from the PC clock now. Example: device index
                                    // 500000, with start picked two hours ago and end one hour
                                    // ago, gives start 492800 and end 496400. This assumes the PC
                                    // clock and the device index advance together.
                                    start = end - (long)(DateTime.Now - activeTime).TotalSeconds;
                                    // end is overwritten only after start has used the device's
                                    // current index.
                                    end = end - (long)(DateTime.Now - configTime).TotalSeconds;
                                }
                                responseText = "";
                                // Unequal ends are read in parts by backgroundWorkerMDP; equal
                                // ends take one direct request.
                                if (end != start)
                                {
                                    // Number of parts for the progress dialog, rounded up in
                                    // blocks of 100 seconds. Example: a range of 250 gives 2 with
                                    // remainder 50, so 3.
                                    long messageCount = (end - start) / 100;
                                    if ((end - start) % 100 != 0)
                                        messageCount++;
                                    // The worker gets start and end as a two-element list, in that
                                    // order.
                                    List<long> arguments = new List<long> { start, end };
                                    backgroundWorkerMDP.RunWorkerAsync(arguments);
                                    // The progress dialog is set up after the worker has been
                                    // started; the part count is passed as text.
                                    initializeProgressDialog(Resources.progress_Title_MDP, "", false, messageCount.ToString());
                                }
                                else
                                {
                                    MessageList = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_p_MDP_OBIS, start, end);
                                    MessageList = Communication.SendReceiveSMLMessage(MessageList);
                                    // HeadersSet, a field of the form, is set to false before
                                    // fillProfileList reads the reply.
                                    HeadersSet = false;
                                    // fillProfileList returns msg_Success when the reply was
                                    // listed; any other text is shown as the error.
                                    responseText = fillProfileList(MessageList);
                                    if (responseText != Resources.msg_Success)
                                    {
                                        MessageBox.Show(responseText, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                }
                            }
                        }
                        // Disposed at the end of this branch, whichever path was taken through the
                        // dialog.
                        dlg1.Dispose();
                    }
                    else if (e.Node.Name == Resources.node_r_fim_StatusOutputs)
                    {
                        // The output status read is delegated; the binary output write below calls
                        // it again to refresh.
                        Read_fim_StatusOutputs();
                    }
                    else if (e.Node.Name == Resources.node_w_p_MDPCapturePeriod)
                    {
                        // Capture-period write: the current value is read with the read OBIS,
                        // which is also the OBIS written to below.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_p_MDPCapturePeriod_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        UC_SingleValue uc_sv = new UC_SingleValue();
                        DlgEdit dlg1 = new DlgEdit();
                        dlg1.Controls[2].Controls.Add(uc_sv);
                        GroupBox groupbox = (GroupBox)uc_sv.Controls[0];
                        groupbox.Text = Resources.node_w_p_MDPCapturePeriod_Text;
                        // The single text box of UC_SingleValue, found by position; its text is
                        // what gets validated.
                        TextBox text = (TextBox)uc_sv.Controls[0].Controls[0];
                        if (response == null)
                            throw new Exception();
                        // Shows the device value as a decimal number so the user edits the current
                        // setting.
                        text.Text = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value.ToString();
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        groupbox.MinimumSize = groupbox.Size;
                        dlg1.Controls[2].Height = groupbox.Height + 6;
                        dlg1.Controls[2].Width = groupbox.Width + 6;
                        dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                        dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                        dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                        dlg1.MinimumSize = dlg1.Size;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        uc_sv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.StartPosition = FormStartPosition.CenterParent;
                        DialogResult dlgResult = dlg1.ShowDialog();
                        dlg1.StartPosition = FormStartPosition.Manual;
                        // Cancel on the first showing skips writing entirely.
                        if (dlgResult == DialogResult.OK)
                        {
                            ulong value1 = 0;
                            bool valid = false;
                            // Validation loop used by the single-value writes. Parse failures
                            // (empty text, letters, a minus sign, values beyond ulong) and
                            // out-of-range numbers both show the bounds message and reopen the
                            // dialog with the text kept. Cancel leaves with valid false.
                            while (!valid)
                            {
                                try
                                {
                                    value1 = UInt64.Parse(text.Text);
                                    // Both bounds are inclusive.
                                    if (value1 >= MDP_CAPTUREPERIOD_MIN && value1 <= MDP_CAPTUREPERIOD_MAX)
                                        valid = true;
                                    else
                                        throw new ArgumentOutOfRangeException();
                                }
                                catch (Exception)
                                {
                                    // The maximum is passed as the first format argument and the
                                    // minimum as the second.
                                    MessageBox.Show(string.Format(Resources.msg_Boundaries_SingleValue, MDP_CAPTUREPERIOD_MAX, MDP_CAPTUREPERIOD_MIN), Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                if (!valid)
                                {
                                    dlgResult = dlg1.ShowDialog();
                                    if (dlgResult == DialogResult.Cancel)
                                        break;
                                }
                            }
                            if (valid)
                            {
                                // One SetProcParameter request carrying the validated unsigned
                                // value.
                                MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_p_MDPCapturePeriod_OBIS, value1);
                                string responseText = SendWriteRequest(MessageList);
                                // An empty reply text counts as success, and only then is the
                                // value read back to refresh the panel.
                                if (responseText == "")
                                {
                                    Read_p_MDPCapturePeriod();
                                }
                                else
                                {
                                    // reportAttentionResponse gets the reply text first; when it
                                    // returns false, the generic communication error is shown
                                    // instead.
                                    if (!reportAttentionResponse(responseText))
                                        MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_w_fim_OutputEncoding)
                    {
                        // Output-encoding write: a reading of 0 preselects the EEG choice, and any
                        // other value the binary choice.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        UC_SingleSwitch uc_ss = new UC_SingleSwitch();
                        DlgEdit dlg1 = new DlgEdit();
                        dlg1.Controls[2].Controls.Add(uc_ss);
                        GroupBox groupbox = (GroupBox)uc_ss.Controls[0];
                        groupbox.Text = Resources.node_r_fim_OutputEncoding_Text;
                        RadioButton radioEEG = (RadioButton)uc_ss.Controls[0].Controls[1]; // first EEG
                        RadioButton radioBin = (RadioButton)uc_ss.Controls[0].Controls[0]; // then bin
                        radioEEG.Text = Resources.node_r_fim_EEG_Text;
                        radioBin.Text = Resources.node_r_fim_bin_Text;
                        if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
                            radioEEG.Checked = true;
                        else
                            radioBin.Checked = true;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        groupbox.MinimumSize = groupbox.Size;
                        dlg1.Controls[2].Height = groupbox.Height + 6;
                        dlg1.Controls[2].Width = groupbox.Width + 6;
                        dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                        dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                        dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                        dlg1.MinimumSize = dlg1.Size;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        uc_ss.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.StartPosition = FormStartPosition.CenterParent;
                        DialogResult dlgResult = dlg1.ShowDialog();
                        dlg1.StartPosition = FormStartPosition.Manual;
                        if (dlgResult == DialogResult.OK)
                        {
                            // Only two values are ever written: 1 for binary, 0 otherwise.
                            ulong encodingValue = 0;
                            if (radioBin.Checked)
                                encodingValue = 1;
                            MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS, encodingValue);
                            string responseText = SendWriteRequest(MessageList);
                            // The EEG and binary actions further down read the encoding again
                            // every time they run, so they see this change at once.
                            if (responseText == "")
                            {
                                Read_fim_OutputEncoding();
                            }
                            else
                            {
                                if (!reportAttentionResponse(responseText))
                                    MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_w_fim_Softstart)
                    {
                        // Softstart write: three numeric settings in a grid, plus the
                        // voltage-level start condition in a drop-down under it.
                        UC_DataGrid uc_dg = new UC_DataGrid();
                        DlgEdit dlg1 = new DlgEdit();
                        dlg1.Controls[2].Controls.Add(uc_dg);
                        GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                        groupbox.Text = Resources.node_r_fim_Softstart_Text;
                        // Label and combo are created here and added to the group box after the
                        // grid, so the grid stays at index 0 for the cast below.
                        Label label1 = new Label();
                        ComboBox combo1 = new ComboBox();
                        combo1.FlatStyle = FlatStyle.Flat;
                        // Attached before items are added and the device value selected, so the
                        // handler also runs for that initial selection.
                        combo1.SelectedIndexChanged += new EventHandler(AdaptVoltageLevelComboBoxColor);
                        uc_dg.Controls[0].Controls.Add(label1);
                        uc_dg.Controls[0].Controls.Add(combo1);
                        DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                        table.Columns.Add(new DataGridViewTextBoxColumn());
                        table.Columns.Add(new DataGridViewTextBoxColumn());
                        table.Columns[0].Name = Resources.uc_pq_FieldName;
                        table.Columns[0].Width = 250;
                        table.Columns[1].Name = Resources.tbl_Value;
                        table.Columns[1].Width = 200;
                        // Sorting is turned off so rows keep their fixed positions, which the
                        // index-based reads below rely on.
                        foreach (DataGridViewColumn table_column in table.Columns)
                        {
                            table_column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        // Three rows in fixed order: fixed delay, random delay, number of phases;
                        // the min/max lists below use the same order.
                        table.Rows.Add(3);
                        // Only the label cells are locked; the value cells stay editable.
                        table.Rows[0].Cells[0].ReadOnly = true;
                        table.Rows[0].Cells[0].Value = Resources.tbl_Softstart_FixedDelay;
                        // Each setting is a separate request with its own null check, so the grid
                        // fills one value at a time.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_Softstart_FixedDelay_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        // Stored as the reply's unsigned value, not as text. Edited cells later
                        // hold text, so the validation below parses ToString() to handle both.
                        table.Rows[0].Cells[1].Value = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                        table.Rows[1].Cells[0].ReadOnly = true;
                        table.Rows[1].Cells[0].Value = Resources.tbl_Softstart_RandomDelay;
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_Softstart_RandomDelay_OBIS);
                        response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        table.Rows[1].Cells[1].Value = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                        table.Rows[2].Cells[0].ReadOnly = true;
                        table.Rows[2].Cells[0].Value = Resources.tbl_Softstart_StartConditionNumPhases;
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_Softstart_StartConditionNumPhases_OBIS);
                        response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        table.Rows[2].Cells[1].Value = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                        label1.Text = Resources.tbl_Softstart_StartConditionVoltageLevel;
                        // DropDownList style restricts the combo to the three listed levels, so
                        // the level needs no range check later.
                        combo1.DropDownStyle = ComboBoxStyle.DropDownList;
                        combo1.Items.Add(Resources.tbl_Softstart_CritUndervoltage);
                        combo1.Items.Add(Resources.tbl_Softstart_Undervoltage);
                        combo1.Items.Add(Resources.tbl_Softstart_NominalVoltage);
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_Softstart_StartConditionVoltageLevel_OBIS);
                        response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        // The device value is used directly as the item index, 0 to 2 for the
                        // three levels. A value outside that range throws here and ends in the
                        // outer catch.
                        combo1.SelectedIndex = (int)response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                        // Snapshot of the values as loaded, in the same order as the OBIS list
                        // below, with the combo index last. Writes compare against it so unchanged
                        // settings are not sent.
                        List<object> oldValues = new List<object>();
                        foreach (DataGridViewRow table_row in table.Rows)
                        {
                            oldValues.Add(table_row.Cells[1].Value);
                        }
                        oldValues.Add((ulong)combo1.SelectedIndex);
                        // Top-left anchors while sizes are set; the anchors are widened again
                        // after sizing.
                        label1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        combo1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        table.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        // The grid height is exactly its rows plus header, and its width the
                        // column widths plus the row header and 2 pixels.
                        table.Height = table.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + table.ColumnHeadersHeight;
                        table.Width = table.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + table.RowHeadersWidth + 2;
                        // Label and combo sit 30 pixels below the grid, side by side at fixed
                        // positions.
                        label1.Top = table.Height + 30;
                        label1.Left = 48;
                        label1.Width = 250;
                        combo1.Top = table.Height + 30;
                        combo1.Left = 298;
                        combo1.Width = 200;
                        // The group box height includes the grid, the combo and some padding, so
                        // the drop-down fits inside it.
                        groupbox.Size = new Size(table.Width + 12, table.Height + 25 + combo1.Height + 20);
                        groupbox.MinimumSize = groupbox.Size;
                        dlg1.Controls[2].Height = groupbox.Height + 6;
                        dlg1.Controls[2].Width = groupbox.Width + 6;
                        dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                        dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                        dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                        dlg1.MinimumSize = dlg1.Size;
                        // After sizing, the label and combo are anchored bottom-left so they stay
                        // under the grid when the dialog grows.
                        label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                        combo1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                        table.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        uc_dg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.StartPosition = FormStartPosition.CenterParent;
                        DialogResult dlgResult = dlg1.ShowDialog();
                        dlg1.StartPosition = FormStartPosition.Manual;
                        if (dlgResult == DialogResult.OK)
                        {
                            // Four slots for the three grid values plus the combo. Only the first
                            // three are range-checked, since minList and maxList have three
                            // entries.
                            List<ulong> newValues = new List<ulong> { 0, 0, 0, 0 };
                            List<int> minList = new List<int> { FIM_SOFTSTART_DELAY_MIN, FIM_SOFTSTART_DELAY_MIN, FIM_SOFTSTART_NUMPHASES_MIN };
                            List<int> maxList = new List<int> { FIM_SOFTSTART_DELAY_MAX, FIM_SOFTSTART_DELAY_MAX, FIM_SOFTSTART_NUMPHASES_MAX };
                            // OBIS order matches newValues and oldValues: three grid rows, then
                            // the voltage level.
                            List<string> messageList = new List<string> { Resources.node_r_fim_Softstart_FixedDelay_OBIS, 
                                                                          Resources.node_r_fim_Softstart_RandomDelay_OBIS,
                                                                          Resources.node_r_fim_Softstart_StartConditionNumPhases_OBIS,
                                                                          Resources.node_r_fim_Softstart_StartConditionVoltageLevel_OBIS };
                            bool valid = false;
                            while (!valid)
                            {
                                // Rebuilt on every pass, so a value corrected by the user after a
                                // failed pass counts as valid.
                                List<bool> validList = new List<bool> { false, false, false };
                                for (int i = 0; i < validList.Count; i++)
                                {
                                  try
                                    {
                                        // A cell cleared by the user has a null Value; the
                                        // NullReferenceException is caught like a parse failure
                                        // and marks the field invalid.
                                        newValues[i] = UInt64.Parse(table.Rows[i].Cells[1].Value.ToString());
                                        // Limits are compared as ulong, and both are inclusive.
                                        if (newValues[i] >= (ulong)minList[i] && newValues[i] <= (ulong)maxList[i])
                                            validList[i] = true;
                                    }
                                    catch (Exception) 
                                    { }          
                                }
                                // valid ends true only if all three checks passed.
                                valid = true;
                                foreach (bool validItem in validList)
                                    valid &= validItem;
                                if (!valid)
                                {
                                    // Lists every failing field with its label, maximum and
                                    // minimum, then reopens the same dialog with the user's edits
                                    // kept.
                                    string errorText = Resources.msg_Boundaries_Values;
                                    for (int i = 0; i < validList.Count; i++)
                                    {
                                        if (!validList[i])
                                        {
                                            errorText += Environment.NewLine;
                                            errorText += string.Format(Resources.msg_Boundaries_Values_Template, 
                                                         table.Rows[i].Cells[0].Value, maxList[i], minList[i]);
                                        }
                                    }
                                    MessageBox.Show(errorText, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dlgResult = dlg1.ShowDialog();
                                    if (dlgResult == DialogResult.Cancel)
                                        break;
                                }
                            }
                            if (valid)
                            {
                                // The voltage level is written as the selected index.
                                newValues[3] = (ulong)combo1.SelectedIndex;
                                List<bool> isSet = new List<bool> { false, false, false, false };
                                for (int i = 0; i < messageList.Count; i++)
                                {
                                    // A setting is sent only when it changed or when no old value
                                    // was loaded. Example: changing only the random delay sends
                                    // one request. The old values are boxed ulongs, which is why
                                    // they are unboxed with (ulong).
                                    if (oldValues[i] == null || newValues[i] != (ulong)oldValues[i])
                                    {
                                        MessageList = _SML_Message.Build_SetProcParameterRequest(messageList[i], newValues[i]);
                                        // Each write's result is kept; an empty reply text counts
                                        // as success.
                                        isSet[i] = SendWriteRequest(MessageList) == "";
                                    }
                                    else
                                    {
                                        isSet[i] = true;
                                    }
                                }
                                // Any failed write leaves valid false, so the refresh is skipped;
                                // this branch itself shows no message for it.
                                foreach (bool isSetItem in isSet)
                                    valid &= isSetItem;
                                if (valid)
                                {
                                    Read_fim_Softstart();
                                }
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_w_fim_EEG_Softstart)
                    {
                        // EEG softstart write: allowed only while the output encoding reads 0;
                        // otherwise a warning is shown and no dialog opens.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
                        {
                            UC_DataGrid uc_dg = new UC_DataGrid();
                            DlgEdit dlg1 = new DlgEdit();
                            dlg1.Controls[2].Controls.Add(uc_dg);
                            GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                            groupbox.Text = Resources.node_r_fim_EEG_Softstart_Text;
                            DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns.Add(new DataGridViewTextBoxColumn());
                            table.Columns[0].Name = Resources.uc_pq_FieldName;
                            table.Columns[0].Width = 250;
                            table.Columns[1].Name = Resources.tbl_Value;
                            foreach (DataGridViewColumn table_column in table.Columns)
                            {
                                table_column.SortMode = DataGridViewColumnSortMode.NotSortable;
                            }
                            // Four rows in fixed order, matching the OBIS and min/max lists:
                            // default APL, default RPC, softstart first APL, softstart RPC.
                            table.Rows.Add(4);
                            table.Rows[0].Cells[0].ReadOnly = true;
                            table.Rows[0].Cells[0].Value = Resources.tbl_EEG_APLDefault;
                            // The same response variable is reused for each of the four reads.
                            MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_EEG_APLDefault_OBIS);
                            response = ReadProcParameter(MessageList);
                            if (response == null)
                                throw new Exception();
                            table.Rows[0].Cells[1].Value = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                            table.Rows[1].Cells[0].ReadOnly = true;
                            table.Rows[1].Cells[0].Value = Resources.tbl_EEG_RPCDefault;
                            MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_EEG_RPCDefault_OBIS);
                            response = ReadProcParameter(MessageList);
                            if (response == null)
                                throw new Exception();
                            table.Rows[1].Cells[1].Value = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                            table.Rows[2].Cells[0].ReadOnly = true;
                            table.Rows[2].Cells[0].Value = Resources.tbl_EEG_SoftstartFirstAPL;
                            MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_EEG_SoftstartFirstAPL_OBIS);
                            response = ReadProcParameter(MessageList);
                            if (response == null)
                                throw new Exception();
                            table.Rows[2].Cells[1].Value = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                            table.Rows[3].Cells[0].ReadOnly = true;
                            table.Rows[3].Cells[0].Value = Resources.tbl_EEG_SoftstartRPC;
                            MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_EEG_SoftstartRPC_OBIS);
                            response = ReadProcParameter(MessageList);
                            if (response == null)
                                throw new Exception();
                            table.Rows[3].Cells[1].Value = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                            table.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            table.Height = table.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + table.ColumnHeadersHeight;
                            table.Width = table.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + table.RowHeadersWidth + 2;
                            // The group box is the grid plus fixed padding; this dialog has no
                            // extra controls.
                            groupbox.Size = new Size(table.Width + 12, table.Height + 25);
                            groupbox.MinimumSize = groupbox.Size;
                            dlg1.Controls[2].Height = groupbox.Height + 6;
                            dlg1.Controls[2].Width = groupbox.Width + 6;
                            dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                            dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                            dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                            dlg1.MinimumSize = dlg1.Size;
                            table.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            uc_dg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            dlg1.StartPosition = FormStartPosition.CenterParent;
                            DialogResult dlgResult = dlg1.ShowDialog();
                            dlg1.StartPosition = FormStartPosition.Manual;
                            if (dlgResult == DialogResult.OK)
                            {
                                List<ulong> newValues = new List<ulong> { 0, 0, 0, 0 };
                                List<int> minList = new List<int> { EEG_APL_MIN, EEG_RPC_MIN, EEG_APL_MIN, EEG_RPC_MIN }; // APL 0,1,2,3, RPC 0,1,2
                                List<int> maxList = new List<int> { EEG_APL_MAX, EEG_RPC_MAX, EEG_APL_MAX, EEG_RPC_MAX };
                                List<string> messageList = new List<string> { Resources.node_r_fim_EEG_APLDefault_OBIS,
                                                                              Resources.node_r_fim_EEG_RPCDefault_OBIS,
                                                                              Resources.node_r_fim_EEG_SoftstartFirstAPL_OBIS,
                                                                              Resources.node_r_fim_EEG_SoftstartRPC_OBIS };
                                bool valid = false;
                                while (!valid)
                                {
                                    // All four values are range-checked, unlike the plain
                                    // softstart dialog above.
                                    List<bool> validList = new List<bool> { false, false, false, false };
                                    for (int i = 0; i < newValues.Count; i++)
                                    {
                                        try
                                        {
                                            // Parse failures, including a cleared cell, leave the
                                            // field invalid.
                                            newValues[i] = UInt64.Parse(table.Rows[i].Cells[1].Value.ToString());
                                            if (newValues[i] >= (ulong)minList[i] && newValues[i] <= (ulong)maxList[i])
                                                validList[i] = true;
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    valid = true;
                                    foreach (bool validItem in validList)
                                        valid &= validItem;
                                    if (!valid)
                                    {
                                        string errorText = Resources.msg_Boundaries_Values;
                                        for (int i = 0; i < validList.Count; i++)
                                        {
                                            if (!validList[i])
                                            {
                                                errorText += Environment.NewLine;
                                                errorText += string.Format(Resources.msg_Boundaries_Values_Template,
                                                             table.Rows[i].Cells[0].Value, maxList[i], minList[i]);
                                            }
                                        }
                                        MessageBox.Show(errorText, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        dlgResult = dlg1.ShowDialog();
                                        if (dlgResult == DialogResult.Cancel)
                                            break;
                                    }
                                }
                                if (valid)
                                {
                                    // All four values are written on every confirmed dialog,
                                    // changed or not, in list order; a failed write does not stop
                                    // the following ones.
                                    List<bool> isSet = new List<bool> { false, false, false, false };
                                    for (int i = 0; i < messageList.Count; i++)
                                    {
                                        MessageList = _SML_Message.Build_SetProcParameterRequest(messageList[i], newValues[i]);
                                        isSet[i] = SendWriteRequest(MessageList) == "";
                                    }
                                    // The refresh runs only when all four writes returned an empty
                                    // reply text.
                                    foreach (bool isSetItem in isSet)
                                        valid &= isSetItem;
                                    if (valid)
                                    {
                                        Read_fim_EEG_Softstart();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Shown when the encoding is not 0; the other EEG actions below use
                            // the same message.
                            MessageBox.Show(Resources.msg_fim_Encoding_EEG, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (e.Node.Name == Resources.node_w_fim_bin_Softstart)
                    {
                        // Binary softstart write: allowed only while the output encoding reads 1.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 1)
                        {
                            // Create Dialog
                            DlgEdit dlg1 = new DlgEdit();
                            // Create Contents
                            SplitContainer splitContainerSoftstart = new SplitContainer();
                            // Two grids stacked in a horizontal split container: the initial
                            // output setting on top and the five softstart combinations below.
                            splitContainerSoftstart.Orientation = Orientation.Horizontal;
                            // Starts at the panel's size and is resized to fit both grids further
                            // down.
                            splitContainerSoftstart.Size = this.splitContainerConfiguration.Panel2.Size;
                            splitContainerSoftstart.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                            dlg1.Controls[2].Controls.Add(splitContainerSoftstart);
                            
                            UC_DataGrid uc_dg1 = new UC_DataGrid();
                            uc_dg1.Size = splitContainerSoftstart.Panel1.Size;
                            uc_dg1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                            splitContainerSoftstart.Panel1.Controls.Add(uc_dg1);
                            GroupBox groupbox = (GroupBox)uc_dg1.Controls[0];
                            groupbox.Text = Resources.tbl_InitialOutputSetting;
                            DataGridView table = (DataGridView)uc_dg1.Controls[0].Controls[0];
                            // Six output checkboxes plus a seventh flag column. The byte written
                            // back uses bits 0 to 5 for the outputs and bit 7 for the flag.
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[0].Name = Resources.tbl_Output_1;
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[1].Name = Resources.tbl_Output_2;
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[2].Name = Resources.tbl_Output_3;
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[3].Name = Resources.tbl_Output_4;
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[4].Name = Resources.tbl_Output_5_NormallyOpen;
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[5].Name = Resources.tbl_Output_6_NormallyOpen;
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[6].Width = 150;
                            table.Columns[6].Name = Resources.tbl_SetToStatusBeforeLastPowerdown;
                            // A single row holds the initial output setting.
                            table.Rows.Add();
                            foreach (DataGridViewColumn table_column in table.Columns)
                            {
                                table_column.SortMode = DataGridViewColumnSortMode.NotSortable;
                            }

                            UC_DataGrid uc_dg2 = new UC_DataGrid();
                            uc_dg2.Size = splitContainerSoftstart.Panel2.Size;
                            uc_dg2.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                            splitContainerSoftstart.Panel2.Controls.Add(uc_dg2);
                            GroupBox groupbox1 = (GroupBox)uc_dg2.Controls[0];
                            groupbox1.Text = Resources.tbl_SoftstartCombinations;
                            DataGridView table1 = (DataGridView)uc_dg2.Controls[0].Controls[0];
                            // The first column numbers the combination, columns 1 to 6 are outputs
                            // and column 7 is the flag, so output j sits in column j + 1.
                            table1.Columns.Add(new DataGridViewTextBoxColumn());
                            table1.Columns[0].Name = Resources.tbl_SoftstartCombinations_Combination;
                            table1.Columns.Add(new DataGridViewCheckBoxColumn());
                            table1.Columns[1].Name = Resources.tbl_Output_1;
                            table1.Columns.Add(new DataGridViewCheckBoxColumn());
                            table1.Columns[2].Name = Resources.tbl_Output_2;
                            table1.Columns.Add(new DataGridViewCheckBoxColumn());
                            table1.Columns[3].Name = Resources.tbl_Output_3;
                            table1.Columns.Add(new DataGridViewCheckBoxColumn());
                            table1.Columns[4].Name = Resources.tbl_Output_4;
                            table1.Columns.Add(new DataGridViewCheckBoxColumn());
                            table1.Columns[5].Name = Resources.tbl_Output_5_NormallyOpen;
                            table1.Columns.Add(new DataGridViewCheckBoxColumn());
                            table1.Columns[6].Name = Resources.tbl_Output_6_NormallyOpen;
                            table1.Columns.Add(new DataGridViewCheckBoxColumn());
                            table1.Columns[7].Width = 150;
                            table1.Columns[7].Name = Resources.tbl_SetToStatusOfLastCombination;
                            foreach (DataGridViewColumn table_column in table1.Columns)
                            {
                                table_column.SortMode = DataGridViewColumnSortMode.NotSortable;
                            }

                            MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_bin_DefaultStatusOutput_OBIS);
                            response = ReadProcParameter(MessageList);
                            if (response == null)
                                throw new Exception();
                            // The initial setting is a bitmask: bits 0 to 5 are outputs 1 to 6 and
                            // bit 7 is the power-down flag; bit 6 is not shown. Example: 133
                            // (0x85) checks outputs 1 and 3 and the flag.
                            ulong outputState = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;
                            
                            for (int i = 0; i < 6; i++)
                            {
                                // Fill mode shares the free width among the output columns; the
                                // flag column keeps its set width.
                                table.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                table.Rows[0].Cells[i].Value = (outputState & (ulong)Math.Pow(2, i)) != 0;
                            }
                            if ((outputState & (ulong)Math.Pow(2, 7)) != 0) //set to state before last power down
                                table.Rows[0].Cells[6].Value = true;
                            else
                                table.Rows[0].Cells[6].Value = false;

                            MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_bin_SoftstartOutputCombinations_OBIS);
                            response = ReadProcParameter(MessageList);
                            if (response == null)
                                throw new Exception();
                            // The five combinations arrive as one octet string and are decoded
                            // into one value each.
                            string combinationState = response.ParameterTree.ParameterValue.SMLValue.OctetStringValue.Value;
                            
                            //get status of combinations
                            List<ulong> combinations = new List<ulong>();
                            // Two encodings are accepted. A string starting with a backslash gives
                            // one combination per following character, using the character's code.
                            // Otherwise five pairs of hex digits are read at positions 2, 4, 6, 8
                            // and 10, skipping the first two characters.
                            if (combinationState.StartsWith(@"\"))
                            {
                                string combinationState_withoutLeadingBackslash = combinationState.Substring(1);
                                for (int j = 0; j < combinationState_withoutLeadingBackslash.Length; j++)
                                {
                                    char c = combinationState_withoutLeadingBackslash[j];
                                    combinations.Add(Convert.ToUInt64(c));
                                }
                            }
                            else
                            {
                                // Example: pairs "01" and "81" give 1 (output 1) and 129 (output 1
                                // plus the flag). A string shorter than 12 characters throws and
                                // ends in the outer catch.
                                for (int j = 2; j < 12; j = j + 2)
                                    combinations.Add(Convert.ToUInt64(combinationState.Substring(j, 2), 16));
                            }

                            table.Columns[6].Width = 150;
                            table.Columns[6].Name = Resources.tbl_SetToStatusBeforeLastPowerdown;

                            //write combinations to data grid
                            for (int i = 0; i < 5; i++)
                            {
                                // One row is created per combination, numbered 1 to 5. Fewer than
                                // five decoded combinations throws when combinations[i] is read.
                                table1.Rows.Add();
                                table1.Rows[i].Cells[0].Value = i + 1;
                                for (int j = 0; j < 6; j++)
                                {
                                    table1.Columns[j + 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                    // Same bit layout as the initial setting: bit j drives output
                                    // j + 1, and bit 7 the last column.
                                    table1.Rows[i].Cells[j + 1].Value = (combinations[i] & (ulong)Math.Pow(2, j)) != 0;
                                }
                                if ((combinations[i] & (ulong)Math.Pow(2, 7)) != 0)
                                    table1.Rows[i].Cells[7].Value = true;
                                else
                                    table1.Rows[i].Cells[7].Value = false;
                            }

                            //calculate size of groupboxes and splittable based on the size of the tables
                            table.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            table1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            groupbox1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            splitContainerSoftstart.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            // The extra 13 and 26 pixels pad the grid heights beyond their rows
                            // and headers.
                            table.Height = table.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + table.ColumnHeadersHeight + 13;
                            table.Width = table.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + table.RowHeadersWidth + 2;
                            groupbox.Size = new Size(table.Width + 12, table.Height + 25);
                            groupbox.MinimumSize = table.Size;
                            table1.Height = table1.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + table1.ColumnHeadersHeight + 26;
                            table1.Width = table1.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + table1.RowHeadersWidth + 2;
                            groupbox1.Size = new Size(table1.Width + 12, table1.Height + 25);
                            groupbox1.MinimumSize = groupbox1.Size;
                            // The split container holds both group boxes plus 20 pixels, and its
                            // width follows the wider combination grid.
                            splitContainerSoftstart.Height = groupbox.Height + groupbox1.Height + 20;
                            splitContainerSoftstart.Width = groupbox1.Width + 10;
                            // The splitter sits just below the first group box, so the second grid
                            // starts right after it.
                            splitContainerSoftstart.SplitterDistance = groupbox.Height + 10;
                            dlg1.Controls[2].Height = splitContainerSoftstart.Height + 6;
                            dlg1.Controls[2].Width = splitContainerSoftstart.Width + 6;
                            dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                            dlg1.Height = splitContainerSoftstart.Height + MARGIN_HEIGHT;
                            dlg1.Width = splitContainerSoftstart.Width + MARGIN_WIDTH;
                            dlg1.MinimumSize = dlg1.Size;
                            table.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            table1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            groupbox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            splitContainerSoftstart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            uc_dg1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            dlg1.StartPosition = FormStartPosition.CenterParent;
                            DialogResult dlgResult = dlg1.ShowDialog();
                            dlg1.StartPosition = FormStartPosition.Manual;
                            if (dlgResult == DialogResult.OK)
                            {
                                //calculate new table values and write to fim
                                ulong defaultOutputs = 0;
                                // Rebuilds the initial-setting byte from the checkboxes; a cell
                                // never touched can still be null and counts as unchecked.
                                // Example: outputs 2 and 6 plus the flag give 2 + 32 + 128 = 162.
                                for (int i = 0; i < 6; i++)
                                {
                                    if(table.Rows[0].Cells[i].Value != null)
                                    {
                                        if((bool)table.Rows[0].Cells[i].Value)
                                        {
                                            // Each power of two here is at most 128, so the byte
                                            // cast keeps its value.
                                            defaultOutputs += (byte)Math.Pow(2, i);
                                        }
                                    }
                                }
                                if (table.Rows[0].Cells[6].Value != null)
                                {
                                    if ((bool)table.Rows[0].Cells[6].Value)
                                    {
                                        defaultOutputs += (byte)Math.Pow(2, 7);
                                    }
                                }

                                // Builds the combination string as HEXSTART followed by five
                                // two-digit upper-case hex bytes, one per row.
                                string outputCombinations = HEXSTART;
                                for (int i = 0; i < 5; i++)
                                {
                                    byte byteValue = 0;
                                    // Columns 1 to 6 map to bits 0 to 5 (j - 1), and column 7 to
                                    // bit 7. Example: outputs 1 and 2 checked with the flag give 1
                                    // + 2 + 128 = 131, written as "83".
                                    for (int j = 1; j < 7; j++)
                                    {
                                        if (table1.Rows[i].Cells[j].Value != null)
                                        {
                                            if ((bool)table1.Rows[i].Cells[j].Value)
                                            {
                                                byteValue += (byte)Math.Pow(2, j - 1);
                                            }
                                        }
                                    }
                                    if (table1.Rows[i].Cells[7].Value != null)
                                    {
                                        if ((bool)table1.Rows[i].Cells[7].Value)
                                        {
                                            byteValue += (byte)Math.Pow(2, 7);
                                        }
                                    }
                                    outputCombinations += byteValue.ToString("X2");
                                }

                                // The initial setting is written first. The combinations are sent
                                // only if it succeeded, and the refresh runs only if both did.
                                MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_fim_bin_DefaultStatusOutput_OBIS, defaultOutputs);
                                string responseText = SendWriteRequest(MessageList);
                                if (responseText == "")
                                {
                                    MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_fim_bin_SoftstartOutputCombinations_OBIS, outputCombinations);
                                    responseText = SendWriteRequest(MessageList);
                                    if (responseText == "")
                                    {
                                        Read_fim_bin_Softstart();
                                    }
                                    else
                                    {
                                        if (!reportAttentionResponse(responseText))
                                            MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                }
                                else
                                {
                                    if (!reportAttentionResponse(responseText))
                                        MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                        else
                        {
                            // Shown when the encoding is not 1.
                            MessageBox.Show(Resources.msg_fim_Encoding_bin, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (e.Node.Name == Resources.node_w_fim_DebounceTimeInputSignal)
                    {
                        // Debounce-time write: same single-value pattern as the capture period,
                        // with its own OBIS and bounds.
                        UC_SingleValue uc_sv = new UC_SingleValue();
                        DlgEdit dlg1 = new DlgEdit();
                        dlg1.Controls[2].Controls.Add(uc_sv);
                        GroupBox groupbox = (GroupBox)uc_sv.Controls[0];
                        groupbox.Text = Resources.node_w_fim_DebounceTimeInputSignal_Text;
                        TextBox text = (TextBox)uc_sv.Controls[0].Controls[0];
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_DebounceTimeInputSignal_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        text.Text = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value.ToString();
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        groupbox.MinimumSize = groupbox.Size;
                        dlg1.Controls[2].Height = groupbox.Height + 6;
                        dlg1.Controls[2].Width = groupbox.Width + 6;
                        dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                        dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                        dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                        dlg1.MinimumSize = dlg1.Size;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        uc_sv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.StartPosition = FormStartPosition.CenterParent;
                        DialogResult dlgResult = dlg1.ShowDialog();
                        dlg1.StartPosition = FormStartPosition.Manual;
                        if (dlgResult == DialogResult.OK)
                        {
                            ulong value1 = 0;
                            bool valid = false;
                            while (!valid)
                            {
                                try
                                {
                                    value1 = UInt64.Parse(text.Text);
                                    // Inclusive bounds FIM_DEBOUNCETIME_MIN to
                                    // FIM_DEBOUNCETIME_MAX.
                                    if (value1 >= FIM_DEBOUNCETIME_MIN && value1 <= FIM_DEBOUNCETIME_MAX)
                                        valid = true;
                                    else
                                        throw new ArgumentOutOfRangeException();
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show(string.Format(Resources.msg_Boundaries_SingleValue, FIM_DEBOUNCETIME_MAX, FIM_DEBOUNCETIME_MIN), Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                if (!valid)
                                {
                                    dlgResult = dlg1.ShowDialog();
                                    if (dlgResult == DialogResult.Cancel)
                                        break;
                                }
                            }
                            if (valid)
                            {
                                MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_fim_DebounceTimeInputSignal_OBIS, value1);
                                string responseText = SendWriteRequest(MessageList);
                                if (responseText == "")
                                {
                                    // Refreshes only after an empty reply text.
                                    Read_fim_DebounceTime();
                                }
                                else
                                {
                                    if (!reportAttentionResponse(responseText))
                                        MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_w_fim_TimeoutBridgingMode)
                    {
                        // Bridging-mode timeout write: the same single-value pattern again.
                        UC_SingleValue uc_sv = new UC_SingleValue();
                        DlgEdit dlg1 = new DlgEdit();
                        dlg1.Controls[2].Controls.Add(uc_sv);
                        GroupBox groupbox = (GroupBox)uc_sv.Controls[0];
                        groupbox.Text = Resources.node_w_fim_TimeoutBridgingMode_Text;
                        TextBox text = (TextBox)uc_sv.Controls[0].Controls[0];
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_TimeoutBridgingMode_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        text.Text = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value.ToString();
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        groupbox.MinimumSize = groupbox.Size;
                        dlg1.Controls[2].Height = groupbox.Height + 6;
                        dlg1.Controls[2].Width = groupbox.Width + 6;
                        dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                        dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                        dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                        dlg1.MinimumSize = dlg1.Size;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        uc_sv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.StartPosition = FormStartPosition.CenterParent;
                        DialogResult dlgResult = dlg1.ShowDialog();
                        dlg1.StartPosition = FormStartPosition.Manual;
                        if (dlgResult == DialogResult.OK)
                        {
                            ulong value1 = 0;
                            bool valid = false;
                            while (!valid)
                            {
                                try
                                {
                                    value1 = UInt64.Parse(text.Text);
                                    // Inclusive bounds for the timeout.
                                    if (value1 >= FIM_TIMEOUTBRIDGINGMODE_MIN && value1 <= FIM_TIMEOUTBRIDGINGMODE_MAX)
                                        valid = true;
                                    else
                                        throw new ArgumentOutOfRangeException();
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show(string.Format(Resources.msg_Boundaries_SingleValue, FIM_TIMEOUTBRIDGINGMODE_MAX, FIM_TIMEOUTBRIDGINGMODE_MIN), Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                if (!valid)
                                {
                                    dlgResult = dlg1.ShowDialog();
                                    if (dlgResult == DialogResult.Cancel)
                                        break;
                                }
                            }
                            if (valid)
                            {
                                MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_fim_TimeoutBridgingMode_OBIS, value1);                                
                                string responseText = SendWriteRequest(MessageList);
                                if (responseText == "")
                                {
                                    Read_fim_TimeoutBridgingMode();
                                }
                                else
                                {
                                    if (!reportAttentionResponse(responseText))
                                        MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_w_pq_SettingsCurrentQuality)
                    {
                        // Voltage quality settings: nine rows in one grid, read from one reply
                        // tree by child index. The first five are signed thresholds and the last
                        // four unsigned times.
                        UC_DataGrid uc_dg = new UC_DataGrid();
                        DlgEdit dlg1 = new DlgEdit();
                        dlg1.Controls[2].Controls.Add(uc_dg);
                        GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                        groupbox.Text = Resources.node_w_pq_SettingsCurrentQuality_Text;
                        DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                        table.Columns.Add(new DataGridViewTextBoxColumn());
                        table.Columns.Add(new DataGridViewTextBoxColumn());
                        table.Columns[0].Name = Resources.uc_pq_FieldName;
                        table.Columns[0].Width = 300;
                        table.Columns[1].Name = Resources.uc_pq_ValueOrThresh;
                        table.Columns[1].Width = 150;
                        foreach (DataGridViewColumn table_column in table.Columns)
                        {
                            table_column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        // One request reads the whole set; the per-setting OBIS values below are
                        // only used for writing.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_pq_SettingsCurrentQuality_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        table.Rows.Add(9);
                        table.Rows[0].Cells[0].ReadOnly = true;
                        table.Rows[0].Cells[0].Value = Resources.uc_pq_Settings_ThreshCritOvervoltage;
                        if (response == null)
                            throw new Exception();
                        // Rows 0 to 4 take the signed value of a period entry in each child; rows
                        // 5 to 8 take the plain unsigned value.
                        table.Rows[0].Cells[1].Value = response.ParameterTree.ChildList[0].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
                        table.Rows[1].Cells[0].ReadOnly = true;
                        table.Rows[1].Cells[0].Value = Resources.uc_pq_Settings_ThreshOvervoltage;
                        if (response == null)
                            throw new Exception();
                        table.Rows[1].Cells[1].Value = response.ParameterTree.ChildList[1].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
                        table.Rows[2].Cells[0].ReadOnly = true;
                        table.Rows[2].Cells[0].Value = Resources.uc_pq_Settings_ThreshUndervoltage;
                        if (response == null)
                            throw new Exception();
                        table.Rows[2].Cells[1].Value = response.ParameterTree.ChildList[2].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
                        table.Rows[3].Cells[0].ReadOnly = true;
                        table.Rows[3].Cells[0].Value = Resources.uc_pq_Settings_ThreshCritUndervoltage;
                        if (response == null)
                            throw new Exception();
                        table.Rows[3].Cells[1].Value = response.ParameterTree.ChildList[3].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
                        table.Rows[4].Cells[0].ReadOnly = true;
                        table.Rows[4].Cells[0].Value = Resources.uc_pq_Settings_ThreshPhaseFailure;
                        if (response == null)
                            throw new Exception();
                        table.Rows[4].Cells[1].Value = response.ParameterTree.ChildList[4].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
                        table.Rows[5].Cells[0].ReadOnly = true;
                        table.Rows[5].Cells[0].Value = Resources.uc_pq_Settings_TimeThreshCritOverUndervoltage;
                        if (response == null)
                            throw new Exception();
                        table.Rows[5].Cells[1].Value = response.ParameterTree.ChildList[5].ParameterValue.SMLValue.UnsignedValue.Value;
                        table.Rows[6].Cells[0].ReadOnly = true;
                        table.Rows[6].Cells[0].Value = Resources.uc_pq_Settings_TimeThreshOverUndervoltage;
                        if (response == null)
                            throw new Exception();
                        table.Rows[6].Cells[1].Value = response.ParameterTree.ChildList[6].ParameterValue.SMLValue.UnsignedValue.Value;
                        table.Rows[7].Cells[0].ReadOnly = true;
                        table.Rows[7].Cells[0].Value = Resources.uc_pq_Settings_TimeThreshNominalVoltage;
                        if (response == null)
                            throw new Exception();
                        table.Rows[7].Cells[1].Value = response.ParameterTree.ChildList[7].ParameterValue.SMLValue.UnsignedValue.Value;
                        table.Rows[8].Cells[0].ReadOnly = true;
                        table.Rows[8].Cells[0].Value = Resources.uc_pq_Settings_TimeThreshPhaseFailure;
                        if (response == null)
                            throw new Exception();
                        table.Rows[8].Cells[1].Value = response.ParameterTree.ChildList[8].ParameterValue.SMLValue.UnsignedValue.Value;
                        // Snapshot in row order: boxed signed values for rows 0 to 4 and boxed
                        // unsigned values for rows 5 to 8, unboxed with matching types in the
                        // write loop.
                        List<object> oldValues = new List<object>();
                        foreach (DataGridViewRow table_row in table.Rows)
                        {
                            oldValues.Add(table_row.Cells[1].Value);
                        }
                        table.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        table.Height = table.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + table.ColumnHeadersHeight;
                        table.Width = table.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + table.RowHeadersWidth + 2;
                        groupbox.Size = new Size(table.Width + 12, table.Height + 25);
                        groupbox.MinimumSize = groupbox.Size;
                        dlg1.Controls[2].Height = groupbox.Height + 6;
                        dlg1.Controls[2].Width = groupbox.Width + 6;
                        dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                        dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                        dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                        dlg1.MinimumSize = dlg1.Size;
                        table.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        uc_dg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.StartPosition = FormStartPosition.CenterParent;
                        DialogResult dlgResult = dlg1.ShowDialog();
                        dlg1.StartPosition = FormStartPosition.Manual;
                        if (dlgResult == DialogResult.OK)
                        {
                            // Five signed values are parsed as int and four unsigned values as
                            // ulong; the nine-entry min/max and OBIS lists cover both, signed
                            // first.
                            List<int> newValues = new List<int> { 0, 0, 0, 0, 0 };
                            List<ulong> newValues2 = new List<ulong> { 0, 0, 0, 0 };
                            List<int> minList = new List<int> { PQ_SETTINGS_THRESHCRITOVERVOLTAGE_MIN, PQ_SETTINGS_THRESHOVERVOLTAGE_MIN, PQ_SETTINGS_THRESHUNDERVOLTAGE_MIN, PQ_SETTINGS_THRESHCRITUNDERVOLTAGE_MIN, PQ_SETTINGS_THRESHPHASEFAILURE_MIN, PQ_SETTINGS_TIMETHRESHCRITOVERUNDERVOLTAGE_MIN, PQ_SETTINGS_TIMETHRESHOVERUNDERVOLTAGE_MIN, PQ_SETTINGS_TIMETHRESHNOMINALVOLTAGE_MIN, PQ_SETTINGS_TIMETHRESHPHASEFAILURE_MIN };
                            List<int> maxList = new List<int> { PQ_SETTINGS_THRESHCRITOVERVOLTAGE_MAX, PQ_SETTINGS_THRESHOVERVOLTAGE_MAX, PQ_SETTINGS_THRESHUNDERVOLTAGE_MAX, PQ_SETTINGS_THRESHCRITUNDERVOLTAGE_MAX, PQ_SETTINGS_THRESHPHASEFAILURE_MAX, PQ_SETTINGS_TIMETHRESHCRITOVERUNDERVOLTAGE_MAX, PQ_SETTINGS_TIMETHRESHOVERUNDERVOLTAGE_MAX, PQ_SETTINGS_TIMETHRESHNOMINALVOLTAGE_MAX, PQ_SETTINGS_TIMETHRESHPHASEFAILURE_MAX }; 
                            List<string> messageList = new List<string> { Resources.node_w_pq_Settings_ThreshCritOvervoltage_OBIS,
                                                                          Resources.node_w_pq_Settings_ThreshOvervoltage_OBIS,
                                                                          Resources.node_w_pq_Settings_ThreshUndervoltage_OBIS,
                                                                          Resources.node_w_pq_Settings_ThreshCritUndervoltage_OBIS,
                                                                          Resources.node_w_pq_Settings_ThreshPhaseFailure_OBIS,
                                                                          Resources.node_w_pq_Settings_TimeThreshCritOverUndervoltage_OBIS,
                                                                          Resources.node_w_pq_Settings_TimeThreshOverUndervoltage_OBIS,
                                                                          Resources.node_w_pq_Settings_TimeThreshNominalVoltage_OBIS,
                                                                          Resources.node_w_pq_Settings_TimeThreshPhaseFailure_OBIS };
                            bool valid = false;
                            while (!valid)
                            {
                                List<bool> validList = new List<bool> { false, false, false, false, false, false, false, false, false };
                                for (int i = 0; i < newValues.Count; i++)
                                {
                                    try
                                    {
                                        // Signed rows accept negative input; their limits are
                                        // compared as int.
                                        newValues[i] = Int32.Parse(table.Rows[i].Cells[1].Value.ToString());
                                        if (newValues[i] >= minList[i] && newValues[i] <= maxList[i])
                                            validList[i] = true;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                for (int i = 0; i < newValues2.Count; i++)
                                {
                                    try
                                    {
                                        // Unsigned rows follow the signed ones, so the row and
                                        // list index is i + 5. Example: i = 2 reads row 7 and
                                        // checks it against the eighth min/max pair.
                                        newValues2[i] = UInt64.Parse(table.Rows[i + newValues.Count].Cells[1].Value.ToString());
                                        if (newValues2[i] >= (ulong)minList[i + newValues.Count] && newValues2[i] <= (ulong)maxList[i + newValues.Count])
                                            validList[i + newValues.Count] = true;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                valid = true;
                                foreach (bool validItem in validList)
                                    valid &= validItem;
                                if (!valid)
                                {
                                    // Failing entries are listed with the label of the same row
                                    // index, which lines up because the lists follow the row
                                    // order.
                                    string errorText = Resources.msg_Boundaries_Values;
                                    for (int i = 0; i < validList.Count; i++)
                                    {
                                        if (!validList[i])
                                        {
                                            errorText += Environment.NewLine;
                                            errorText += string.Format(Resources.msg_Boundaries_Values_Template,
                                                         table.Rows[i].Cells[0].Value, maxList[i], minList[i]);
                                        }
                                    }
                                    MessageBox.Show(errorText, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dlgResult = dlg1.ShowDialog();
                                    if (dlgResult == DialogResult.Cancel)
                                        break;
                                }
                            }
                            if (valid)
                            {
                                List<bool> isSet = new List<bool> { false, false, false, false, false, false, false, false, false };
                                for (int i = 0; i < newValues.Count; i++)
                                {
                                    // Signed rows are sent with the voltage threshold scaler and
                                    // unit, through the request overload that names the parent
                                    // parameter and the child. Their old value is unboxed as long.
                                    if (oldValues[i] == null || newValues[i] != (long)oldValues[i])
                                    {
                                        MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_pq_SettingsCurrentQuality_OBIS, messageList[i], (long)newValues[i], messageList[i], PQ_SETTINGS_THRESHVOLTAGES_SCALER, PQ_SETTINGS_THRESHVOLTAGES_SMLUNIT);
                                        isSet[i] = SendWriteRequest(MessageList) == "";
                                    }
                                    else
                                    {
                                        isSet[i] = true;
                                    }
                                }
                                for (int i = 0; i < newValues2.Count; i++)
                                {
                                    // Time rows compare with the old value unboxed as ulong and
                                    // are sent without scaler or unit.
                                    if (oldValues[i + newValues.Count] == null || newValues2[i] != (ulong)oldValues[i + newValues.Count])
                                    {
                                        MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_pq_SettingsCurrentQuality_OBIS, messageList[i + newValues.Count], newValues2[i]);
                                        isSet[i + newValues.Count] = SendWriteRequest(MessageList) == "";
                                    }
                                    else
                                    {
                                        isSet[i + newValues.Count] = true;
                                    }
                                }
                                // The refresh runs only if every needed write succeeded.
                                foreach (bool isSetItem in isSet)
                                    valid &= isSetItem;
                                if (valid)
                                {
                                    Read_pq_SettingsCurrentQuality();
                                }
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_w_pq_ThreshPhaseAngles)
                    {
                        // Phase-angle thresholds: six signed limits and one unsigned time, with
                        // the same layout and flow as the voltage settings.
                        UC_DataGrid uc_dg = new UC_DataGrid();
                        DlgEdit dlg1 = new DlgEdit();
                        dlg1.Controls[2].Controls.Add(uc_dg);
                        GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                        groupbox.Text = Resources.node_w_pq_ThreshPhaseAngles_Text;
                        DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                        table.Columns.Add(new DataGridViewTextBoxColumn());
                        table.Columns.Add(new DataGridViewTextBoxColumn());
                        table.Columns[0].Name = Resources.uc_pq_FieldName;
                        table.Columns[0].Width = 250;
                        table.Columns[1].Name = Resources.uc_pq_ValueOrThresh;
                        table.Columns[1].Width = 150;
                        foreach (DataGridViewColumn table_column in table.Columns)
                        {
                            table_column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_pq_ThreshPhaseAngles_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        // Seven rows: the lower and upper limit for each phase pair in turn, then
                        // the time threshold.
                        table.Rows.Add(7);
                        table.Rows[0].Cells[0].ReadOnly = true;
                        table.Rows[0].Cells[0].Value = Resources.uc_pq_PhaseAngles_ThreshIL1UL1_LowerLimit;
                        if (response == null)
                            throw new Exception();
                        table.Rows[0].Cells[1].Value = response.ParameterTree.ChildList[0].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
                        table.Rows[1].Cells[0].ReadOnly = true;
                        table.Rows[1].Cells[0].Value = Resources.uc_pq_PhaseAngles_ThreshIL1UL1_UpperLimit;
                        if (response == null)
                            throw new Exception();
                        table.Rows[1].Cells[1].Value = response.ParameterTree.ChildList[1].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
                        table.Rows[2].Cells[0].ReadOnly = true;
                        table.Rows[2].Cells[0].Value = Resources.uc_pq_PhaseAngles_ThreshIL2UL2_LowerLimit;
                        if (response == null)
                            throw new Exception();
                        table.Rows[2].Cells[1].Value = response.ParameterTree.ChildList[2].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
                        table.Rows[3].Cells[0].ReadOnly = true;
                        table.Rows[3].Cells[0].Value = Resources.uc_pq_PhaseAngles_ThreshIL2UL2_UpperLimit;
                        if (response == null)
                            throw new Exception();
                        table.Rows[3].Cells[1].Value = response.ParameterTree.ChildList[3].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
                        table.Rows[4].Cells[0].ReadOnly = true;
                        table.Rows[4].Cells[0].Value = Resources.uc_pq_PhaseAngles_ThreshIL3UL3_LowerLimit;
                        if (response == null)
                            throw new Exception();
                        table.Rows[4].Cells[1].Value = response.ParameterTree.ChildList[4].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
                        table.Rows[5].Cells[0].ReadOnly = true;
                        table.Rows[5].Cells[0].Value = Resources.uc_pq_PhaseAngles_ThreshIL3UL3_UpperLimit;
                        if (response == null)
                            throw new Exception();
                        table.Rows[5].Cells[1].Value = response.ParameterTree.ChildList[5].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
                        table.Rows[6].Cells[0].ReadOnly = true;
                        table.Rows[6].Cells[0].Value = Resources.uc_pq_PhaseAngles_TimeThresh;
                        if (response == null)
                            throw new Exception();
                        // Only the last row is a plain unsigned value.
                        table.Rows[6].Cells[1].Value = response.ParameterTree.ChildList[6].ParameterValue.SMLValue.UnsignedValue.Value;
                        List<object> oldValues = new List<object>();
                        foreach (DataGridViewRow table_row in table.Rows)
                        {
                            oldValues.Add(table_row.Cells[1].Value);
                        }
                        table.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        table.Height = table.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + table.ColumnHeadersHeight;
                        table.Width = table.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + table.RowHeadersWidth + 2;
                        groupbox.Size = new Size(table.Width + 12, table.Height + 25);
                        groupbox.MinimumSize = groupbox.Size;
                        dlg1.Controls[2].Height = groupbox.Height + 6;
                        dlg1.Controls[2].Width = groupbox.Width + 6;
                        dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                        dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                        dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                        dlg1.MinimumSize = dlg1.Size;
                        table.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        uc_dg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.StartPosition = FormStartPosition.CenterParent;
                        DialogResult dlgResult = dlg1.ShowDialog();
                        dlg1.StartPosition = FormStartPosition.Manual;
                        if (dlgResult == DialogResult.OK)
                        {
                            List<int> newValues = new List<int> { 0, 0, 0, 0, 0, 0 };
                            // The single unsigned time is kept apart from the six signed limits;
                            // its bounds are the seventh list entry.
                            ulong newValues2 = 0;
                            List<int> minList = new List<int> { PQ_SETTINGS_THRESHPHASEANGLEIL1UL1_LOWERLIMIT_MIN, PQ_SETTINGS_THRESHPHASEANGLEIL1UL1_UPPERLIMIT_MIN, PQ_SETTINGS_THRESHPHASEANGLEIL2UL2_LOWERLIMIT_MIN, PQ_SETTINGS_THRESHPHASEANGLEIL2UL2_UPPERLIMIT_MIN, PQ_SETTINGS_THRESHPHASEANGLEIL3UL3_LOWERLIMIT_MIN, PQ_SETTINGS_THRESHPHASEANGLEIL3UL3_UPPERLIMIT_MIN, PQ_SETTINGS_TIMETHRESHPHASEANGLE_MIN }; 
                            List<int> maxList = new List<int> { PQ_SETTINGS_THRESHPHASEANGLEIL1UL1_LOWERLIMIT_MAX, PQ_SETTINGS_THRESHPHASEANGLEIL1UL1_UPPERLIMIT_MAX, PQ_SETTINGS_THRESHPHASEANGLEIL2UL2_LOWERLIMIT_MAX, PQ_SETTINGS_THRESHPHASEANGLEIL2UL2_UPPERLIMIT_MAX, PQ_SETTINGS_THRESHPHASEANGLEIL3UL3_LOWERLIMIT_MAX, PQ_SETTINGS_THRESHPHASEANGLEIL3UL3_UPPERLIMIT_MAX, PQ_SETTINGS_TIMETHRESHPHASEANGLE_MAX };  
                            List<string> messageList = new List<string> { Resources.node_w_pq_Settings_ThreshPhaseAngleIL1UL1_LowerLimit_OBIS,
                                                                          Resources.node_w_pq_Settings_ThreshPhaseAngleIL1UL1_UpperLimit_OBIS,
                                                                          Resources.node_w_pq_Settings_ThreshPhaseAngleIL2UL2_LowerLimit_OBIS, 
                                                                          Resources.node_w_pq_Settings_ThreshPhaseAngleIL2UL2_UpperLimit_OBIS, 
                                                                          Resources.node_w_pq_Settings_ThreshPhaseAngleIL3UL3_LowerLimit_OBIS,
                                                                          Resources.node_w_pq_Settings_ThreshPhaseAngleIL3UL3_UpperLimit_OBIS,
                                                                          Resources.node_w_pq_Settings_TimeThreshPhaseAngle_OBIS };
                            bool valid = false;
                            while (!valid)
                            {
                                List<bool> validList = new List<bool> { false, false, false, false, false, false, false };
                                for (int i = 0; i < newValues.Count; i++)
                                {
                                    try
                                    {
                                        newValues[i] = Int32.Parse(table.Rows[i].Cells[1].Value.ToString());
                                        if (newValues[i] >= minList[i] && newValues[i] <= maxList[i])
                                            validList[i] = true;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                try
                                {
                                    // Row 6 holds the time; a parse failure or out-of-range value
                                    // marks entry 6 invalid.
                                    newValues2 = UInt64.Parse(table.Rows[newValues.Count].Cells[1].Value.ToString());
                                    if (newValues2 >= (ulong)minList[newValues.Count] && newValues2 <= (ulong)maxList[newValues.Count])
                                        validList[newValues.Count] = true;
                                }
                                catch (Exception)
                                {
                                }
                                valid = true;
                                foreach (bool validItem in validList)
                                    valid &= validItem;
                                if (!valid)
                                {
                                    string errorText = Resources.msg_Boundaries_Values;
                                    for (int i = 0; i < validList.Count; i++)
                                    {
                                        if (!validList[i])
                                        {
                                            errorText += Environment.NewLine;
                                            errorText += string.Format(Resources.msg_Boundaries_Values_Template, 
                                                         table.Rows[i].Cells[0].Value, maxList[i], minList[i]);
                                        }
                                    }
                                    MessageBox.Show(errorText, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dlgResult = dlg1.ShowDialog();
                                    if (dlgResult == DialogResult.Cancel)
                                        break;
                                }
                            }
                            if (valid)
                            {
                                List<bool> isSet = new List<bool> { false, false, false, false, false, false, false }; 
                                for (int i = 0; i < newValues.Count; i++)
                                {
                                    if (oldValues[i] == null || newValues[i] != (long)oldValues[i])
                                    {
                                        // Signed limits go out with the phase-angle scaler and
                                        // unit.
                                        MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_pq_ThreshPhaseAngles_OBIS, messageList[i], (long)newValues[i], messageList[i], PQ_SETTINGS_THRESHPHASEANGLES_SCALER, PQ_SETTINGS_THRESHPHASEANGLES_SMLUNIT);
                                        isSet[i] = SendWriteRequest(MessageList) == "";
                                    }
                                    else
                                    {
                                        isSet[i] = true;
                                    }
                                }
                                // The time is written only if it changed, without scaler or unit.
                                if (oldValues[newValues.Count] == null || newValues2 != (ulong)oldValues[newValues.Count])
                                {
                                    MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_pq_ThreshPhaseAngles_OBIS, messageList[newValues.Count], newValues2);
                                    isSet[newValues.Count] = SendWriteRequest(MessageList) == "";
                                }
                                else
                                {
                                    isSet[newValues.Count] = true;
                                }
                                foreach (bool isSetItem in isSet)
                                    valid &= isSetItem;
                                if (valid)
                                {
                                    Read_pq_ThreshPhaseAngles();
                                }
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_w_pq_ThreshOvercurrents)
                    {
                        // Overcurrent thresholds: four unsigned current thresholds and one
                        // unsigned time.
                        UC_DataGrid uc_dg = new UC_DataGrid();
                        DlgEdit dlg1 = new DlgEdit();
                        dlg1.Controls[2].Controls.Add(uc_dg);
                        GroupBox groupbox = (GroupBox)uc_dg.Controls[0];
                        groupbox.Text = Resources.node_w_pq_ThreshOvercurrents_Text;
                        DataGridView table = (DataGridView)uc_dg.Controls[0].Controls[0];
                        table.Columns.Add(new DataGridViewTextBoxColumn());
                        table.Columns.Add(new DataGridViewTextBoxColumn());
                        table.Columns[0].Name = Resources.uc_pq_FieldName;
                        table.Columns[0].Width = 250;
                        table.Columns[1].Name = Resources.uc_pq_ValueOrThresh;
                        table.Columns[1].Width = 150;
                        foreach (DataGridViewColumn table_column in table.Columns)
                        {
                            table_column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_pq_ThreshOvercurrents_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        table.Rows.Add(5);
                        table.Rows[0].Cells[0].ReadOnly = true;
                        table.Rows[0].Cells[0].Value = Resources.uc_pq_Overcurrent_ThreshL1;
                        if (response == null)
                            throw new Exception();
                        // Unlike the voltage and angle settings, these threshold period entries
                        // are read as unsigned values.
                        table.Rows[0].Cells[1].Value = response.ParameterTree.ChildList[0].ParameterValue.SMLPeriodEntry.Value.UnsignedValue.Value;
                        table.Rows[1].Cells[0].ReadOnly = true;
                        table.Rows[1].Cells[0].Value = Resources.uc_pq_Overcurrent_ThreshL2;
                        if (response == null)
                            throw new Exception();
                        table.Rows[1].Cells[1].Value = response.ParameterTree.ChildList[1].ParameterValue.SMLPeriodEntry.Value.UnsignedValue.Value;
                        table.Rows[2].Cells[0].ReadOnly = true;
                        table.Rows[2].Cells[0].Value = Resources.uc_pq_Overcurrent_ThreshL3;
                        if (response == null)
                            throw new Exception();
                        table.Rows[2].Cells[1].Value = response.ParameterTree.ChildList[2].ParameterValue.SMLPeriodEntry.Value.UnsignedValue.Value;
                        table.Rows[3].Cells[0].ReadOnly = true;
                        table.Rows[3].Cells[0].Value = Resources.uc_pq_Overcurrent_ThreshN;
                        if (response == null)
                            throw new Exception();
                        table.Rows[3].Cells[1].Value = response.ParameterTree.ChildList[3].ParameterValue.SMLPeriodEntry.Value.UnsignedValue.Value;
                        table.Rows[4].Cells[0].ReadOnly = true;
                        table.Rows[4].Cells[0].Value = Resources.uc_pq_Overcurrent_TimeThresh;
                        if (response == null)
                            throw new Exception();
                        table.Rows[4].Cells[1].Value = response.ParameterTree.ChildList[4].ParameterValue.SMLValue.UnsignedValue.Value;
                        List<object> oldValues = new List<object>();
                        foreach (DataGridViewRow table_row in table.Rows)
                        {
                            oldValues.Add(table_row.Cells[1].Value);
                        }
                        table.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        table.Height = table.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + table.ColumnHeadersHeight;
                        table.Width = table.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + table.RowHeadersWidth + 2;
                        groupbox.Size = new Size(table.Width + 12, table.Height + 25);
                        groupbox.MinimumSize = groupbox.Size;
                        dlg1.Controls[2].Height = groupbox.Height + 6;
                        dlg1.Controls[2].Width = groupbox.Width + 6;
                        dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                        dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                        dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                        dlg1.MinimumSize = dlg1.Size;
                        table.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        uc_dg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        dlg1.StartPosition = FormStartPosition.CenterParent;
                        DialogResult dlgResult = dlg1.ShowDialog();
                        dlg1.StartPosition = FormStartPosition.Manual;
                        if (dlgResult == DialogResult.OK)
                        {
                            // All five values are unsigned; the four thresholds are checked in a
                            // loop and the time separately.
                            List<ulong> newValues = new List<ulong> { 0, 0, 0, 0 };
                            ulong newValues2 = 0;
                            List<int> minList = new List<int> { PQ_SETTINGS_THRESHOVERCURRENT_L1_MIN, PQ_SETTINGS_THRESHOVERCURRENT_L2_MIN, PQ_SETTINGS_THRESHOVERCURRENT_L3_MIN, PQ_SETTINGS_THRESHOVERCURRENT_N_MIN, PQ_SETTINGS_TIMETHRESHOVERCURRENT_MIN };
                            List<int> maxList = new List<int> { PQ_SETTINGS_THRESHOVERCURRENT_L1_MAX, PQ_SETTINGS_THRESHOVERCURRENT_L2_MAX, PQ_SETTINGS_THRESHOVERCURRENT_L3_MAX, PQ_SETTINGS_THRESHOVERCURRENT_N_MAX, PQ_SETTINGS_TIMETHRESHOVERCURRENT_MAX };
                            List<string> messageList = new List<string> { Resources.node_w_pq_ThreshOvercurrent_L1_OBIS,
                                                                          Resources.node_w_pq_ThreshOvercurrent_L2_OBIS,
                                                                          Resources.node_w_pq_ThreshOvercurrent_L3_OBIS,
                                                                          Resources.node_w_pq_ThreshOvercurrent_N_OBIS,
                                                                          Resources.node_w_pq_TimeThreshOvercurrent_OBIS };
                            bool valid = false;
                            while (!valid)
                            {
                                List<bool> validList = new List<bool> { false, false, false, false, false };
                                for (int i = 0; i < newValues.Count; i++)
                                {
                                    try
                                    {
                                        // A null cell throws on ToString and is treated as
                                        // invalid.
                                        string value_string = table.Rows[i].Cells[1].Value.ToString();
                                        newValues[i] = UInt64.Parse(value_string);
                                        if (newValues[i] >= (ulong)minList[i] && newValues[i] <= (ulong)maxList[i])
                                            validList[i] = true;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                try
                                {
                                    newValues2 = UInt64.Parse(table.Rows[newValues.Count].Cells[1].Value.ToString());
                                    if (newValues2 >= (ulong)minList[newValues.Count] && newValues2 <= (ulong)maxList[newValues.Count])
                                        validList[newValues.Count] = true;
                                }
                                catch (Exception)
                                {
                                }
                                valid = true;
                                foreach (bool validItem in validList)
                                    valid &= validItem;
                                if (!valid)
                                {
                                    string errorText = Resources.msg_Boundaries_Values;
                                    for (int i = 0; i < validList.Count; i++)
                                    {
                                        if (!validList[i])
                                        {
                                            errorText += Environment.NewLine;
                                            errorText += string.Format(Resources.msg_Boundaries_Values_Template, 
                                                         table.Rows[i].Cells[0].Value, maxList[i], minList[i]);
                                        }
                                    }
                                    MessageBox.Show(errorText, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dlgResult = dlg1.ShowDialog();
                                    if (dlgResult == DialogResult.Cancel)
                                        break;
                                }
                            }
                            if (valid)
                            {
                                List<bool> isSet = new List<bool> { false, false, false, false, false }; 
                                for (int i = 0; i < newValues.Count; i++)
                                {
                                    if (oldValues[i] == null || newValues[i] != (ulong)oldValues[i])
                                    {
                                        // Thresholds are sent with the current scaler and unit;
                                        // their old values are unboxed as ulong.
                                        MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_pq_ThreshOvercurrents_OBIS, messageList[i], newValues[i], messageList[i], PQ_SETTINGS_THRESHCURRENTS_SCALER, PQ_SETTINGS_THRESHCURRENTS_SMLUNIT);
                                        isSet[i] = SendWriteRequest(MessageList) == "";
                                    }
                                    else
                                    {
                                        isSet[i] = true;
                                    }
                                }
                                if (oldValues[newValues.Count] == null || newValues2 != (ulong)oldValues[newValues.Count])
                                {
                                    // The time threshold is sent without scaler or unit.
                                    MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_r_pq_ThreshOvercurrents_OBIS, messageList[newValues.Count], newValues2);
                                    isSet[newValues.Count] = SendWriteRequest(MessageList) == "";
                                }
                                else
                                {
                                    isSet[newValues.Count] = true;
                                }
                                foreach (bool isSetItem in isSet)
                                    valid &= isSetItem;
                                if (valid)
                                {
                                    Read_pq_ThreshOvercurrents();
                                }
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_x_fim_EEG_IncreaseAPL)
                    {
                        // Increase APL: allowed only with encoding 0.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        // Each EEG action reads the encoding again at click time instead of
                        // relying on an earlier read.
                        if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
                        {
                            // An ExecProcParameter request that carries no value.
                            MessageList = _SML_Message.Build_ExecProcParameterRequest(Resources.node_x_fim_EEG_IncreaseAPL_OBIS);
                            // SendAPLWriteRequest reports success as a bool rather than reply
                            // text; the APL view is refreshed only on true.
                            if (SendAPLWriteRequest(MessageList))
                                Read_r_fim_EEG_APL();
                        } 
                        else
                        {
                            MessageBox.Show(Resources.msg_fim_Encoding_EEG, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (e.Node.Name == Resources.node_x_fim_EEG_DecreaseAPL)
                    {
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
                        {
                            // Decrease APL: same gate and flow as increase, with its own OBIS.
                            MessageList = _SML_Message.Build_ExecProcParameterRequest(Resources.node_x_fim_EEG_DecreaseAPL_OBIS);
                            if (SendAPLWriteRequest(MessageList))
                                Read_r_fim_EEG_APL();
                        } 
                        else
                        {
                            MessageBox.Show(Resources.msg_fim_Encoding_EEG, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (e.Node.Name == Resources.node_x_fim_EEG_SetAPL)
                    {
                        // Set APL: the current level is read through the set-APL OBIS itself and
                        // offered as the preselection.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
                        {
                            // Empfange dazu OBIS-Referenz: x_fim_EEG_SetAPL
                            // Dann Auslsen dieser Aktion und Zuweisen des ausgewhlten Wertes
                            MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_x_fim_EEG_SetAPL_OBIS);
                            response = ReadProcParameter(MessageList);
                            if (response == null)
                                throw new Exception();

                            // Neuen Dlg erstellen
                            UC_SingleDropDown uc_sdd = new UC_SingleDropDown();
                            // UC_SingleDropDown's combo box is its group box's first child.
                            DlgEdit dlg1 = new DlgEdit();
                            dlg1.Controls[2].Controls.Add(uc_sdd);

                            GroupBox groupbox = (GroupBox)uc_sdd.Controls[0];
                            groupbox.Text = Resources.node_x_fim_EEG_SetAPL_Text;

                            ComboBox combobox = (ComboBox)uc_sdd.Controls[0].Controls[0];

                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            groupbox.MinimumSize = groupbox.Size;
                            dlg1.Controls[2].Height = groupbox.Height + 6;
                            dlg1.Controls[2].Width = groupbox.Width + 6;
                            dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                            dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                            dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                            dlg1.MinimumSize = dlg1.Size;

                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            uc_sdd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                            // Four levels; the item index equals the value written.
                            combobox.Items.Add(Resources.cbx_APL_Level0);
                            combobox.Items.Add(Resources.cbx_APL_Level1);
                            combobox.Items.Add(Resources.cbx_APL_Level2);
                            combobox.Items.Add(Resources.cbx_APL_Level3);
                            // A device value outside 0 to 3 throws here and ends in the outer
                            // catch.
                            combobox.SelectedIndex = (int)response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

                            dlg1.StartPosition = FormStartPosition.CenterParent;
                            DialogResult dlgResult = dlg1.ShowDialog();
                            dlg1.StartPosition = FormStartPosition.Manual;
                            if (dlgResult == DialogResult.OK)
                            {
                                // Und anschlieend Reload der Werte, damit die Switcher korrekt angezeigt werden (Warnings)
                                MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_x_fim_EEG_SetAPL_OBIS, (ulong)combobox.SelectedIndex);
                                // The selected index is written even when unchanged.
                                string responseText = SendWriteRequest(MessageList);
                                if (responseText == "")
                                    Read_r_fim_EEG_APL();
                                else
                                {
                                    if (!reportAttentionResponse(responseText))
                                        MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        } 
                        else
                        {
                            MessageBox.Show(Resources.msg_fim_Encoding_EEG, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (e.Node.Name == Resources.node_x_fim_EEG_SetRPC)
                    {
                        // Set RPC: same as set APL, but with three levels.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
                        {
                            // Empfange dazu OBIS-Referenz: x_fim_EEG_SetRPC
                            // Dann Auslsen dieser Aktion und Zuweisen des ausgewhlten Wertes
                            MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_x_fim_EEG_SetRPC_OBIS);
                            response = ReadProcParameter(MessageList);
                            if (response == null)
                                throw new Exception();

                            // Neuen Dlg erstellen
                            UC_SingleDropDown uc_sdd = new UC_SingleDropDown();
                            DlgEdit dlg1 = new DlgEdit();
                            dlg1.Controls[2].Controls.Add(uc_sdd);

                            GroupBox groupbox = (GroupBox)uc_sdd.Controls[0];
                            groupbox.Text = Resources.node_x_fim_EEG_SetRPC_Text;

                            ComboBox combobox = (ComboBox)uc_sdd.Controls[0].Controls[0];

                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            groupbox.MinimumSize = groupbox.Size;
                            dlg1.Controls[2].Height = groupbox.Height + 6;
                            dlg1.Controls[2].Width = groupbox.Width + 6;
                            dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                            dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                            dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                            dlg1.MinimumSize = dlg1.Size;

                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            uc_sdd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                            combobox.Items.Add(Resources.cbx_RPC_Level0);
                            combobox.Items.Add(Resources.cbx_RPC_Level1);
                            combobox.Items.Add(Resources.cbx_RPC_Level2);


                            // A device value outside 0 to 2 throws here.
                            combobox.SelectedIndex = (int)response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

                            dlg1.StartPosition = FormStartPosition.CenterParent;
                            DialogResult dlgResult = dlg1.ShowDialog();
                            dlg1.StartPosition = FormStartPosition.Manual;
                            if (dlgResult == DialogResult.OK)
                            {
                                // Und anschlieend Reload der Werte, damit der Switcher korrekt angezeigt wird (Warnings)
                                MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_x_fim_EEG_SetRPC_OBIS, (ulong)combobox.SelectedIndex);
                                string responseText = SendWriteRequest(MessageList);
                                if (responseText == "")
                                    Read_r_fim_EEG_RPC();
                                else
                                {
                                    if (!reportAttentionResponse(responseText))
                                        MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        } 
                        else
                        {
                            MessageBox.Show(Resources.msg_fim_Encoding_EEG, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (e.Node.Name == Resources.node_x_fim_EEG_APL_Switcher)
                    {
                        // Check encoding - not initially done by read command due to possible warning messages
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);
                        // APL switcher: a level and a switching time are written, then activated,
                        // in three requests.
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
                        { 
                            // UC_Switcher_APL_RPC holds the time text box at index 0 and the level
                            // combo at index 2 of its group box.
                            UC_Switcher_APL_RPC uc_srd = new UC_Switcher_APL_RPC();
                            DlgEdit dlg1 = new DlgEdit();
                            dlg1.Controls[2].Controls.Add(uc_srd);

                            GroupBox groupbox = (GroupBox)uc_srd.Controls[0];
                            groupbox.Text = Resources.node_x_fim_EEG_APL_Switcher_Text;
                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            groupbox.MinimumSize = groupbox.Size;
                            dlg1.Controls[2].Height = groupbox.Height + 6;
                            dlg1.Controls[2].Width = groupbox.Width + 6;
                            dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                            dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                            dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                            dlg1.MinimumSize = dlg1.Size;

                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            uc_srd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                            ComboBox combo1 = (ComboBox)groupbox.Controls[2];
                            combo1.Items.Add(Resources.cbx_APL_Level0);
                            combo1.Items.Add(Resources.cbx_APL_Level1);
                            combo1.Items.Add(Resources.cbx_APL_Level2);
                            combo1.Items.Add(Resources.cbx_APL_Level3);
                            // Starts at level 0 rather than at a value read from the device.
                            combo1.SelectedIndex = 0;

                            TextBox textSwitchingTime = (TextBox)groupbox.Controls[0];
                            dlg1.StartPosition = FormStartPosition.CenterParent;

                            // The dialog is shown inside this loop. Each pass starts by assuming
                            // it is the last, and only an invalid time sets loopCancel back to
                            // false to reopen the dialog. Cancel leaves the loop without sending
                            // anything.
                            bool loopCancel = false;
                            while (!loopCancel)
                            {
                                loopCancel = true;
                                DialogResult dlgResult = dlg1.ShowDialog();
                                // Manual after the first showing, so a reopened dialog keeps its
                                // position.
                                dlg1.StartPosition = FormStartPosition.Manual;
                                if (dlgResult == DialogResult.OK)
                                {
                                    ulong switcherLevel = 0;
                                    ulong switchingTime = 0;
                                    switcherLevel = (ulong)combo1.SelectedIndex;
                                    try
                                    {
                                        // Parse failure and out-of-range both land in the catch;
                                        // the bounds are inclusive.
                                        switchingTime = UInt64.Parse(textSwitchingTime.Text);
                                        if (switchingTime < MODBUS_SWITCHERTIME_MIN || switchingTime > MODBUS_SWITCHERTIME_MAX)
                                        {
                                            throw new ArgumentOutOfRangeException();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        loopCancel = false;
                                        MessageBox.Show(string.Format(Resources.msg_Boundaries_SingleValue, MODBUS_SWITCHERTIME_MAX, MODBUS_SWITCHERTIME_MIN), Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }

                                    // Sending happens only when the time was valid on this pass.
                                    if (loopCancel)
                                    {
                                        // set level
                                        MessageList = _SML_Message.Build_SetProcParameterRequest(
                                                        Resources.node_x_fim_EEG_APL_Switcher_OBIS,
                                                        Resources.node_x_fim_EEG_APL_Switcher_Level_OBIS,
                                                        switcherLevel);
                                        // The three requests form a chain: level, then time, then
                                        // activation, each sent only if the previous reply text
                                        // was empty. The time uses a child OBIS shared by all
                                        // three switchers.
                                        string responseText = SendWriteRequest(MessageList);
                                        if (responseText == "") // if level set successfully set time
                                        {
                                            MessageList = _SML_Message.Build_SetProcParameterRequest(
                                                                            Resources.node_x_fim_EEG_APL_Switcher_OBIS,
                                                                            Resources.node_x_fim_Switcher_Time_OBIS,
                                                                            switchingTime);
                                            responseText = SendWriteRequest(MessageList);
                                        }

                                        if (responseText == "") // if level+time successfully activate msg
                                        {
                                            MessageList = _SML_Message.Build_ExecProcParameterRequest(
                                                                            Resources.node_x_fim_EEG_APL_Switcher_Activate_OBIS);
                                            responseText = SendWriteRequest(MessageList);
                                        }

                                        // Success is reported only when all three steps succeeded;
                                        // otherwise the reply text of the first failing step is
                                        // passed on.
                                        if (responseText == "")
                                        {
                                            MessageBox.Show(Resources.msg_fim_Switcher, Resources.msg_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        else
                                        {
                                            if (!reportAttentionResponse(responseText))
                                                MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(Resources.msg_fim_Encoding_EEG, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (e.Node.Name == Resources.node_x_fim_EEG_RPC_Switcher)
                    {
                        // Check encoding - not initially done by read command due to possible warning messages
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);
                        // RPC switcher: same three-step flow with the RPC OBIS values and three
                        // levels.
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
                        { 
                            UC_Switcher_APL_RPC uc_srd = new UC_Switcher_APL_RPC();
                            DlgEdit dlg1 = new DlgEdit();
                            dlg1.Controls[2].Controls.Add(uc_srd);

                            GroupBox groupbox = (GroupBox)uc_srd.Controls[0];
                            groupbox.Text = Resources.node_x_fim_EEG_RPC_Switcher_Text;
                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            groupbox.MinimumSize = groupbox.Size;
                            dlg1.Controls[2].Height = groupbox.Height + 6;
                            dlg1.Controls[2].Width = groupbox.Width + 6;
                            dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                            dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                            dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                            dlg1.MinimumSize = dlg1.Size;

                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            uc_srd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                            ComboBox combo1 = (ComboBox)groupbox.Controls[2];
                            combo1.Items.Add(Resources.cbx_RPC_Level0);
                            combo1.Items.Add(Resources.cbx_RPC_Level1);
                            combo1.Items.Add(Resources.cbx_RPC_Level2);
                            // Also starts at level 0.
                            combo1.SelectedIndex = 0;

                            TextBox textSwitchingTime = (TextBox)groupbox.Controls[0];
                            dlg1.StartPosition = FormStartPosition.CenterParent;

                            bool loopCancel = false;
                            while (!loopCancel)
                            {
                                loopCancel = true;
                                DialogResult dlgResult = dlg1.ShowDialog();
                                dlg1.StartPosition = FormStartPosition.Manual;
                                if (dlgResult == DialogResult.OK)
                                {
                                    ulong switcherLevel = 0;
                                    ulong switchingTime = 0;
                                    switcherLevel = (ulong)combo1.SelectedIndex;
                                    try
                                    {
                                        switchingTime = UInt64.Parse(textSwitchingTime.Text);
                                        if (switchingTime < MODBUS_SWITCHERTIME_MIN || switchingTime > MODBUS_SWITCHERTIME_MAX)
                                        {
                                            throw new ArgumentOutOfRangeException();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        loopCancel = false;
                                        MessageBox.Show(string.Format(Resources.msg_Boundaries_SingleValue, MODBUS_SWITCHERTIME_MAX, MODBUS_SWITCHERTIME_MIN), Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }

                                    if (loopCancel)
                                    {
                                        // set level
                                        MessageList = _SML_Message.Build_SetProcParameterRequest(
                                                        Resources.node_x_fim_EEG_RPC_Switcher_OBIS,
                                                        Resources.node_x_fim_EEG_RPC_Switcher_Level_OBIS,
                                                        switcherLevel);
                                        // Level first, then the shared time child, then the RPC
                                        // activation, stopping at the first non-empty reply text.
                                        string responseText = SendWriteRequest(MessageList);
                                        if (responseText == "") // if level set successfully set time
                                        {
                                            MessageList = _SML_Message.Build_SetProcParameterRequest(
                                                                            Resources.node_x_fim_EEG_RPC_Switcher_OBIS,
                                                                            Resources.node_x_fim_Switcher_Time_OBIS,
                                                                            switchingTime);
                                            responseText = SendWriteRequest(MessageList);
                                        }


                                        if (responseText == "") // if level+time successfully activate msg
                                        {
                                            MessageList = _SML_Message.Build_ExecProcParameterRequest(
                                                                            Resources.node_x_fim_EEG_RPC_Switcher_Activate_OBIS);
                                            responseText = SendWriteRequest(MessageList);
                                        }

                                        if (responseText == "")
                                        {
                                            MessageBox.Show(Resources.msg_fim_Switcher, Resources.msg_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        else
                                        {
                                            if (!reportAttentionResponse(responseText))
                                                MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(Resources.msg_fim_Encoding_EEG, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (e.Node.Name == Resources.node_x_fim_bin_SetOutputsBinaryCoding)
                    {
                        // Set outputs in binary coding: allowed only with encoding 1; the current
                        // output state preselects the checkboxes.
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 1)
                        {
                            MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_StatusOutputs_OBIS);
                            response = ReadProcParameter(MessageList);
                            if (response == null)
                                throw new Exception();
                            // Bits 0 to 5 are outputs 1 to 6.
                            ulong outputState = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

                            UC_DataGrid uc_dg1 = new UC_DataGrid();
                            DlgEdit dlg1 = new DlgEdit();
                            dlg1.Controls[2].Controls.Add(uc_dg1);
                            GroupBox groupbox = (GroupBox)uc_dg1.Controls[0];
                            groupbox.Text = Resources.node_x_fim_bin_SetOutputsBinaryCoding_Text;
                            // The dialog is sized from the group box before the columns are added;
                            // the later columns only change the grid inside it.
                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            groupbox.MinimumSize = groupbox.Size;
                            dlg1.Controls[2].Height = groupbox.Height + 6;
                            dlg1.Controls[2].Width = groupbox.Width + 6;
                            dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                            dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                            dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                            dlg1.MinimumSize = dlg1.Size;

                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            uc_dg1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                            DataGridView table = (DataGridView)uc_dg1.Controls[0].Controls[0];
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[0].Name = Resources.tbl_Output_1;
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[1].Name = Resources.tbl_Output_2;
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[2].Name = Resources.tbl_Output_3;
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[3].Name = Resources.tbl_Output_4;
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[4].Name = Resources.tbl_Output_5_NormallyOpen;
                            table.Columns.Add(new DataGridViewCheckBoxColumn());
                            table.Columns[5].Name = Resources.tbl_Output_6_NormallyOpen;
                            foreach (DataGridViewColumn table_column in table.Columns)
                            {
                                table_column.SortMode = DataGridViewColumnSortMode.NotSortable;
                            }
                            // One row of six checkboxes.
                            table.Rows.Add();
                            for (int i = 0; i < 6; i++)
                            {
                                table.Rows[0].Cells[i].Value = (outputState & (ulong)Math.Pow(2, i)) != 0;
                            }
                            
                            dlg1.StartPosition = FormStartPosition.CenterParent;
                            DialogResult dlgResult = dlg1.ShowDialog();
                            dlg1.StartPosition = FormStartPosition.Manual;
                            if (dlgResult == DialogResult.OK)
                            {
                                // Rebuilt from zero, so only bits 0 to 5 can be set in the value
                                // sent. Example: outputs 1, 4 and 5 checked give 1 + 8 + 16 = 25.
                                outputState = 0;
                                for (int i = 0; i < 6; i++)
                                {
                                    if(table.Rows[0].Cells[i].Value != null)
                                    {
                                        if((bool)table.Rows[0].Cells[i].Value)
                                        {
                                            outputState += (byte)Math.Pow(2, i);
                                        }
                                    }
                                }
                                string responseText;
                                MessageList = _SML_Message.Build_SetProcParameterRequest(Resources.node_x_fim_bin_SetOutputsBinaryCoding_OBIS, outputState);
                                responseText = SendWriteRequest(MessageList);
                                if (responseText == "")
                                {
                                    // Refreshes the output status view after a successful write.
                                    Read_fim_StatusOutputs();
                                }
                                else
                                {
                                    if (!reportAttentionResponse(responseText))
                                        MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(Resources.msg_fim_Encoding_bin, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (e.Node.Name == Resources.node_x_fim_bin_Switcher)
                    {
                        // Check encoding - not initially done by read command due to possible warning messages
                        MessageList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);
                        // Binary switcher: a six-output code and a switching time, then
                        // activation, with encoding 1 required.
                        GetProcParameterResponse response = ReadProcParameter(MessageList);
                        if (response == null)
                            throw new Exception();
                        if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 1)
                        {
                            // Create Switcher
                            UC_Switcher_bin uc_srd = new UC_Switcher_bin();
                            DlgEdit dlg1 = new DlgEdit();
                            dlg1.Controls[2].Controls.Add(uc_srd);

                            GroupBox groupbox = (GroupBox)uc_srd.Controls[0];
                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                            groupbox.MinimumSize = groupbox.Size;
                            dlg1.Controls[2].Height = groupbox.Height + 6;
                            dlg1.Controls[2].Width = groupbox.Width + 6;
                            dlg1.Controls[2].MinimumSize = dlg1.Controls[2].Size;
                            dlg1.Height = groupbox.Height + MARGIN_HEIGHT;
                            dlg1.Width = groupbox.Width + MARGIN_WIDTH;
                            dlg1.MinimumSize = dlg1.Size;

                            groupbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            uc_srd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                            dlg1.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                            // UC_Switcher_bin holds the time text box at index 0 and a grid at
                            // index 2. This code adds no columns, so the loop below relies on the
                            // grid already having at least six.
                            DataGridView table = (DataGridView)groupbox.Controls[2];
                            TextBox textSwitchingTime = (TextBox)groupbox.Controls[0];
                            dlg1.StartPosition = FormStartPosition.CenterParent;

                            foreach (DataGridViewColumn table_column in table.Columns)
                            {
                                table_column.SortMode = DataGridViewColumnSortMode.NotSortable;
                            }
                            table.Rows.Add();

                            // Code and time are declared outside the loop, and each pass
                            // recomputes them from the current dialog state.
                            bool loopCancel = false;
                            ulong switcherLevel = 0;
                            ulong switchingTime = 0;
                            while (!loopCancel)
                            {
                                loopCancel = true;
                                DialogResult dlgResult = dlg1.ShowDialog();
                                dlg1.StartPosition = FormStartPosition.Manual;
                                if (dlgResult == DialogResult.OK)
                                {
                                    switcherLevel = 0;
                                    // Each checked box adds its bit; unchecked or untouched cells
                                    // add nothing. Example: outputs 2 and 3 give 6.
                                    for (int i = 0; i < 6; i++)
                                    {
                                        if (table.Rows[0].Cells[i].Value != null)
                                        {
                                            if ((bool)table.Rows[0].Cells[i].Value)
                                            {
                                                switcherLevel += (byte)Math.Pow(2, i);
                                            }
                                        }
                                    }
                                    try
                                    {
                                        switchingTime = UInt64.Parse(textSwitchingTime.Text);
                                        if (switchingTime < MODBUS_SWITCHERTIME_MIN || switchingTime > MODBUS_SWITCHERTIME_MAX)
                                        {
                                            throw new ArgumentOutOfRangeException();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        loopCancel = false;
                                        MessageBox.Show(string.Format(Resources.msg_Boundaries_SingleValue, MODBUS_SWITCHERTIME_MAX, MODBUS_SWITCHERTIME_MIN), Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }

                                    if (loopCancel)
                                    {
                                        // set level
                                        MessageList = _SML_Message.Build_SetProcParameterRequest(
                                                        Resources.node_x_fim_bin_Switcher_OBIS,
                                                        Resources.node_x_fim_bin_Switcher_Code_OBIS,
                                                        switcherLevel);
                                        // Code first, then the shared time child, then activation,
                                        // each only after an empty reply text.
                                        string responseText = SendWriteRequest(MessageList);

                                        if (responseText == "") // if level set successfully set time
                                        {
                                            MessageList = _SML_Message.Build_SetProcParameterRequest(
                                                                            Resources.node_x_fim_bin_Switcher_OBIS,
                                                                            Resources.node_x_fim_Switcher_Time_OBIS,
                                                                            switchingTime);
                                            responseText = SendWriteRequest(MessageList);
                                        }


                                        if (responseText == "") // if level+time successfully activate msg
                                        {
                                            MessageList = _SML_Message.Build_ExecProcParameterRequest(
                                                                            Resources.node_x_fim_bin_Switcher_Activate_OBIS);
                                            responseText = SendWriteRequest(MessageList);
                                        }

                                        if (responseText == "")
                                        {
                                            MessageBox.Show(Resources.msg_fim_Switcher, Resources.msg_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        else
                                        {
                                            if (!reportAttentionResponse(responseText))
                                                MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(Resources.msg_fim_Encoding_bin, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (e.Node.Name == Resources.node_x_pq_DeletePhaseFailureRegisters)
                    {
                        string responseText;
                        DialogResult dlgResult;
                        // Deleting the registers is confirmed first; No does nothing.
                        dlgResult = MessageBox.Show(Resources.question_ClearPhaseFailureRegisters, Resources.msg_Attention, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (dlgResult == DialogResult.Yes)
                        {
                            MessageList = _SML_Message.Build_ExecProcParameterRequest(Resources.node_x_pq_DeletePhaseFailureRegisters_OBIS);
                            // Success shows a plain message box; failures go through
                            // reportAttentionResponse as in the writes.
                            responseText = SendWriteRequest(MessageList);
                            if (responseText == "")
                            {
                                MessageBox.Show(Resources.msg_DeletePhaseFailureRegisters_Success);
                            }
                            else
                            {
                                if (!reportAttentionResponse(responseText))
                                    MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_x_p_DeleteMDP)
                    {
                        string responseText;
                        DialogResult dlgResult;
                        // Load profile deletion: same confirm-and-execute pattern.
                        dlgResult = MessageBox.Show(Resources.question_ClearMDP, Resources.msg_Attention, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (dlgResult == DialogResult.Yes)
                        {
                            MessageList = _SML_Message.Build_ExecProcParameterRequest(Resources.node_x_p_DeleteMDP_OBIS);
                            responseText = SendWriteRequest(MessageList);
                            if (responseText == "")
                            {
                                MessageBox.Show(Resources.msg_DeleteMDP_Success);
                            }
                            else
                            {
                                if (!reportAttentionResponse(responseText))
                                    MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                    else if (e.Node.Name == Resources.node_x_log_DeleteLogs)
                    {
                        DialogResult dlgResult;
                        // Log deletion: confirmed first, then sent directly so the reply's
                        // attention number can be checked here.
                        dlgResult = MessageBox.Show(Resources.question_ClearLogs, Resources.msg_Attention, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (dlgResult == DialogResult.Yes)
                        {
                            MessageList = _SML_Message.Build_ExecProcParameterRequest(Resources.node_x_log_DeleteLogs_OBIS);
                            MessageList = Communication.SendReceiveSMLMessage(MessageList);
                            foreach (_SML_Message Message in MessageList)
                            {
                                // Only AttentionResponse bodies are checked. Success shows a
                                // message for either of two OK attention numbers, and any other
                                // reply shows nothing.
                                if (Message.MessageBody.Count > 0 && Message.MessageBody[0].GetType() == typeof(AttentionResponse))
                                {
                                    AttentionResponse response = (AttentionResponse)Message.MessageBody[0];
                                    if (response.AttentionNo.Value == Resources.attentionRes_OK_OBIS ||
                                        response.AttentionNo.Value == Resources.attentionRes_OK_Delay_OBIS)
                                        MessageBox.Show(Resources.msg_DeleteLogs_Success);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One message covers every failure in this handler; the exception itself goes only
                // to the log file.
                MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                WriteExceptionToLogFile(ex);
            }
        }
    }
}
