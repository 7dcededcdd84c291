using System;
using System.Collections.Generic; // List
using System.IO; // Path, File, StreamWriter, etc.
using System.Linq; // Reverse, ToArray
using System.Windows.Forms; // User interface
using Resources = NorroRo.Properties.Resources;

namespace NorroRo.GUI {
    /// <summary>
    /// Main dialog window that contains the configuration menu.
    /// </summary>
    public partial class DlgMain : Form {

        /// <summary>
        /// Read/Write dialog box for "Static IP Addresses"
        /// </summary>
        private void menuItemCommunication_TCP_StaticIPAddresses_Write_Click(object sender, EventArgs e) {
            try {
                // Get values from device
                List<SML_Communication._SML_Message> messageList = SML_Communication._SML_Message.Build_GetProcParameterRequest(Resources.node_r_com_IPMode_OBIS); // IPMode
                // Get node response object

                SML_Communication.GetProcParameterResponse responseNode = ReadProcParameter(messageList);
                if (responseNode == null) {
                    throw new Exception();
                }

                if (responseNode.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0) {
                    messageList = SML_Communication._SML_Message.Build_GetProcParameterRequest(Resources.node_r_com_StaticIP_IPAddress_OBIS); // Static IP address
                    // Get node response object
                    SML_Communication.GetProcParameterResponse responseNodeIPAddress = ReadProcParameter(messageList);

                    messageList = SML_Communication._SML_Message.Build_GetProcParameterRequest(Resources.node_r_com_StaticIP_SubnetMask_OBIS); // Subnet mask
                    // Get node response object
                    SML_Communication.GetProcParameterResponse responseNodeSubnetMask = ReadProcParameter(messageList);

                    messageList = SML_Communication._SML_Message.Build_GetProcParameterRequest(Resources.node_r_com_StaticIP_DefaultGateway_OBIS); // Default Gateway
                    // Get node response object
                    SML_Communication.GetProcParameterResponse responseNodeDefaultGateway = ReadProcParameter(messageList);

                    // Check if 1-st element is an error
                    if (responseNodeIPAddress == null) {
                        throw new Exception();
                    }

                    // Create userControl and its dialog box element
                    splitContainerConfiguration.Panel2.Controls.Clear();
                    GUI.UserControls.UC_Static_IP_Addresses userControlStaticIPAddresses = new UserControls.UC_Static_IP_Addresses();
                    DlgEdit dialog = new DlgEdit();
                    // Add userControl into dialog box
                    dialog.Controls[2].Controls.Add(userControlStaticIPAddresses);
                    // Set dialog elements' attributes
                    GroupBox groupBox = (GroupBox)userControlStaticIPAddresses.Controls[0];
                    TextBox textBoxNewIPAddress = (TextBox)groupBox.Controls[0].Controls[5];
                    TextBox textBoxNewSubnetMask = (TextBox)groupBox.Controls[0].Controls[4];
                    TextBox textBoxNewDefaultGateway = (TextBox)groupBox.Controls[0].Controls[3];
                    string currentIPAddress = new System.Net.IPAddress(BitConverter.GetBytes((int)responseNodeIPAddress.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value).Reverse().ToArray()).ToString();
                    string currentSubnetMask = "";
                    string currentDefaultGateway = "";
                    textBoxNewIPAddress.Text = currentIPAddress;
                    if (responseNodeSubnetMask != null) // Check if optional element contains values
                    {
                        currentSubnetMask = new System.Net.IPAddress(BitConverter.GetBytes((int)responseNodeSubnetMask.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value).Reverse().ToArray()).ToString();
                        textBoxNewSubnetMask.Text = currentSubnetMask;
                    } else {
                        groupBox.Controls[0].Controls[1].Visible = false; // Disable and make invisible label
                        textBoxNewSubnetMask.Visible = false; // Disable and make invisible TextBox
                    }
                    if (responseNodeDefaultGateway != null) // Check if optional element contains values
                    {
                        currentDefaultGateway = new System.Net.IPAddress(BitConverter.GetBytes((int)responseNodeDefaultGateway.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value).Reverse().ToArray()).ToString();
                        textBoxNewDefaultGateway.Text = currentDefaultGateway;
                    } else {
                        groupBox.Controls[0].Controls[2].Visible = false; // Disable and make invisible label
                        textBoxNewDefaultGateway.Visible = false; // Disable and make invisible TextBox
                    }
                    // Set default userControl dimensions
                    groupBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    groupBox.MinimumSize = groupBox.Size;
                    // Set dialog box dimensions
                    dialog.Controls[2].Height = groupBox.Height + 6;
                    dialog.Controls[2].Width = groupBox.Width + 6;
                    dialog.Controls[2].MinimumSize = dialog.Controls[2].Size;
                    dialog.Height = groupBox.Height + MARGIN_HEIGHT;
                    dialog.Width = groupBox.Width + MARGIN_WIDTH;
                    dialog.MinimumSize = dialog.Size;
                    // Set userControl's Anchor
                    groupBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                    userControlStaticIPAddresses.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                    dialog.Controls[2].Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                    // Set center screen window start position
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    // Variables' definitions
                    ulong newIPAddress = 0;
                    ulong newSubnetMask = 0;
                    ulong newDefaultGateway = 0;
                    bool newValue = false;
                    string InvalidValues = "";
                    while (!newValue) // Retry until valid values are introduced or user cancel
                    {
                        newValue = true; // Set flag to allow normal exit if there are not any error
                        InvalidValues = "";
                        DialogResult result = dialog.ShowDialog(); // Open dialog box and wait until user writes valid values or clicks buttons
                        dialog.StartPosition = FormStartPosition.Manual;
                        if (result == DialogResult.OK) // If user clicks "OK" button
                        {
                            // Check values
                            try {
                                newIPAddress = CheckIPAddressString(textBoxNewIPAddress);
                            } catch (Exception) {
                                newValue = false; // Set flag to indicate error and avoid normal exit
                                InvalidValues += Environment.NewLine + String.Format(Resources.msg_Boundaries_InvalidIP, (groupBox.Controls[0].Controls[0].Text + " " + textBoxNewIPAddress.Text));
                            }
                            if (responseNodeSubnetMask != null) {
                                try {
                                    newSubnetMask = CheckIPAddressString(textBoxNewSubnetMask);
                                } catch (Exception) {
                                    newValue = false; // Set flag to indicate error and avoid normal exit
                                    InvalidValues += Environment.NewLine + String.Format(Resources.msg_Boundaries_InvalidIP, (groupBox.Controls[0].Controls[1].Text + " " + textBoxNewSubnetMask.Text));
                                }
                            }
                            if (responseNodeDefaultGateway != null) {
                                try {
                                    newDefaultGateway = CheckIPAddressString(textBoxNewDefaultGateway);
                                } catch (Exception) {
                                    newValue = false; // Set flag to indicate error and avoid normal exit
                                    InvalidValues += Environment.NewLine + String.Format(Resources.msg_Boundaries_InvalidIP, (groupBox.Controls[0].Controls[2].Text + " " + textBoxNewDefaultGateway.Text));
                                }
                            }
                            if (newValue) // If values are correct
                            {
                                List<SML_Communication._SML_Message> message;
                                string sendResult = "";
                                #region SET IPAddress - Not necessary to ask for mandatory data
                                if (textBoxNewIPAddress.Text != currentIPAddress) {
                                    message = SML_Communication._SML_Message.Build_SetProcParameterRequest(Resources.node_r_com_StaticIP_IPAddress_OBIS, newIPAddress);
                                    sendResult = SendWriteRequest(message);
                                }
                                #endregion
                                #region SET SubnetMask - Only enter here if device recognises Optional values
                                if (responseNodeSubnetMask != null && textBoxNewSubnetMask.Text != currentSubnetMask && sendResult == "") {
                                    message = SML_Communication._SML_Message.Build_SetProcParameterRequest(Resources.node_r_com_StaticIP_SubnetMask_OBIS, newSubnetMask);
                                    sendResult = SendWriteRequest(message);
                                }
                                #endregion
                                #region SET DefaultGateway - Only enter here if device recognises Optional values
                                if (responseNodeDefaultGateway != null && textBoxNewDefaultGateway.Text != currentDefaultGateway && sendResult == "") {
                                    message = SML_Communication._SML_Message.Build_SetProcParameterRequest(Resources.node_r_com_StaticIP_DefaultGateway_OBIS, newDefaultGateway);
                                    sendResult = SendWriteRequest(message);
                                }
                                #endregion
                                if (sendResult == "") {
                                    // Write operation is done successfully
                                    Read_TCP_StaticIPAddresses(); // Refresh data
                                } else {
                                    // Write operation returns an error
                                    if (!reportAttentionResponse(sendResult)) // Don't show dialog box showing relation if attention response has report attention inside
                                    {
                                        System.Windows.Forms.MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            } else // An error has been detected when checking values
                              {
                                InvalidValues = Resources.msg_Boundaries_Values + InvalidValues; // Build error message
                                System.Windows.Forms.MessageBox.Show(InvalidValues, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        } // User click button but not "OK", exit
                    }
                    dialog.Dispose();
                } else {
                    MessageBox.Show(Resources.msg_IPMode, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            } catch (Exception ex) {
                MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteExceptionToLogFile(ex);
            }
        }

        /// <summary>
        /// Converts the IP address written in a TextBox into its numeric value.
        /// </summary>
        /// <param name = "textBoxIPAddress">TextBox holding the IP address in dotted notation.</param>
        /// <returns>Numeric value of the IP address.</returns>
        private static ulong CheckIPAddressString(TextBox textBoxIPAddress) {
            int numOfDots = 0;
            foreach (char character in textBoxIPAddress.Text) {
                if (character == '.') {
                    numOfDots++;
                }
            }

            if (numOfDots != 3) {
                throw new ArgumentException();
            }

            System.Net.IPAddress Address = System.Net.IPAddress.Parse(textBoxIPAddress.Text);
            byte[] AddressBytes = Address.GetAddressBytes();
            ulong IPAddress = BitConverter.ToUInt32(AddressBytes.Reverse().ToArray(), 0);

            return IPAddress;
        }

        /// <summary>
        /// Read dialog box for 'Serial Communication'.
        /// </summary>
        private void menuItemModbus_RTU_SerialCommunication_Read_Click(object sender, EventArgs e) {
            try {
                // Perform a modbus.RTU.Serial read operation
                Read_modbus_SerialComSettings();
            } catch (Exception ex) {
                MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteExceptionToLogFile(ex);
            }
        }

        /// <summary>
        /// Read/Write dialog box for 'Serial Communication'.
        /// </summary>
        private void menuItemModbus_RTU_SerialCommunication_Write_Click(object sender, EventArgs e) {
            try {
                // Get values from device
                List<SML_Communication._SML_Message> messageList = SML_Communication._SML_Message.Build_GetProcParameterRequest(Resources.node_r_modbus_Serial_OBIS);
                // Get node response object
                SML_Communication.GetProcParameterResponse responseNode = ReadProcParameter(messageList);

                if (responseNode == null) {
                    throw new Exception();
                }

                // Create userControl and its dialog box element
                GUI.UserControls.UC_SerialInterface userControlSerialInterface = new UserControls.UC_SerialInterface();
                DlgEdit dialog = new DlgEdit();
                // Add userControl into dialog box
                dialog.Controls[2].Controls.Add(userControlSerialInterface); // 2 is the container
                // Set dialog elements' attributes
                // They don't have to be asked for optional data, they are assumed compulsory
                GroupBox groupBox = (GroupBox)userControlSerialInterface.Controls[0];
                ComboBox comboBoxNewBaudRate = (ComboBox)groupBox.Controls[0].Controls[3];
                ComboBox comboBoxNewParityBit = (ComboBox)groupBox.Controls[0].Controls[0];
                ComboBox comboBoxNewNumOfStopBits = (ComboBox)groupBox.Controls[0].Controls[6];
                TextBox textBoxNewResponseTime = (TextBox)groupBox.Controls[0].Controls[7];

                comboBoxNewBaudRate.SelectedIndex = (int)responseNode.ParameterTree.ChildList[0].ParameterValue.SMLValue.UnsignedValue.Value;
                comboBoxNewParityBit.SelectedIndex = (int)responseNode.ParameterTree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value;
                comboBoxNewNumOfStopBits.SelectedItem = responseNode.ParameterTree.ChildList[3].ParameterValue.SMLValue.UnsignedValue.Value.ToString();
                textBoxNewResponseTime.Text = responseNode.ParameterTree.ChildList[2].ParameterValue.SMLValue.UnsignedValue.Value.ToString();

                // Set default userControl dimensions
                groupBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                groupBox.MinimumSize = groupBox.Size;
                // Set dialog box dimensions
                dialog.Controls[2].Height = groupBox.Height + 6;
                dialog.Controls[2].Width = groupBox.Width + 6;
                dialog.Controls[2].MinimumSize = dialog.Controls[2].Size;
                dialog.Height = groupBox.Height + MARGIN_HEIGHT;
                dialog.Width = groupBox.Width + MARGIN_WIDTH;
                dialog.MinimumSize = dialog.Size;
                // Set userControl's Anchor
                groupBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                userControlSerialInterface.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                dialog.Controls[2].Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
                // Set center screen window start position
                dialog.StartPosition = FormStartPosition.CenterParent;
                // Variables' definitions
                DialogResult result;
                List<ulong> newValuesList = new List<ulong>();
                List<string> lisOBIS_IDs = new List<string>() { Resources.node_r_modbus_Serial_BaudRate_OBIS,
                Resources.node_r_modbus_Serial_ParityBit_OBIS,
                Resources.node_r_modbus_Serial_StopBits_OBIS,
                Resources.node_r_modbus_Serial_ResponseTime_OBIS};
                bool newValue = false;

                while (!newValue) // Retry until valid values are introduced or user cancel
                {
                    newValue = true; // Set flag to allow normal exit if there are not any error
                    newValuesList.Clear();
                    result = dialog.ShowDialog();

                    if (result == DialogResult.OK) // If user clicks "OK" button
                    {
                        // Get new values
                        newValuesList.Add((ulong)comboBoxNewBaudRate.SelectedIndex);
                        newValuesList.Add((ulong)comboBoxNewParityBit.SelectedIndex);
                        newValuesList.Add(ulong.Parse((string)comboBoxNewNumOfStopBits.SelectedItem));
                        // Check if values are correct
                        // Response time field
                        try {
                            ulong value = (ulong.Parse(textBoxNewResponseTime.Text));
                            if (value >= MODBUS_SERIAL_RESPONSETIME_MIN && value <= MODBUS_SERIAL_RESPONSETIME_MAX) {
                                newValuesList.Add(value);
                            } else {
                                throw new ArgumentException();
                            }
                        } catch (Exception) {
                            newValue = false; // Set flag to indicate error and avoid normal exit
                            string invalidValues = Resources.node_r_modbus_Serial_ResponseTime_Text + ":" + Environment.NewLine;
                            invalidValues += String.Format(Resources.msg_Boundaries_SingleValue, MODBUS_SERIAL_RESPONSETIME_MAX, MODBUS_SERIAL_RESPONSETIME_MIN);
                            System.Windows.Forms.MessageBox.Show(invalidValues, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        

                        if (newValue) // If values are correct
                        {
                            // Set
                            string sendResult = "";

                            for (int i = 0; i < lisOBIS_IDs.Count; i++) {
                                if (sendResult == "") {
                                    messageList = SML_Communication._SML_Message.Build_SetProcParameterRequest(Resources.node_r_modbus_Serial_OBIS, lisOBIS_IDs[i], newValuesList[i]);
                                    // Get node response object
                                    sendResult = SendWriteRequest(messageList);
                                }
                            }

                            if (sendResult == "") {
                                // Write operation success
                                Read_modbus_SerialComSettings();
                            } else {
                                // Write operation error
                                if (!reportAttentionResponse(sendResult)) // Don't show dialog box showing relation if attention response has report attention inside
                                {
                                    System.Windows.Forms.MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    } // User click button but not "OK", exit
                }
                dialog.Dispose();
            } catch (Exception ex) {
                MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                WriteExceptionToLogFile(ex);
            }
        }

        private void treeViewConfiguration_AfterSelect(object sender, TreeViewEventArgs e) {
            if (selectedNode != null) {
                selectedNode.BackColor = System.Drawing.SystemColors.Window;
                selectedNode.ForeColor = System.Drawing.SystemColors.WindowText;
            }

            selectedNode = e.Node;
            selectedNode.BackColor = System.Drawing.SystemColors.Highlight;
            selectedNode.ForeColor = System.Drawing.SystemColors.HighlightText;
        }
    }
}
