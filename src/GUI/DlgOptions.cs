/*
 * Lets the user edit the communication settings held in Settings.Instance and find modules over a
 * serial port or by UDP broadcast. The constructor fills the port, adapter, setting and timeout
 * controls. Choosing an adapter derives the source and broadcast addresses, and every change to
 * the broadcast text box is copied into the static BroadcastIP field, which the dialog's network
 * search reads; the batch search sends to the saved broadcast address. A search builds one request from IP_REQUEST_PDU, sends it, decodes the answers into
 * _SML_Message objects and passes them to fillDeviceList; picking a listed device copies its
 * server ID and address back into the fields. Saving first checks the numeric and address fields
 * in parseSettings, then writes the remaining values and persists them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

using NorroRo.Utilities;
using NorroRo.Properties;
using System.IO;
using System.IO.Ports;
using NorroRo.SML_Communication;

namespace NorroRo.GUI
{
    /// <summary>
    /// Options dialog class.
    /// </summary>
    partial class DlgOptions : Form
    {
        #region Attributes
        /// <summary>
        /// Request port.
        /// </summary>
        private const int IP_REQUEST_PORT = 7259;
        /// <summary>
        /// Request PDU (1B1B1B1B01010101760201620162FF726500000100770107010203040506020107FFFFFFFFFFFF010101632BA600760202620262FF7265000005007507FFFFFFFFFFFF010171078181C78201FF0163DCBA00760203620362FF726500000200710163768C000000001B1B1B1B1A03C045) to list all connected devices.
        /// </summary>
        private const string IP_REQUEST_PDU = "1B1B1B1B01010101760201620162FF726500000100770107010203040506020107FFFFFFFFFFFF010101632BA600760202620262FF7265000005007507FFFFFFFFFFFF010171078181C78201FF0163DCBA00760203620362FF726500000200710163768C000000001B1B1B1B1A03C045";
        /// <summary>
        /// Request default timeout.
        /// </summary>
        private const int IP_REQUEST_DEFAULT_TIMEOUT = 3000;
        /// <summary>
        /// Request timeout.
        /// </summary>
        private int TimeoutListDevices;
        #endregion

        #region BroadcastIP
        /// <summary>
        /// Broadcast IP address.
        /// </summary>
        private static string BroadcastIP;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the DlgOptions class.
        /// </summary>
        public DlgOptions()
        {
            // InitializeComponent must run first: it creates every control and wires the handlers
            // that the assignments below trigger.
            InitializeComponent();
            
            // initialize the ComboBoxes
            comboBoxComChannel.SelectedIndex = 0;
            // Index 0 selects "0" for now; the stored response time replaces it at the end of the
            // constructor. Setting the channel index on the line above already raised
            // comboBoxComChannel_SelectedIndexChanged, so the COM controls start enabled.
            comboBoxDeviceSearchTimeout.SelectedIndex = 0;

            // populate com port ComboBox
            List<string> comList = new List<string>();

            // find correct com ports
            string[] comPorts = SerialPort.GetPortNames();
            // Each port name is cut from the end until its last character is a digit, so a name
            // like "COM3x" becomes "COM3" before it is listed.
            for (int i = 0; i < comPorts.Length; i++)
            {
                try
                {
                    // Convert.ToInt32 on a one-character string throws for a non-digit; the result
                    // is discarded, only whether it throws matters.
                    Convert.ToInt32(comPorts[i].Substring(comPorts[i].Length - 1));
                }
                catch
                {
                    comPorts[i] = comPorts[i].Substring(0, comPorts[i].Length - 1);
                    // Stepping back makes the loop's increment revisit the same shortened name, so
                    // it is checked again until it ends in a digit.
                    i--;
                }
            }
            foreach (string com in comPorts)
            {
                // Any "$device\" part is removed from each name before it is offered for
                // selection.
                comList.Add(com.Replace(@"$device\", ""));
            }

            // sorting
            try
            {
                // Sorts by the number after the first three characters, so COM2 comes before COM10
                // (2 - 10 = -8) instead of the text order that would put COM10 first.
                comList.Sort(delegate(string a, string b)
                {
                    // If the rest after three characters is not a number, int.Parse throws;
                    // List.Sort reports exceptions from the comparison as
                    // InvalidOperationException, which the catch below logs before the list is
                    // still used for the port box.
                    return int.Parse(a.Substring(3, a.Length - 3)) - int.Parse(b.Substring(3, b.Length - 3));
                });
            }
            catch (System.InvalidOperationException sysExc)
            {
                // The log file sits in the parent folder of CommonAppDataPath: everything after
                // the last backslash or slash is cut off and Resources.file_log is appended. Every log
                // write in this class uses the same path.
                StreamWriter w = File.AppendText(Application.CommonAppDataPath.Substring(0, Application.CommonAppDataPath.LastIndexOfAny(new[] { '\\', '/' })) + Resources.file_log);
                // The message is written first, then the full exception text with its stack trace,
                // separated by blank lines.
                w.Write(sysExc.Message + Environment.NewLine + Environment.NewLine);
                w.Write(sysExc.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                w.Flush();
                w.Close();
            }

            // set to listbox for user-selection
            comboBoxPortNo.DataSource = comList;

            // fill in IP adresses
            foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only interfaces of type Ethernet with at least one unicast address are listed,
                // showing the last unicast address of each; the same last-address rule is used
                // when the source adapter is matched below and in
                // listViewAdapters_SelectedIndexChanged.
                if ((netInterface.GetIPProperties().UnicastAddresses.Count > 0) && (netInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
                {
                    // add connection details to UI
                    listViewAdapters.Items.Add(netInterface.Description).SubItems.Add(netInterface.GetIPProperties().UnicastAddresses.Last().Address.ToString());
                }
            }

            // get relevant values from the settings
            textBoxEntryServerID.Text = Settings.Instance.ServerID_Entry;
            textBoxAccessServerID.Text = Settings.Instance.ServerID_Access;
            // Numeric settings are shown as plain text and are only parsed back in parseSettings
            // when saving.
            textBoxTimeout.Text = Settings.Instance.ConnectionTimeout.ToString();
            textBoxCommunicationDelay.Text = Settings.Instance.CommunicationDelay.ToString();
            textBoxCommandDelay.Text = Settings.Instance.CommandDelay.ToString();
            // The stored channel is matched by its item text ("COM" or "Ethernet"); a match raises
            // comboBoxComChannel_SelectedIndexChanged and enables the matching group, otherwise
            // the COM selection made above stays.
            foreach(object comChannel in comboBoxComChannel.Items)
            {
                if(comChannel.ToString() == Settings.Instance.ComChannel)
                {
                    comboBoxComChannel.SelectedItem = comChannel;
                }
            }
            textBoxEntryPW.Text = Settings.Instance.PW_Entry;
            textBoxAccessPW.Text = Settings.Instance.PW_Access;
            // TrackBar.Value throws ArgumentOutOfRangeException outside 1..800 here and 10..3000
            // for the MDP bar below, so the stored counts must lie in these ranges.
            trackBarFWBlocksCount.Value = Settings.Instance.FWBlocksCount;
            // The designer label text ends in a space, so appending gives e.g. "...Update: 200";
            // the Scroll handlers rely on that last space to swap the number.
            labelFWBlocksCount.Text += Settings.Instance.FWBlocksCount.ToString();
            trackBarMDPBlocksCount.Value = Settings.Instance.MDPBlocksCount;
            labelMDPBlocksCount.Text += Settings.Instance.MDPBlocksCount.ToString();
            // COM
            foreach (object com in comboBoxPortNo.Items) { if (com.ToString() == Settings.Instance.ComPort) { comboBoxPortNo.SelectedItem = com; } }
            // Handshake items are fixed designer strings; with no match nothing is selected and
            // the box text stays empty, which is what buttonSave_Click would then store.
            foreach (object handshake in comboBoxHandshake.Items) { if (handshake.ToString() == Settings.Instance.Handshake) { comboBoxHandshake.SelectedItem = handshake; } }
            // IP
            textBoxIPAddressSource.Text = Settings.Instance.IP_Source;
            textBoxIPAddressTarget.Text = Settings.Instance.IP_Destination;
            if (Settings.Instance.IP_Broadcast == null)
            {
                if (Settings.Instance.IP_Source != "0.0.0.0")
                {
                    IPAddress ipAdr = IPAddress.None;
                    ipAdr = IPAddress.Parse(Settings.Instance.IP_Source);
                    // The first interface of any type is the fallback when no Ethernet adapter's
                    // last unicast address equals the stored source.
                    NetworkInterface netInterface = NetworkInterface.GetAllNetworkInterfaces().First();
                    foreach (NetworkInterface ninterface in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if ((ninterface.GetIPProperties().UnicastAddresses.Count > 0) && (ninterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
                        {
                            // Equals compares the addresses by value, so the parsed setting and
                            // the adapter address match when they hold the same address.
                            if (ninterface.GetIPProperties().UnicastAddresses.Last().Address.Equals(ipAdr))
                            {
                                netInterface = ninterface;
                            }
                        }
                    }
                    try
                    {
                        // Setting this text raises TextChanged, which copies the value into the
                        // static BroadcastIP used by the network search.
                        textBoxIPAddressBroadcast.Text = Communication.GetBroadcastAddressOfIP(netInterface.GetIPProperties().UnicastAddresses.Last()).ToString();
                    }
                    catch (SocketException sockExc)
                    {
                        // When the broadcast calculation throws a SocketException, the broadcast
                        // box stays empty, the user sees an error and the exception is appended to
                        // the log.
                        MessageBox.Show(Properties.Resources.msg_Error_Broadcast, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        StreamWriter w = File.AppendText(Application.CommonAppDataPath.Substring(0, Application.CommonAppDataPath.LastIndexOfAny(new[] { '\\', '/' })) + Resources.file_log);
                        w.Write(sockExc.Message + Environment.NewLine + Environment.NewLine);
                        w.Write(sockExc.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                        w.Flush();
                        w.Close();
                    }
                }
                else
                {
                    textBoxIPAddressBroadcast.Text = "255.255.255.255";
                }
            }
            else
            {
                // The saved address is shown as it is; it is only validated in parseSettings when
                // Ethernet is selected.
                textBoxIPAddressBroadcast.Text = Settings.Instance.IP_Broadcast;
            }

            // further communication settings
            bool found = false;
            // The stored maximum response time is looked up among the preset entries by its
            // decimal text, e.g. 3000 selects the "3000" entry.
            foreach (object entry in comboBoxDeviceSearchTimeout.Items)
            {
                if (entry.ToString() == Settings.Instance.DeviceListing_MaxResponseTime.ToString())
                {
                    comboBoxDeviceSearchTimeout.SelectedItem = entry;
                    found = true;
                }
            }
            // A value that is not a preset, e.g. 7000, is appended after "20000" and selected, so
            // the box always shows the stored value.
            if (!found)
            {
                comboBoxDeviceSearchTimeout.Items.Add(Settings.Instance.DeviceListing_MaxResponseTime.ToString());
                comboBoxDeviceSearchTimeout.SelectedItem = comboBoxDeviceSearchTimeout.Items[comboBoxDeviceSearchTimeout.Items.Count - 1];
            }
        }
        #endregion

        #region UI Events
        /// <summary>
        /// List all devices currently connected.
        /// </summary>
        private void buttonListDevices_Click(object sender, EventArgs e)
        {
            try
            {
                // The send and receive calls below run synchronously on the UI thread, so the wait
                // cursor is shown while they block.
                Cursor.Current = Cursors.WaitCursor;
                // The channel is chosen by comparing the selected item text with the resource
                // strings, not by index; if neither matches, nothing is sent.
                if (comboBoxComChannel.SelectedItem.ToString() == Resources.settings_COM)
                {
                    listDevices_COM();
                }
                else if (comboBoxComChannel.SelectedItem.ToString() == Resources.settings_Ethernet)
                {
                    listDevices_IP();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                // Any failure on either path, including a non-numeric response time or a decoding
                // error, ends here with one general error message and a log entry.
                MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                StreamWriter w = File.AppendText(Application.CommonAppDataPath.Substring(0, Application.CommonAppDataPath.LastIndexOfAny(new[] { '\\', '/' })) + Resources.file_log);
                w.Write(exc.Message + Environment.NewLine + Environment.NewLine);
                w.Write(exc.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                w.Flush();
                w.Close();
            }
        }

        /// <summary>
        /// Common request preparation for IP and COM.
        /// </summary>
        private byte[] prepareListDevicesCommand()
        {
            // The response time is stored for the send call that follows; a non-numeric entry
            // throws here, before the list is cleared or anything is sent.
            TimeoutListDevices = int.Parse(comboBoxDeviceSearchTimeout.Text);
            // Old results are removed so a new search never mixes with an earlier one.
            listViewDevices.Items.Clear();

            // determine list devices PDU and apply transparent secure routine to this PDU
            byte[] transmitPackage = Encoding.ASCII.GetBytes(IP_REQUEST_PDU);
            // The request is sent as the ASCII characters of the hex text, not as the bytes the
            // digits spell, and Communication.Transparent is applied to that character list;
            // received answers pass through Communication.SecureASCII before decoding.
            transmitPackage = Communication.Transparent(transmitPackage.ToList()).ToArray();
            return transmitPackage;
        }

        /// <summary>
        /// List available devices in a network using Socket connection.
        /// </summary>
        private void listDevices_IP()
        {
            // preparation of transmitPackage
            byte[] transmitPackage = prepareListDevicesCommand();
            // This list is handed to the send call together with the request; afterwards it is
            // read as the sender addresses that fillDeviceList puts in the IP column.
            List<String> remoteEndPointSender = new List<String>();

            IPAddress ipAdr = IPAddress.None;
            // BroadcastIP mirrors the broadcast text box; an empty or malformed value stops the
            // search with an error message instead of sending.
            if(IPAddress.TryParse(BroadcastIP, out ipAdr))
            {
                // transmitPackage & receiving
                List<byte[]> receivedMessageBytes = Communication.SendReceiveViaEthernetUDP(transmitPackage, BroadcastIP, TimeoutListDevices, remoteEndPointSender);
                // One decoded string per received datagram, then all messages from all datagrams
                // in a single list, so a datagram holding several messages still gives one entry
                // each.
                List<string> receivedMessages = new List<string>();
                List<_SML_Message> sMLMessages = new List<_SML_Message>();

                // transparent secure and ASCII transformation of received messages
                foreach (byte[] dataset in receivedMessageBytes)
                {
                    receivedMessages.Add(Encoding.ASCII.GetString(Communication.SecureASCII(dataset.ToList()).ToArray()));
                }

                // serialization of received messages (as they may contain variable numbers of messages)
                foreach (string receivedMessage in receivedMessages)
                {
                    // processing
                    sMLMessages.AddRange(_SML_Message.DeserializeList(SML_LibInterface.PDUToXML(receivedMessage)));
                }

                // fill device list
                fillDeviceList(sMLMessages, remoteEndPointSender);
            }
            else
            {
                MessageBox.Show(Properties.Resources.msg_Error_IPBroadcastAddressInvalid, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Public accessible method to get the addresses of the GridModules connected in a local network.
        /// </summary>
        public static List<string> getGridModuleAddresses()
        {
            // determine list devices PDU and apply transparent secure routine to this PDU
            byte[] transmitPackage = Encoding.ASCII.GetBytes(IP_REQUEST_PDU);
            // Builds the same request as prepareListDevicesCommand but reads no dialog controls,
            // so it can run without the dialog open.
            transmitPackage = Communication.Transparent(transmitPackage.ToList()).ToArray();
            List<String> remoteEndPointSender = new List<String>();

            // Unlike listDevices_IP, this path waits the fixed IP_REQUEST_DEFAULT_TIMEOUT of 3000
            // ms instead of the response time chosen in the dialog.
            IPAddress ipAdr = IPAddress.None;
            // The saved Settings.Instance.IP_Broadcast decides whether a search happens; null or
            // malformed text makes the method return null rather than an empty list.
            if (IPAddress.TryParse(Settings.Instance.IP_Broadcast, out ipAdr))
            {
                // transmitPackage & receiving
                List<byte[]> receivedMessageBytes = Communication.SendReceiveViaEthernetUDP(transmitPackage, Settings.Instance.IP_Broadcast, IP_REQUEST_DEFAULT_TIMEOUT, remoteEndPointSender);
                List<string> receivedMessages = new List<string>();
                List<_SML_Message> sMLMessages = new List<_SML_Message>();

                // transparent secure and ASCII transformation of received messages
                foreach (byte[] dataset in receivedMessageBytes)
                {
                    receivedMessages.Add(Encoding.ASCII.GetString(Communication.SecureASCII(dataset.ToList()).ToArray()));
                }

                // serialization of received messages (as they may contain variable numbers of messages)
                foreach (string receivedMessage in receivedMessages)
                {
                    // processing
                    sMLMessages.AddRange(_SML_Message.DeserializeList(SML_LibInterface.PDUToXML(receivedMessage)));
                }
                int i = 0;
                List<string> gridModuleAddresses = new List<string>();
                foreach (_SML_Message sMLMessage in sMLMessages)
                {
                    // Messages with an empty body, or whose first body element is not a
                    // GetProcParameterResponse, are skipped.
                    if (sMLMessage.MessageBody.Count > 0)
                    {
                        if (sMLMessage.MessageBody[0].GetType() == typeof(GetProcParameterResponse))
                        {
                            i++;
                            GetProcParameterResponse tmpGetProcParameterResponse = (GetProcParameterResponse)sMLMessage.MessageBody[0];
                            string moduleType = tmpGetProcParameterResponse.ParameterTree.ChildList[0].ParameterValue.SMLValue.OctetStringValue.Value;
                            // Only modules whose first parameter child equals the grid-module
                            // resource value are collected; every other module type is ignored.
                            // i counts every response, as in fillDeviceList, so it selects the sender of this one.
                            if (moduleType == Resources.ModuleType_GridModule_OBIS)
                            {
                                gridModuleAddresses.Add(remoteEndPointSender[i]);
                            }
                        }
                    }
                }
                // An empty list means the search ran but no grid module answered.
                return gridModuleAddresses;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// List available COM port devices connected to this PC.
        /// </summary>
        private void listDevices_COM()
        {
            // preparation of transmitPackage
            byte[] transmitPackage = prepareListDevicesCommand();

            // receiving
            byte[] receivedMessageBytes = Communication.SendReceiveViaCOM(transmitPackage, comboBoxPortNo.SelectedItem.ToString(), TimeoutListDevices, 2);
            // The serial path yields one response buffer, so exactly one string is decoded;
            // DeserializeList still splits it into all the messages it holds.
            List<string> receivedMessages = new List<string>();
            // No address list is passed to fillDeviceList on this path, so devices found over COM
            // get three columns and no IP address.
            List<_SML_Message> sMLMessages = new List<_SML_Message>();

            // transparent secure and ASCII transformation of received messages
            receivedMessages.Add(Encoding.ASCII.GetString(Communication.SecureASCII(receivedMessageBytes.ToList()).ToArray()));
            
            // serialization of received messages (as they may contain variable numbers of messages)
            foreach (string receivedMessage in receivedMessages)
            {
                // processing
                sMLMessages.AddRange(_SML_Message.DeserializeList(SML_LibInterface.PDUToXML(receivedMessage)));
            }

            // fill device list
            fillDeviceList(sMLMessages);
        }
        
        /// <summary>
        /// Fills the device list with the connected devices.
        /// </summary>
        /// <param name="receivedMessages">List of devices.</param>
        /// <param name="ipAdresses">List of corresponding IP addresses.</param>
        private void fillDeviceList(List<_SML_Message> receivedMessages, List<string> ipAdresses = null)
        {
            // counter is advanced once per accepted response and selects the matching sender
            // address from ipAdresses.
            int counter = 0;
            foreach (_SML_Message sMLMessage in receivedMessages)
            {
                // Empty messages and messages whose first body element is not a
                // GetProcParameterResponse add no row.
                if (sMLMessage.MessageBody.Count > 0)
                {
                    if (sMLMessage.MessageBody[0].GetType() == typeof(GetProcParameterResponse))
                    {
                        // preparation
                        counter++;
                        // The parameter tree is read by position: child 0 is the module type,
                        // child 1 the manufacturer ID, child 2 the server ID; a response with
                        // fewer children throws, which buttonListDevices_Click catches.
                        GetProcParameterResponse tmpGetProcParameterResponse = (GetProcParameterResponse)sMLMessage.MessageBody[0];
                        List<string> listValues = new List<string>();

                        // ManufacturerID (OBIS.NO.: 81.81.C7.82.04.FF)
                        listValues.Add(tmpGetProcParameterResponse.ParameterTree.ChildList[1].ParameterValue.SMLValue.OctetStringValue.Value);
                        // ServerID (OBIS.NO.: 81.81.C7.82.05.FF)
                        listValues.Add(tmpGetProcParameterResponse.ParameterTree.ChildList[2].ParameterValue.SMLValue.OctetStringValue.Value);
                        // check module type
                        string moduleType = tmpGetProcParameterResponse.ParameterTree.ChildList[0].ParameterValue.SMLValue.OctetStringValue.Value;
                        // GridModule (OBIS.NO.: 81.81.C7.82.08.FF)
                        if (moduleType == Resources.ModuleType_GridModule_OBIS)
                        {
                            // The type column holds the display text from the resources, not the
                            // raw value; listViewDevices_SelectedIndexChanged compares against
                            // these same texts.
                            listValues.Add(Resources.ModuleType_GridModule);
                        }
                        // BaseModules (OBIS.NO.: 81.81.C7.82.09.01/02/03/04)
                        else if (moduleType == Resources.ModuleType_BaseModule_OBIS1 || moduleType == Resources.ModuleType_BaseModule_OBIS2 || moduleType == Resources.ModuleType_BaseModule_OBIS3 || moduleType == Resources.ModuleType_BaseModule_OBIS4)
                        {
                            listValues.Add(Resources.ModuleType_BaseModule);
                        }
                        // IW-Module (OBIS.NO.: 81.81.C7.82.0A.FF)
                        else if (moduleType == Resources.ModuleType_IWModule_OBIS)
                        {
                            listValues.Add(Resources.ModuleType_IWModule);
                        }
                        // C-Modules
                        // pstn (OBIS.NO.: 81.81.C7.82.0B.02)
                        else if (moduleType == Resources.ModuleType_CModule_PSTN_OBIS)
                        {
                            listValues.Add(Resources.ModuleType_CModule_PSTN);
                        }
                        // gsm (OBIS.NO.: 81.81.C7.82.0B.01)
                        else if (moduleType == Resources.ModuleType_CModule_GSM_OBIS)
                        {
                            listValues.Add(Resources.ModuleType_CModule_GSM);
                        }
                        // ethernet (OBIS.NO.: 81.81.C7.82.0B.03)
                        else if (moduleType == Resources.ModuleType_CModule_LAN_OBIS)
                        {
                            listValues.Add(Resources.ModuleType_CModule_LAN);
                        }
                        else
                        {
                            // A type value matching none of the known resources still produces a
                            // row, labelled as unknown.
                            listValues.Add(Resources.ModuleType_UnknownModule);
                        }
                        // Only the Ethernet path passes addresses, adding a fourth column;
                        // listViewDevices_SelectedIndexChanged uses the column count to tell the
                        // two cases apart.
                        if (ipAdresses != null)
                        {
                            listValues.Add(ipAdresses[counter]);
                        }
                        // overview in list box
                        listViewDevices.Items.Add(new ListViewItem(listValues.ToArray()));
                    }
                }
            }
        }

        /// <summary>
        /// Cancel the settings dialog.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it without writing anything to Settings.Instance.
            Dispose();
        }

        /// <summary>
        /// Parse settings and check for valid inputs.
        /// </summary>
        /// <returns>False if parsing was unsuccessful.</returns>
        private bool parseSettings()
        {
            // tmp starts as the header text and each failed check appends a line, so tmp still
            // equal to the header at the end means every check passed. Example: timeout "abc" with
            // valid delays gives the header plus the connection-timeout line.
            String tmp = Resources.settings_Invalid;
            try
            {
                // Only whether the parse succeeds matters here: a value must fit both Int32 (the
                // delays are cast to int) and UInt32 (the type stored); it is parsed again then.
                uint timeout = Convert.ToUInt32(Int32.Parse(textBoxTimeout.Text));
            }
            catch
            {
                tmp += Environment.NewLine + Resources.settings_Invalid_ConnectionTimeout;
            }
            try
            {
                uint communicationDelay = Convert.ToUInt32(Int32.Parse(textBoxCommunicationDelay.Text));
            }
            catch
            {
                tmp += Environment.NewLine + Resources.settings_Invalid_CommunicationDelay;
            }
            try
            {
                uint commandDelay = Convert.ToUInt32(Int32.Parse(textBoxCommandDelay.Text));
            }
            catch
            {
                tmp += Environment.NewLine + Resources.settings_Invalid_CommandDelay;
            }
            try
            {
                uint SearchTimeout = Convert.ToUInt32(Int32.Parse(comboBoxDeviceSearchTimeout.Text));
            }
            catch
            {
                tmp += Environment.NewLine + Resources.settings_Invalid_DeviceListing_MaxResponseTime;
            }
            // Index 1 is Ethernet; the three addresses are checked only then, and with COM
            // selected they are stored as typed.
            if (comboBoxComChannel.SelectedIndex == 1)
            {
                IPAddress ip = IPAddress.None;
                try
                {
                    ip = IPAddress.Parse(textBoxIPAddressSource.Text);
                }
                catch
                {
                    tmp += Environment.NewLine + Resources.settings_Invalid_IP_Source;
                }
                try
                {
                    ip = IPAddress.Parse(textBoxIPAddressTarget.Text);
                }
                catch
                {
                    tmp += Environment.NewLine + Resources.settings_Invalid_IP_Destination;
                }
                try
                {
                    ip = IPAddress.Parse(textBoxIPAddressBroadcast.Text);
                }
                catch
                {
                    tmp += Environment.NewLine + Resources.settings_Invalid_IP_Broadcast;
                }
            }
            if (tmp != Resources.settings_Invalid)
            {
                // When any check fails, nothing is written to Settings.Instance and the dialog
                // stays open.
                MessageBox.Show(tmp, Resources.settings_Invalid_SaveFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                // Values are written only after every check passed; buttonSave_Click then writes
                // the remaining fields and calls Save.
                Settings.Instance.ConnectionTimeout = UInt32.Parse(textBoxTimeout.Text);
                Settings.Instance.CommunicationDelay = UInt32.Parse(textBoxCommunicationDelay.Text);
                Settings.Instance.CommandDelay = UInt32.Parse(textBoxCommandDelay.Text);
                Settings.Instance.DeviceListing_MaxResponseTime = UInt32.Parse(comboBoxDeviceSearchTimeout.Text);
                Settings.Instance.IP_Source = textBoxIPAddressSource.Text;
                Settings.Instance.IP_Destination = textBoxIPAddressTarget.Text;
                Settings.Instance.IP_Broadcast = textBoxIPAddressBroadcast.Text;
                return true;
            }
        }

        /// <summary>
        /// Save communication settings and close settings dialog.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Invalid input leaves the dialog open with nothing saved; parseSettings has already
            // shown the reasons.
            if (!parseSettings()) { return; }
            // The channel is stored as its item text ("COM" or "Ethernet"), the form the
            // constructor matches when the dialog opens again.
            Settings.Instance.ComChannel = comboBoxComChannel.Text;
            // With no serial port available the box text is empty, so an empty port name is
            // stored.
            Settings.Instance.ComPort = comboBoxPortNo.Text;
            Settings.Instance.Handshake = comboBoxHandshake.Text;
            Settings.Instance.PW_Entry = textBoxEntryPW.Text;
            Settings.Instance.PW_Access = textBoxAccessPW.Text;
            Settings.Instance.ServerID_Entry = textBoxEntryServerID.Text;
            Settings.Instance.ServerID_Access = textBoxAccessServerID.Text;
            // Track bar values always lie inside their designer ranges, 1..800 and 10..3000, so
            // the saved counts load again without range errors.
            Settings.Instance.FWBlocksCount = trackBarFWBlocksCount.Value;
            Settings.Instance.MDPBlocksCount = trackBarMDPBlocksCount.Value;
            // Save persists the fields set here and in parseSettings; only after that is the modal
            // form closed.
            Settings.Instance.Save();
            Close();
        }

        /// <summary>
        /// Copy selected items to the appropriate fields (server IDs and IP adresses).
        /// </summary>
        private void listViewDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so this loop sees at most one item; when the selection is
            // cleared it sees none and no field changes.
            foreach (ListViewItem item in listViewDevices.SelectedItems)
            {
                // Four columns exist only for rows found over Ethernet; COM rows leave the target
                // address unchanged.
                if (item.SubItems.Count == 4)
                {
                    textBoxIPAddressTarget.Text = item.SubItems[3].Text;
                }
                // Communication modules (GSM, LAN, PSTN) fill the entry server ID; every other
                // type, unknown included, fills the access server ID, both from column 1.
                if (item.SubItems[2].Text == Properties.Resources.ModuleType_CModule_GSM || item.SubItems[2].Text == Properties.Resources.ModuleType_CModule_LAN || item.SubItems[2].Text == Properties.Resources.ModuleType_CModule_PSTN)
                {
                    textBoxEntryServerID.Text = item.SubItems[1].Text;
                }
                else
                {
                    textBoxAccessServerID.Text = item.SubItems[1].Text;
                }
            }
        }

        /// <summary>
        /// Adapter change; change IP adresses accordingly.
        /// </summary>
        private void listViewAdapters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection also raises this event; the count check leaves the fields
            // unchanged then.
            if (listViewAdapters.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in listViewAdapters.SelectedItems)
                {
                    textBoxIPAddressSource.Text = item.SubItems[1].Text;
                }
                NetworkInterface netInterface = null;
                // The adapter is found again by comparing the text of each Ethernet interface's
                // last unicast address with the source box, the same rule used when the list was
                // filled; with several matches the last one wins.
                foreach (NetworkInterface ninterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if ((ninterface.GetIPProperties().UnicastAddresses.Count > 0) && (ninterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
                    {
                        if(ninterface.GetIPProperties().UnicastAddresses.Last().Address.ToString() == textBoxIPAddressSource.Text)
                        {
                            netInterface = ninterface;
                        }
                    }
                }
                try
                {
                    // The new broadcast text reaches BroadcastIP through TextChanged, so the next
                    // search goes out on the chosen adapter's network.
                    textBoxIPAddressBroadcast.Text = Communication.GetBroadcastAddressOfIP(netInterface.GetIPProperties().UnicastAddresses.Last()).ToString();
                }
                catch (SocketException sockExc)
                {
                    // On a SocketException the previous broadcast text stays, an error is shown
                    // and the exception is logged.
                    MessageBox.Show(Properties.Resources.msg_Error_Broadcast, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StreamWriter w = File.AppendText(Application.CommonAppDataPath.Substring(0, Application.CommonAppDataPath.LastIndexOfAny(new[] { '\\', '/' })) + Resources.file_log);
                    w.Write(sockExc.Message + Environment.NewLine + Environment.NewLine);
                    w.Write(sockExc.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                    w.Flush();
                    w.Close();
                }
            }
        }

        /// <summary>
        /// Keeps the label text up to and including its last space and appends the new value, e.g.
        /// "...Update: 200" moved to 350 becomes "...Update: 350".
        /// </summary>
        private void trackBarFWBlocksCount_Scroll(object sender, EventArgs e)
        {
            labelFWBlocksCount.Text = labelFWBlocksCount.Text.Substring(0, labelFWBlocksCount.Text.LastIndexOf(' ') + 1) + ((TrackBar)sender).Value;
        }

        /// <summary>
        /// Same scheme as the firmware bar, for its range of 10..3000.
        /// </summary>
        private void trackBarMDPBlocksCount_Scroll(object sender, EventArgs e)
        {
            labelMDPBlocksCount.Text = labelMDPBlocksCount.Text.Substring(0, labelMDPBlocksCount.Text.LastIndexOf(' ') + 1) + ((TrackBar)sender).Value;
        }

        /// <summary>
        /// Index 0 is COM and enables only the serial controls; any other index enables the
        /// Ethernet group, which also holds the broadcast box. The port, handshake, source and
        /// target controls are switched along with their groups.
        /// </summary>
        private void comboBoxComChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isCOM = ((ComboBox)sender).SelectedIndex == 0 ? true : false;
            groupBoxCom.Enabled = isCOM;
            comboBoxPortNo.Enabled = isCOM;
            comboBoxHandshake.Enabled = isCOM;
            groupBoxEthernet.Enabled = !isCOM;
            textBoxIPAddressSource.Enabled = !isCOM;
            textBoxIPAddressTarget.Enabled = !isCOM;
        }

        /// <summary>
        /// Every change to the broadcast box, typed or set in code, is copied into the static
        /// BroadcastIP, which is shared by all instances and read by listDevices_IP and
        /// getGridModuleAddresses.
        /// </summary>
        private void textBoxIPAddressNetwork_TextChanged(object sender, EventArgs e)
        {
            BroadcastIP = ((TextBox)sender).Text;
        }
        #endregion
    }
}
