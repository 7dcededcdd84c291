/*
 * Reads and changes a device's Modbus and TCP/IP settings through SML parameter requests, started
 * from menu commands. The edit handlers read the current values with ReadProcParameter and show
 * them in a DlgEdit dialog that hosts a user control, whose inner controls are found by child
 * index. After checking the user's input, they write the changes with SendWriteRequest. An empty
 * reply string counts as success, and a non-empty one goes to reportAttentionResponse. The field
 * device mapping command instead parses a semicolon-separated file into two lists, split by the
 * first column, and passes them to backgroundWorkerFDMappingWrite while a progress dialog is
 * shown. Each handler ends in a catch that shows a communication error and appends the exception
 * to the log file.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using NorroRo.SML_Communication;
using NorroRo.GUI;
using NorroRo.GUI.UserControls;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;

namespace NorroRo.GUI
{
    public partial class DlgMain : Form
    {
        /// <summary>
        /// Reads three parameter nodes and lets the user edit the COM interface choice, two field
        /// device IDs and two IPs. It then writes the five values back in a fixed order and stops
        /// at the first write that fails. Nothing is written if the dialog is cancelled.
        /// </summary>
        private void menuItemModbusParameters_Write_Click(object sender, EventArgs e)
        {
            // The outer try covers the reads, the dialog and the writes. Any exception, including
            // the one thrown on purpose for a null response, ends in the communication error box
            // and a log entry.
            try
            {
                //read all of the modbus parameters to fill the read DelgEdit dialog
                //read modbus parameters over COM Interface
                List<_SML_Message> messageList_COMInterface = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_modbus_ComInterface_OBIS);
                // All three reads run before the dialog is built, so a communication failure stops
                // the command before anything is shown.
                GetProcParameterResponse response_COMInterface = ReadProcParameter(messageList_COMInterface);
                //read modbus parameters over fielddeviceMapping_1
                List<_SML_Message> messageList_fielddeviceMapping_1 = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_modbus_FieldDeviceIDs_OBIS);
                GetProcParameterResponse response_fielddeviceMapping_1 = ReadProcParameter(messageList_fielddeviceMapping_1);
                //read modbus parameters over fielddeviceMapping_2
                List<_SML_Message> messageList_fielddeviceMapping_2 = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_modbus_FieldDeviceIPs_OBIS);
                // The IP node's children hold each address as an unsigned number, which is turned
                // into dotted text below.
                GetProcParameterResponse response_fielddeviceMapping_2 = ReadProcParameter(messageList_fielddeviceMapping_2);

                //create DlgEdit
                UC_ModbusParameters UC_ModbusParameters = new UC_ModbusParameters();
                DlgEdit dlgEdit = new DlgEdit();
                // The user control goes into the dialog's third child control, the container that
                // the resizing code below sizes and anchors. Index 2 depends on the child order in
                // the DlgEdit designer.
                dlgEdit.Controls[2].Controls.Add(UC_ModbusParameters);

                //if responses are not null
                if ((response_COMInterface != null) && (response_fielddeviceMapping_1 != null) && (response_fielddeviceMapping_2 != null))
                {
                    //read radiobuttons, textboxes for Device IDs and textboxes for IPs
                    TableLayoutPanel tableLayoutPanelModbus = (TableLayoutPanel)UC_ModbusParameters.Controls[0];
                    // Controls are found by their position in UC_ModbusParameters. Child 1 of the
                    // panel holds the two radio buttons, and child 0 holds two containers whose
                    // children 2 and 3 are the ID and IP boxes. Reordering children in that
                    // control's designer would make these casts throw or pick the wrong box.
                    RadioButton COMInterfaceRadiobutton_RTU = (RadioButton)tableLayoutPanelModbus.Controls[1].Controls[0];
                    RadioButton COMInterfaceRadiobutton_TCPIP = (RadioButton)tableLayoutPanelModbus.Controls[1].Controls[1];
                    TextBox fielddeviceID_1 = (TextBox)tableLayoutPanelModbus.Controls[0].Controls[0].Controls[2];
                    TextBox fielddeviceID_2 = (TextBox)tableLayoutPanelModbus.Controls[0].Controls[0].Controls[3];
                    TextBox fielddeviceIP_1 = (TextBox)tableLayoutPanelModbus.Controls[0].Controls[1].Controls[2];
                    TextBox fielddeviceIP_2 = (TextBox)tableLayoutPanelModbus.Controls[0].Controls[1].Controls[3];

                    //fill UC items with received data
                    COMInterfaceRadiobutton_RTU.Checked = response_COMInterface.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 1;
                    // With the line above, a stored value of 1 selects RTU and 0 selects TCP/IP.
                    // Any other value leaves both buttons unchecked, and the OK branch would then
                    // write 0 because RTU is not checked.
                    COMInterfaceRadiobutton_TCPIP.Checked = response_COMInterface.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0;
                    // The IDs come from the first two children of the field device ID node, in
                    // order. A node with fewer than two children throws an index exception, which
                    // the outer catch reports.
                    fielddeviceID_1.Text = response_fielddeviceMapping_1.ParameterTree.ChildList[0].ParameterValue.SMLValue.UnsignedValue.Value.ToString();
                    fielddeviceID_2.Text = response_fielddeviceMapping_1.ParameterTree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value.ToString();
                    // The value is cast to Int32, split into bytes and reversed so the most
                    // significant byte comes first. For example, 0x0A0B0C0D gives the bytes 0D 0C
                    // 0B 0A on a little-endian host, then 0A 0B 0C 0D after the reverse, and is
                    // shown as 10.11.12.13.
                    fielddeviceIP_1.Text = new IPAddress(BitConverter.GetBytes((Int32)response_fielddeviceMapping_2.ParameterTree.ChildList[0].ParameterValue.SMLValue.UnsignedValue.Value).Reverse().ToArray()).ToString();
                    fielddeviceIP_2.Text = new IPAddress(BitConverter.GetBytes((Int32)response_fielddeviceMapping_2.ParameterTree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value).Reverse().ToArray()).ToString();

                    //resize stuff
                    tableLayoutPanelModbus.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    // The panel is first anchored only top-left so that resizing its parents does
                    // not stretch it, and its current size becomes its minimum.
                    tableLayoutPanelModbus.MinimumSize = tableLayoutPanelModbus.Size;

                    // The host container is made 6 pixels larger than the panel in each direction,
                    // and the dialog adds MARGIN_HEIGHT and MARGIN_WIDTH. For example, a 300 by
                    // 200 panel gives a 306 by 206 container.
                    dlgEdit.Controls[2].Height = tableLayoutPanelModbus.Height + 6;
                    dlgEdit.Controls[2].Width = tableLayoutPanelModbus.Width + 6;
                    dlgEdit.Controls[2].MinimumSize = dlgEdit.Controls[2].Size;
                    dlgEdit.Height = tableLayoutPanelModbus.Height + MARGIN_HEIGHT;
                    dlgEdit.Width = tableLayoutPanelModbus.Width + MARGIN_WIDTH;
                    // Fixing these sizes as minimums keeps the user from shrinking the dialog
                    // below the size that fits the content.
                    dlgEdit.MinimumSize = dlgEdit.Size;

                    // Once the sizes are fixed, anchoring all sides lets the panel, the user
                    // control and the container grow with the dialog when the user enlarges it.
                    tableLayoutPanelModbus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    UC_ModbusParameters.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    dlgEdit.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                    // Only the first showing is centred on the parent window.
                    dlgEdit.StartPosition = FormStartPosition.CenterParent;
                    DialogResult result;

                    //show dialog as long as something wrong is entered
                    bool isDataValid = false;
                    // These hold the checked values between loop passes. They are used for writing
                    // only after the loop ends with every field valid.
                    UInt64 utmpModbusCOM = 0;
                    UInt64 utmpModbusFDev_ID1 = 0;
                    UInt64 utmpModbusFDev_ID2 = 0;
                    UInt64 utmpModbusFDev_Ip1 = 0;
                    UInt64 utmpModbusFDev_Ip2 = 0;


                    // The dialog reopens until every field passes or the user cancels.
                    while (!isDataValid)
                    {
                        // Each pass starts as valid, and any failed check below clears the flag.
                        isDataValid = true;
                        // The error text is rebuilt on each pass from its header, so messages from
                        // an earlier attempt do not pile up.
                        string errorMessage = Properties.Resources.msg_Boundaries_Values;
                        // The same form instance is shown again. A modal form that closes is
                        // hidden rather than disposed, so the user's entries stay in place for
                        // correction.
                        result = dlgEdit.ShowDialog();
                        // After the first showing, Manual makes later showings reuse the dialog's
                        // current location instead of re-centring it.
                        dlgEdit.StartPosition = FormStartPosition.Manual;

                        //OK pressed
                        if (result == DialogResult.OK)
                        {
                            // RTU is stored as 1 and TCP/IP as 0, matching the mapping used when
                            // filling the radio buttons.
                            if (COMInterfaceRadiobutton_RTU.Checked)
                            {
                                utmpModbusCOM = 1;
                            }
                            else
                            {
                                utmpModbusCOM = 0;
                            }

                            //check device IDs
                            try
                            {
                                // Non-numeric, negative or too-large text makes Parse throw, and
                                // an out-of-range number throws too. All three cases reach the
                                // same catch and add the same message line.
                                utmpModbusFDev_ID1 = UInt64.Parse(fielddeviceID_1.Text);
                                if ((utmpModbusFDev_ID1 < FIELD_DEVICE_ID_MIN) || (utmpModbusFDev_ID1 > FIELD_DEVICE_ID_MAX))
                                {
                                    throw new ArgumentOutOfRangeException();
                                }
                            }
                            catch (Exception)
                            {
                                isDataValid = false;
                                //show error message
                                errorMessage += Environment.NewLine;
                                // The entered text and the ID bounds fill the template. Each
                                // failing field adds its own line after a newline, so two bad IDs
                                // give two lines under the header.
                                errorMessage += string.Format(Properties.Resources.msg_Boundaries_Values_Template, fielddeviceID_1.Text, FIELD_DEVICE_ID_MAX, FIELD_DEVICE_ID_MIN);
                            }

                            // The fields are checked separately, so the user sees every invalid
                            // field in one message box instead of one at a time.
                            try
                            {
                                utmpModbusFDev_ID2 = UInt64.Parse(fielddeviceID_2.Text);
                                if ((utmpModbusFDev_ID2 < FIELD_DEVICE_ID_MIN) || (utmpModbusFDev_ID2 > FIELD_DEVICE_ID_MAX))
                                {
                                    throw new ArgumentOutOfRangeException();
                                }
                            }
                            catch (Exception)
                            {
                                isDataValid = false;
                                //show error message
                                errorMessage += Environment.NewLine;
                                errorMessage += string.Format(Properties.Resources.msg_Boundaries_Values_Template, fielddeviceID_2.Text, FIELD_DEVICE_ID_MAX, FIELD_DEVICE_ID_MIN);
                            }

                            //check IP addresses
                            try
                            {
                                //check if ip range is valid
                                int counter = 0;
                                // Dots are counted before parsing because IPAddress.Parse also
                                // accepts shorthand forms such as "10.1". Requiring exactly three
                                // dots enforces four dotted groups.
                                foreach (char c in fielddeviceIP_1.Text)
                                {
                                    if (c == '.')
                                    {
                                        counter++;
                                    }
                                }
                                if (counter != 3)
                                {
                                    throw new ArgumentException();
                                }
                                IPAddress IP_FDev1;
                                // Parse still rejects groups that are not numbers or exceed 255,
                                // and any of its exceptions lead to the invalid-IP message.
                                IP_FDev1 = IPAddress.Parse(fielddeviceIP_1.Text);
                                // This reverses the display conversion. The network-order bytes 0A
                                // 0B 0C 0D are reversed and read as a little-endian UInt32, which
                                // gives 0x0A0B0C0D again.
                                utmpModbusFDev_Ip1 = BitConverter.ToUInt32(IP_FDev1.GetAddressBytes().Reverse().ToArray(), 0);
                            }
                            catch (Exception)
                            {
                                isDataValid = false;
                                //show error message
                                errorMessage += Environment.NewLine;
                                errorMessage += string.Format(Properties.Resources.msg_Boundaries_InvalidIP, fielddeviceIP_1.Text);
                            }
                            // The second IP goes through the same dot count, parse and byte
                            // conversion, and any failure adds its own line to the message.
                            try
                            {
                                //check if ip range is valid
                                int counter = 0;
                                foreach (char c in fielddeviceIP_2.Text)
                                {
                                    if (c == '.')
                                    {
                                        counter++;
                                    }
                                }
                                if (counter != 3)
                                {
                                    throw new ArgumentException();
                                }
                                IPAddress IP_FDev2;
                                IP_FDev2 = IPAddress.Parse(fielddeviceIP_2.Text);
                                utmpModbusFDev_Ip2 = BitConverter.ToUInt32(IP_FDev2.GetAddressBytes().Reverse().ToArray(), 0);
                            }
                            catch (Exception)
                            {
                                isDataValid = false;
                                //show error message
                                errorMessage += Environment.NewLine;
                                errorMessage += string.Format(Properties.Resources.msg_Boundaries_InvalidIP, fielddeviceIP_2.Text);
                            }

                            //if invalid data --> show MessageBox
                            if (!isDataValid)
                            {
                                // After the warning is closed, the loop shows the dialog again
                                // with the entered values kept.
                                MessageBox.Show(errorMessage, Properties.Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        //abort button pressed
                        else
                        {
                            // Cancelling clears the flag so that no write happens below, and the
                            // break leaves the loop without showing the dialog again.
                            isDataValid = false;
                            break;
                        }
                    }
                    // Disposed once after the loop, whether the loop ended with valid data or a
                    // cancel.
                    dlgEdit.Dispose();

                    if (isDataValid)
                    {
                        // SendWriteRequest returns an empty string on success. Each later write
                        // runs only while the response stays empty, so the first non-empty reply
                        // skips the rest and is the one reported.
                        string writeresponse = "";
                        //write values
                        messageList_COMInterface = _SML_Message.Build_SetProcParameterRequest(Properties.Resources.node_r_modbus_ComInterface_OBIS, utmpModbusCOM);
                        // The COM interface uses a single OBIS node. The ID and IP writes below
                        // name a parent node plus a child node for each entry.
                        writeresponse = SendWriteRequest(messageList_COMInterface);
                        if (writeresponse == "")
                        {
                            //write values
                            messageList_COMInterface = _SML_Message.Build_SetProcParameterRequest(Properties.Resources.node_r_modbus_FieldDeviceIDs_OBIS, Properties.Resources.node_r_modbus_FieldDeviceIDs_1_OBIS, utmpModbusFDev_ID1);
                            writeresponse = SendWriteRequest(messageList_COMInterface);
                        }
                        // The write order is COM interface, ID 1, ID 2, IP 1 and IP 2. If the ID 2
                        // write fails, both IP writes are skipped, and this code does not undo the
                        // writes that already succeeded.
                        if (writeresponse == "")
                        {
                            //write values
                            messageList_COMInterface = _SML_Message.Build_SetProcParameterRequest(Properties.Resources.node_r_modbus_FieldDeviceIDs_OBIS, Properties.Resources.node_r_modbus_FieldDeviceIDs_2_OBIS, utmpModbusFDev_ID2);
                            writeresponse = SendWriteRequest(messageList_COMInterface);
                        }
                        if (writeresponse == "")
                        {
                            //write values
                            messageList_COMInterface = _SML_Message.Build_SetProcParameterRequest(Properties.Resources.node_r_modbus_FieldDeviceIPs_OBIS, Properties.Resources.node_r_modbus_FieldDeviceIPs_1_OBIS, utmpModbusFDev_Ip1);
                            writeresponse = SendWriteRequest(messageList_COMInterface);
                        }
                        if (writeresponse == "")
                        {
                            //write values
                            messageList_COMInterface = _SML_Message.Build_SetProcParameterRequest(Properties.Resources.node_r_modbus_FieldDeviceIPs_OBIS, Properties.Resources.node_r_modbus_FieldDeviceIPs_2_OBIS, utmpModbusFDev_Ip2);
                            writeresponse = SendWriteRequest(messageList_COMInterface);
                        }

                        //reload
                        if (writeresponse == "")
                        {
                            // After all five writes succeed, the settings are read back through
                            // Read_modbus_Parameters.
                            Read_modbus_Parameters();
                        }
                        else
                        {
                            // A non-empty reply goes to reportAttentionResponse. The generic
                            // communication error is shown only when that call returns false.
                            if (!reportAttentionResponse(writeresponse))
                            {
                                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }

                }
                else
                {
                    // A null response from any of the three reads throws here, so the user gets
                    // the same error box and log entry as for other failures.
                    throw new Exception();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteExceptionToLogFile(ex);
            }
        }


        /// <summary>
        /// Wraps Read_modbus_FieldDeviceMapping so that a read failure shows the communication
        /// error and is logged instead of escaping the menu handler.
        /// </summary>
        private void menuItemModbusFieldDeviceMapping_Read_Click(object sender, EventArgs e)
        {
            try
            {
                //read
                Read_modbus_FieldDeviceMapping();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteExceptionToLogFile(ex);
            }
        }

        /// <summary>
        /// Lets the user pick a CSV file and parses it line by line into field device mapping
        /// entries, checking each field against its bounds. A valid file with at least one entry is
        /// handed to the background worker for writing. The first invalid line stops parsing and
        /// shows an error, and nothing is sent.
        /// </summary>
        private void menuItemModbusFieldDeviceMapping_Write_Click(object sender, EventArgs e)
        {
            try
            {
                //open FileExplorer, open selected file with FileStreamer, write field device mapping
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // The filter comes from resources. The user can still type another file name,
                // which is why the extension is checked below.
                openFileDialog.Filter = Properties.Resources.file_csv;
                DialogResult dialogResult = openFileDialog.ShowDialog();
                //if file is selected
                if (dialogResult == DialogResult.OK)
                {
                    try
                    {
                        //check file format
                        if (openFileDialog.FileName.EndsWith(FILETYPE_CSV))
                        {
                            //create filestream
                            StreamReader path = null;
                            string filecontent = "";

                            try
                            {
                                // The whole file is read into memory and the reader closed. An
                                // IOException shows the load error and returns before any parsing
                                // or device access.
                                path = File.OpenText(openFileDialog.FileName);
                                //read whole file
                                filecontent = path.ReadToEnd();
                                path.Close();
                            }
                            catch (IOException)
                            {
                                MessageBox.Show(Properties.Resources.msg_Error_LoadFile_FieldDeviceMapping, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            //separate into list, remove unnecessary stuff
                            List<string> tmpStringList = filecontent.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None).ToList();
                            List<string> deviceMapping_Read_tmpList = new List<string>();
                            // Entries whose first column is 0 go in the first list and those with
                            // 1 go in the second. Both lists are passed to the worker.
                            List<DeviceMappingEntry> deviceMapping_Read_List_Type0 = new List<DeviceMappingEntry>();
                            List<DeviceMappingEntry> deviceMapping_Read_List_Type1 = new List<DeviceMappingEntry>();
                            String line = "";
                            // The flag is reset for each accepted line, so the field checks below
                            // judge only the current line.
                            bool isValid = true;
                            string message = "";

                            // i is zero-based, and error messages report i + 1 so that they match
                            // line numbers in an editor.
                            for (int i = 0; i < tmpStringList.Count; i++)
                            {
                                line = tmpStringList[i];
                                //remove comments
                                if (line.IndexOf('#') != -1)
                                {
                                    // Everything from the first '#' on is dropped, so a line that
                                    // starts with '#' becomes empty and is then skipped.
                                    line = line.Substring(0, line.IndexOf('#'));
                                }
                                //remove " signs
                                line = line.Replace("\"", "");
                                //separate line into list, remove unnecessary stuff
                                deviceMapping_Read_tmpList = line.Split(';').ToList();
                                // Only lines with exactly seven fields and a non-empty first field
                                // are processed. Headers, blank lines and lines with other field
                                // counts are skipped without any message. The emptiness check
                                // happens before trimming, so a first field of spaces passes here,
                                // then fails to parse and is reported as a field ID error.
                                if ((deviceMapping_Read_tmpList.Count == 7) && (deviceMapping_Read_tmpList[0] != ""))
                                {
                                    for (int j = 0; j < deviceMapping_Read_tmpList.Count; j++)
                                    {
                                        // Fields are trimmed so that spaces around the separators
                                        // do not break the numeric parsing.
                                        deviceMapping_Read_tmpList[j] = deviceMapping_Read_tmpList[j].Trim();
                                    }
                                    isValid = true;
                                    //try to convert into right types
                                    try
                                    {
                                        // The first column must be 0 or 1. Any other number, or
                                        // text that does not parse, ends up in the catch further
                                        // down as a field ID error for this line.
                                        if ((UInt64.Parse(deviceMapping_Read_tmpList[0]) == 0) || (UInt64.Parse(deviceMapping_Read_tmpList[0]) == 1))
                                        {
                                            DeviceMappingEntry currentEntry = new DeviceMappingEntry();
                                            //create values
                                            try
                                            {
                                                // Each of the six value fields is parsed and
                                                // range-checked in its own try. An out-of-range
                                                // value is turned into FormatException so that the
                                                // same filtered catch handles it, and one line can
                                                // collect several error lines before the line is
                                                // rejected.
                                                currentEntry.ModbusGCUAddress = UInt64.Parse(deviceMapping_Read_tmpList[1]);
                                                if ((currentEntry.ModbusGCUAddress < MODBUS_GCUADDRRESS_MIN) || (currentEntry.ModbusGCUAddress > MODBUS_GCUADDRRESS_MAX))
                                                {
                                                    throw new FormatException();
                                                }
                                            }
                                            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                                            {
                                                isValid = false;
                                                //show error message
                                                message += Environment.NewLine;
                                                message += string.Format(Properties.Resources.msg_Boundaries_Values_Template, Properties.Resources.modbus_GCUAddress, MODBUS_GCUADDRRESS_MAX, MODBUS_GCUADDRRESS_MIN);
                                            }
                                            try
                                            {
                                                currentEntry.ModbusFieldDeviceAddress = UInt64.Parse(deviceMapping_Read_tmpList[2]);
                                                if ((currentEntry.ModbusFieldDeviceAddress < MODBUS_DEVICEADDRRESS_MIN) || (currentEntry.ModbusFieldDeviceAddress > MODBUS_DEVICEADDRRESS_MAX))
                                                {
                                                    throw new FormatException();
                                                }
                                            }
                                            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                                            {
                                                isValid = false;
                                                //show error message
                                                message += Environment.NewLine;
                                                message += string.Format(Properties.Resources.msg_Boundaries_Values_Template, Properties.Resources.modbus_FieldDeviceAddress, MODBUS_DEVICEADDRRESS_MAX, MODBUS_DEVICEADDRRESS_MIN);
                                            }
                                            try
                                            {
                                                currentEntry.NumberOfBits = UInt64.Parse(deviceMapping_Read_tmpList[3]);
                                                if ((currentEntry.NumberOfBits < MODBUS_NUMBEROFBITS_MIN) || (currentEntry.NumberOfBits > MODBUS_NUMBEROFBITS_MAX))
                                                {
                                                    throw new FormatException();
                                                }
                                            }
                                            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                                            {
                                                isValid = false;
                                                //show error message
                                                message += Environment.NewLine;
                                                message += string.Format(Properties.Resources.msg_Boundaries_Values_Template, Properties.Resources.modbus_NumberOfBits, MODBUS_NUMBEROFBITS_MAX, MODBUS_NUMBEROFBITS_MIN);
                                            }
                                            try
                                            {
                                                currentEntry.DataType = UInt64.Parse(deviceMapping_Read_tmpList[4]);
                                                if ((currentEntry.DataType < MODBUS_DATATYPE_MIN) || (currentEntry.DataType > MODBUS_DATATYPE_MAX))
                                                {
                                                    throw new FormatException();
                                                }
                                            }
                                            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                                            {
                                                isValid = false;
                                                //show error message
                                                message += Environment.NewLine;
                                                message += string.Format(Properties.Resources.msg_Boundaries_Values_Template, Properties.Resources.modbus_Datatype, MODBUS_DATATYPE_MAX, MODBUS_DATATYPE_MIN);
                                            }
                                            try
                                            {
                                                currentEntry.ModbusTable = UInt64.Parse(deviceMapping_Read_tmpList[5]);
                                                if ((currentEntry.ModbusTable < MODBUS_TABLE_MIN) || (currentEntry.ModbusTable > MODBUS_TABLE_MAX))
                                                {
                                                    throw new FormatException();
                                                }
                                            }
                                            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                                            {
                                                isValid = false;
                                                //show error message
                                                message += Environment.NewLine;
                                                message += string.Format(Properties.Resources.msg_Boundaries_Values_Template, Properties.Resources.modbus_RegisterType, MODBUS_TABLE_MAX, MODBUS_TABLE_MIN);
                                            }
                                            try
                                            {
                                                // Factor is parsed as a signed Int32, so negative
                                                // values pass if they are within range. Zero is
                                                // rejected separately with its own message, and the
                                                // ArgumentException catch below handles that case.
                                                currentEntry.Factor = Int32.Parse(deviceMapping_Read_tmpList[6]);
                                                if ((currentEntry.Factor < MODBUS_FACTOR_MIN) || (currentEntry.Factor > MODBUS_FACTOR_MAX))
                                                {
                                                    throw new FormatException();
                                                }
                                                if (currentEntry.Factor == 0)
                                                {
                                                    throw new ArgumentException();
                                                }
                                            }
                                            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                                            {
                                                isValid = false;
                                                //show error message
                                                message += Environment.NewLine;
                                                message += string.Format(Properties.Resources.msg_Boundaries_Values_Template, Properties.Resources.modbus_Factor, MODBUS_FACTOR_MAX, MODBUS_FACTOR_MIN);
                                            }
                                            catch (ArgumentException)
                                            {
                                                isValid = false;
                                                //show error message
                                                message += string.Format(Properties.Resources.msg_Error_ModbusFactorZero);
                                            }
                                            //save entry in list
                                            if (isValid)
                                            {
                                                // The first column was already checked to be 0 or 1,
                                                // so exactly one of these branches adds the entry.
                                                if (UInt64.Parse(deviceMapping_Read_tmpList[0]) == 0)
                                                {
                                                    deviceMapping_Read_List_Type0.Add(currentEntry);
                                                }
                                                else if (UInt64.Parse(deviceMapping_Read_tmpList[0]) == 1)
                                                {
                                                    deviceMapping_Read_List_Type1.Add(currentEntry);
                                                }
                                            }
                                            //show error message and stop
                                            else
                                            {
                                                //show error message
                                                message = string.Format(Properties.Resources.msg_Boundaries_ValuesFile, i + 1) + message;
                                                break;
                                            }

                                        }
                                        else
                                        {
                                            //wrong value
                                            throw new FormatException();
                                        }

                                    }
                                    //wrong range for field id
                                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                                    {
                                        // An invalid first column replaces the whole message with
                                        // the field ID error for that line and stops parsing.
                                        isValid = false;
                                        //show error message and stop
                                        message = string.Format(Properties.Resources.msg_Boundaries_FieldDeviceID, i + 1);
                                        // Leaves the line loop, so lines after the first invalid
                                        // one are never examined.
                                        break;
                                    }

                                }
                            }
                            // An empty message means every processed line passed its checks.
                            if (message == "")
                            {
                                // A file with no usable lines, such as one with only comments,
                                // sends nothing and shows an information box instead.
                                if ((deviceMapping_Read_List_Type0.Count != 0) || (deviceMapping_Read_List_Type1.Count != 0))
                                {
                                    //worker should write several messages step by step

                                    //start processing
                                    List<DeviceMappingEntry>[] args = new List<DeviceMappingEntry>[] { deviceMapping_Read_List_Type0, deviceMapping_Read_List_Type1 };
                                    // The worker receives an array of two lists, type 0 first.
                                    // RunWorkerAsync returns at once, so the progress dialog below
                                    // is set up while the worker runs. If the worker is still
                                    // busy, RunWorkerAsync throws InvalidOperationException, which
                                    // reaches the outermost catch.
                                    backgroundWorkerFDMappingWrite.RunWorkerAsync(args);

                                    //init progressbar
                                    initializeProgressDialog(Properties.Resources.progress_Title_modbus_FieldDeviceMapping_Write, "", false, "2");
                                }
                                else
                                {
                                    // Shown when the file parsed without errors but produced no
                                    // entries.
                                    MessageBox.Show(Properties.Resources.msg_EmptyFile_FieldDeviceMapping, Properties.Resources.msg_Info, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                //show error message existing in error string
                                MessageBox.Show(message, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                        }
                        else
                        {
                            //wrong file type
                            throw new ArgumentException();
                        }

                    }
                    //wrong file type
                    catch (ArgumentException)
                    {
                        // Receives the exception thrown on purpose when the chosen file name does
                        // not end with FILETYPE_CSV. The comparison is case-sensitive.
                        MessageBox.Show(Properties.Resources.msg_IncompatibleFile_FieldDeviceMapping, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions not handled inside, such as failures from the file dialog or the
                // worker start, are shown as a communication error and logged.
                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteExceptionToLogFile(ex);
            }
        }

        /// <summary>
        /// Deletes the field device mapping on the device. On success it reloads the mapping before
        /// confirming to the user.
        /// </summary>
        private void menuItemModbusFieldDeviceMapping_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                //delete
                string response = Delete_modbus_FieldDeviceMapping();
                // An empty response means success. The reload runs before the success box, so the
                // box appears only if the reload did not throw.
                if (response == "")
                {
                    //reload
                    Read_modbus_FieldDeviceMapping();
                    MessageBox.Show(Properties.Resources.msg_DeleteFieldDeviceMapping_Success, Properties.Resources.msg_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // A non-empty response goes to reportAttentionResponse, and the generic error
                    // appears only when that call returns false.
                    if (!reportAttentionResponse(response))
                    {
                        MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteExceptionToLogFile(ex);
            }
        }

        /// <summary>
        /// Wraps Read_modbus_IPMode with the same error box and logging used by the other handlers.
        /// </summary>
        private void menuItemCommunication_TCP_IPMode_Read_Click(object sender, EventArgs e)
        {
            try
            {
                //read IP address
                Read_modbus_IPMode();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteExceptionToLogFile(ex);
            }
        }

        /// <summary>
        /// Reads the IP mode, shows it as a two-button switch and writes the chosen mode back. A
        /// value of 0 means the left (static IP) button and 1 means the right (zero-configuration)
        /// button.
        /// </summary>
        private void menuItemCommunication_TCP_IPMode_Write_Click(object sender, EventArgs e)
        {
            try
            {
                //read currently configured ip mode
                List<_SML_Message> messageList = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_com_IPMode_OBIS);
                // If the read returns null, the dialog is still built, but the null check below
                // throws before it is shown.
                GetProcParameterResponse response = ReadProcParameter(messageList);

                //create DlgEdit
                UC_SingleSwitch UC_SingleSwitch = new UC_SingleSwitch();
                DlgEdit dlgEdit = new DlgEdit();
                dlgEdit.Controls[2].Controls.Add(UC_SingleSwitch);

                //init group of UC
                GroupBox groupBox_UC = (GroupBox)UC_SingleSwitch.Controls[0];
                groupBox_UC.Text = Properties.Resources.node_r_com_IPMode_Text;
                // The left button is child 1 and the right button is child 0 of the group box. The
                // index order is the reverse of the visual order, so these lookups depend on the
                // UC_SingleSwitch designer.
                RadioButton singleSwitchRadiobutton_Left = (RadioButton)UC_SingleSwitch.Controls[0].Controls[1];
                RadioButton singleSwitchRadiobutton_Right = (RadioButton)UC_SingleSwitch.Controls[0].Controls[0];
                singleSwitchRadiobutton_Left.Text = Properties.Resources.node_r_com_IPMode_StaticIP_Text;
                singleSwitchRadiobutton_Right.Text = Properties.Resources.node_r_com_IPMode_ZeroConf_Text;

                //if response is not null
                if (response != null)
                {
                    // Any stored value other than 0 or 1 leaves both buttons unchecked, and OK
                    // would then write 0 because the right button is not checked.
                    singleSwitchRadiobutton_Left.Checked = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0;
                    singleSwitchRadiobutton_Right.Checked = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 1;

                    //resize stuff
                    groupBox_UC.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    groupBox_UC.MinimumSize = groupBox_UC.Size;

                    // Uses the same sizing steps as the Modbus dialog: 6 extra pixels for the
                    // container, margin constants for the dialog, fixed minimum sizes, then
                    // anchoring on all sides.
                    dlgEdit.Controls[2].Height = groupBox_UC.Height + 6;
                    dlgEdit.Controls[2].Width = groupBox_UC.Width + 6;
                    dlgEdit.Controls[2].MinimumSize = dlgEdit.Controls[2].Size;
                    dlgEdit.Height = groupBox_UC.Height + MARGIN_HEIGHT;
                    dlgEdit.Width = groupBox_UC.Width + MARGIN_WIDTH;
                    dlgEdit.MinimumSize = dlgEdit.Size;

                    groupBox_UC.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    UC_SingleSwitch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    dlgEdit.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                    dlgEdit.StartPosition = FormStartPosition.CenterParent;
                    // The dialog is shown once with no validation loop, because the radio pair
                    // only allows two choices.
                    DialogResult result = dlgEdit.ShowDialog();
                    dlgEdit.StartPosition = FormStartPosition.Manual;
                    //save values if ok
                    if (result == DialogResult.OK)
                    {
                        // Defaults to 0 (static), and only the right button changes it to 1.
                        UInt64 utmpModbustIp = 0;
                        //get new ip mode
                        if (singleSwitchRadiobutton_Right.Checked)
                        {
                            utmpModbustIp = 1;
                        }
                        //write values
                        messageList = _SML_Message.Build_SetProcParameterRequest(Properties.Resources.node_r_com_IPMode_OBIS, utmpModbustIp);
                        // The same empty-string convention applies: success reloads the mode, and
                        // a non-empty reply goes to reportAttentionResponse.
                        string writeresponse = SendWriteRequest(messageList);
                        //reload value
                        if (writeresponse == "")
                        {
                            Read_modbus_IPMode();
                        }
                        else
                        {
                            if (!reportAttentionResponse(writeresponse))
                            {
                                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    // The dialog is disposed after either result. An exception thrown while the
                    // dialog is open skips this line and goes to the outer catch.
                    dlgEdit.Dispose();
                }
                else
                {
                    throw new Exception();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteExceptionToLogFile(ex);
            }
        }

        /// <summary>
        /// Reads the static IP addresses only when the device is in static IP mode and warns
        /// otherwise.
        /// </summary>
        private void menuItemCommunication_TCP_StaticIPAddresses_Read_Click(object sender, EventArgs e)
        {
            try
            {
                //check if static
                List<_SML_Message> messageList = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_com_IPMode_OBIS);
                GetProcParameterResponse response = ReadProcParameter(messageList);

                if (response != null)
                {
                    // A mode of 0 means static IP, matching the left button in the mode editor.
                    // Any other value shows the IP mode warning instead of reading.
                    if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
                    {
                        //read IP addresses
                        Read_TCP_StaticIPAddresses();
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.msg_IPMode, Properties.Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // A null response throws so that the outer catch reports a communication error
                    // and logs it.
                    throw new Exception();
                }

                
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteExceptionToLogFile(ex);
            }
        }
    }
}
