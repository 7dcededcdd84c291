using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorroRo.Properties;
using NorroRo.Utilities;

namespace NorroRo.SML_Communication
{
    /// <summary>
    /// describes the C3 SML communication between PC and a device
    /// </summary>
    class Communication
    {
        #region Attributes
        private const int IP_REQUEST_PORT = 7259;
        private const int COM_BAUDRATE = 115200;
        #endregion

        #region Methods
        /// <summary>
        /// converts the SML Messages into the PDU format based on a given list of SML Messages
        /// and sends them to a given device (depending on the settings
        /// </summary>
        /// <param name="messages"></param>
        /// <returns></returns>
        public static List<_SML_Message> SendReceiveSMLMessage(List<_SML_Message> messages)
        {
            string messageXML = _SML_Message.SerializeList(messages);
            return SendReceiveSMLMessage(SML_LibInterface.XMLToPDU(messageXML));
        }

        /// <summary>
        /// Sends and (optional) receives a SML Message based on the current settings- Communication attributes
        /// </summary>
        /// <param name="messagePDU">Message frame that should be sent</param>
        /// <returns>List of received messages</returns>
        public static List<_SML_Message> SendReceiveSMLMessage(string messagePDU)
        {
            return SendReceiveSMLMessage(messagePDU, -1);
        }

        /// <summary>
        /// Sends and (optional) receives a SML Message based on the current settings- Communication attributes
        /// </summary>
        /// <param name="messagePDU">Message frame that should be sent</param>
        /// <param name="delay">Time in ms that it waits between sending and checking for a response</param>
        /// <param name="IPAddress">If a device is specified the .EXE should send the message to the given device. Otherwise the IP of the shared memory is used</param>
        /// <returns>List of received messages</returns>
        public static List<_SML_Message> SendReceiveSMLMessage(string messagePDU, int delay, string IPAddress = "")
        {
            Thread.Sleep((int)Settings.Instance.CommandDelay);

            //init messages                        
            List<_SML_Message> messages = new List<_SML_Message>();
            string messageXML = "";


            //convert message
            byte[] sendBytes = Encoding.ASCII.GetBytes(messagePDU);
            sendBytes = Transparent(sendBytes.ToList()).ToArray();
            List<byte[]> recBytesList = new List<byte[]>();

            //send and receive
            if (Settings.Instance.ComChannel == Resources.settings_COM)
                recBytesList.Add(SendReceiveViaCOM(sendBytes, Settings.Instance.ComPort, delay, 2));
            else if (Settings.Instance.ComChannel == Resources.settings_Ethernet)
            {
                if (IPAddress != "")
                    recBytesList = SendReceiveViaEthernetTCP(sendBytes, IPAddress, delay);
                else
                    recBytesList = SendReceiveViaEthernetTCP(sendBytes, Settings.Instance.IP_Destination, delay);
            }

            //convert bytelist to string list to string
            List<string> stringList = new List<string>();

            foreach (byte[] recBytes in recBytesList)
            {
                if (recBytes.Length > 0)
                {
                    if (StartsFrame(recBytes))
                        stringList.Add(Encoding.ASCII.GetString(SecureASCII(recBytes.ToList()).ToArray()));
                    else
                        stringList[stringList.Count - 1] += Encoding.ASCII.GetString(SecureASCII(recBytes.ToList()).ToArray());
                }
            }

            //convert received pdu messagess into xml and reuturn a list of _SML_Message
            foreach (string pdu in stringList)
            {
                messageXML = SML_LibInterface.PDUToXML(pdu);
                messages.AddRange(_SML_Message.DeserializeList(messageXML));
            }

            return messages;
        }


        /// <summary>
        /// Sends and (optional) receives a SML Message based on the current settings- Communication attributes
        /// </summary>
        /// <param name="messagePDU">Message frame that should be sent</param>
        /// <param name="IPAddress">If a device is specified the .EXE should send the message to the given device. Otherwise the IP of the shared memory is used</param>
        /// <returns>List of received messages</returns>
        public static List<_SML_Message> SendReceiveSMLMessage_DelayedRead(string messagePDU, string IPAddress = "")
        {
            Thread.Sleep((int)Settings.Instance.CommandDelay);

            //init messages                        
            List<_SML_Message> messages = new List<_SML_Message>();

            //convert message
            byte[] sendBytes = Encoding.ASCII.GetBytes(messagePDU);
            sendBytes = Transparent(sendBytes.ToList()).ToArray();
            List<byte[]> recBytesList = new List<byte[]>();

            //send and receive
            if (Settings.Instance.ComChannel == Resources.settings_COM)
                recBytesList.Add(SendReceiveViaCOM(sendBytes, Settings.Instance.ComPort, -1, 12));
            else if (Settings.Instance.ComChannel == Resources.settings_Ethernet)
            {
                if (IPAddress != "")
                    recBytesList = SendReceiveViaEthernetTCP_DelayedRead(sendBytes, IPAddress);
                else
                    recBytesList = SendReceiveViaEthernetTCP_DelayedRead(sendBytes, Settings.Instance.IP_Destination);
            }

            //convert bytelist to string list to string
            List<string> stringList = new List<string>();

            foreach (byte[] recBytes in recBytesList)
            {
                if (StartsFrame(recBytes))
                    stringList.Add(Encoding.ASCII.GetString(SecureASCII(recBytes.ToList()).ToArray()));
                else
                    stringList[stringList.Count - 1] += Encoding.ASCII.GetString(SecureASCII(recBytes.ToList()).ToArray());
            }

            //convert received pdu messagess into xml and reuturn a list of _SML_Message
            foreach (string pdu in stringList)
            {
                messages.AddRange(_SML_Message.DeserializeList(SML_LibInterface.PDUToXML(pdu)));
            }

            return messages;
        }


        /// <summary>
        /// Sends and receives data via a given COM port. Timeouts are caught automatically and depending
        /// on the <paramref name="numberOfReadTimeouts"/> parameter it is handled differently:
        /// 
        /// 
        /// </summary>
        /// <param name="sendBytes"></param>
        /// <param name="comPort"></param>
        /// <param name="timeout"></param>
        /// <param name="numberOfReadTimeouts"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        public static byte[] SendReceiveViaCOM(byte[] sendBytes, string comPort, int timeout, int numberOfReadTimeouts)
        {
            SerialPort comp = new SerialPort(comPort);
            comp.ReadTimeout = (int)Settings.Instance.ConnectionTimeout;
            comp.BaudRate = COM_BAUDRATE;
            if (Settings.Instance.Handshake == Resources.com_Handshake_XOnXOff)
                comp.Handshake = Handshake.XOnXOff;
            else if (Settings.Instance.Handshake == Resources.com_Handshake_RTS_XOnXOff)
                comp.Handshake = Handshake.RequestToSendXOnXOff;
            else if (Settings.Instance.Handshake == Resources.com_Handshake_RTS)
                comp.Handshake = Handshake.RequestToSend;
            else
                comp.Handshake = Handshake.None;
            comp.Open();
            comp.Write(sendBytes, 0, sendBytes.Length);

            //receive
            List<byte> recBytes = new List<byte>();
            byte[] recByte = new byte[1];

            //first wait after sending a message in case it is for a slave device
            if (timeout != -1)
                Thread.Sleep(timeout);
            else
                Thread.Sleep(5000);

            //read until timeout
            int i = 0;
            while (i < numberOfReadTimeouts)
            {
                try
                {
                    while (true)
                    {
                        comp.Read(recByte, 0, 1);                        
                        recBytes.Add(recByte[0]);

                        //check for end of transmission
                        if (recBytes.Count > 20)
                        {
                            int end = recBytes.Count - 4;
                            if (recBytes[end] == 0x1a && recBytes[end - 1] == 0x1b && recBytes[end - 2] == 0x1b && recBytes[end - 3] == 0x1b && recBytes[end - 4] == 0x1b && recBytes[end - 5] != 0x1b)
                            {
                                comp.Close();
                                return recBytes.ToArray();
                            }
                        }

                        //reset readtimeout count
                        i = 0;
                    }
                }
                catch (TimeoutException)
                {
                    i++;

                    if (i < numberOfReadTimeouts)
                    {
                        if (timeout == -1)
                            Thread.Sleep(5000);
                        else
                            Thread.Sleep(timeout);
                    }
                }
            }

            comp.Close();
            throw new TimeoutException();
        }



        /// <summary>
        /// Sending and receiving via Ethernet using TCP connection
        /// </summary>
        /// <param name="sendBytes"></param>
        /// <param name="ipAddress"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static List<byte[]> SendReceiveViaEthernetTCP(byte[] sendBytes, string ipAddress, int timeout)
        {
            NetworkInterface netAdapter = NetworkInterface.GetAllNetworkInterfaces()[0];

            foreach (NetworkInterface netInt in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (netInt.GetIPProperties().UnicastAddresses.Count > 0 &&
                    netInt.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    if (netInt.GetIPProperties().UnicastAddresses.Last().Address.ToString() == Settings.Instance.IP_Source)
                        netAdapter = netInt;
                }
            }

            var recBytesList = new List<byte[]>();
            //create connection
            IPEndPoint localEndPoint = new IPEndPoint(netAdapter.GetIPProperties().UnicastAddresses.Last().Address, IP_REQUEST_PORT);
            Socket tcpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            tcpSocket.ReceiveBufferSize = 100000;
            tcpSocket.ReceiveTimeout = (int)Settings.Instance.ConnectionTimeout;
            localEndPoint = new IPEndPoint(IPAddress.Parse(ipAddress), IP_REQUEST_PORT);
            tcpSocket.Connect(localEndPoint);

            //send
            tcpSocket.Send(sendBytes);

            if (timeout != -1)
                Thread.Sleep(timeout);
            else
                Thread.Sleep((int)Settings.Instance.CommunicationDelay);

            while (true)
            {
                //receive
                byte[] recBytes = new byte[tcpSocket.Available];
                tcpSocket.Receive(recBytes);
                recBytesList.Add(recBytes);

                //if message is complete
                if (EndsFrame(recBytesList[recBytesList.Count - 1]))
                {
                    tcpSocket.Close();
                    return recBytesList;
                }

                //if connection timeout is reached
                for (int i = 0; i < Settings.Instance.ConnectionTimeout / 100; i++)
                {
                    if (tcpSocket.Available > 0)
                        break;

                    Thread.Sleep(100);
                }
                if (tcpSocket.Available == 0)
                {
                    tcpSocket.Close();
                    throw new TimeoutException();
                }
            }
        }

        /// <summary>
        /// Sending and receiving via Ethernet using TCP connection with delayed read function to allow longer answer times
        /// </summary>
        /// <param name="sendBytes"></param>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static List<byte[]> SendReceiveViaEthernetTCP_DelayedRead(byte[] sendBytes, string ipAddress)
        {
            NetworkInterface netAdapter = NetworkInterface.GetAllNetworkInterfaces()[0];

            foreach (NetworkInterface netInt in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (netInt.GetIPProperties().UnicastAddresses.Count > 0 &&
                    netInt.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    if (netInt.GetIPProperties().UnicastAddresses.Last().Address.ToString() == Settings.Instance.IP_Source)
                        netAdapter = netInt;
                }
            }

            var recBytesList = new List<byte[]>();
            //create connection
            IPEndPoint localEndPoint = new IPEndPoint(netAdapter.GetIPProperties().UnicastAddresses.Last().Address, IP_REQUEST_PORT);
            Socket tcpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            localEndPoint = new IPEndPoint(IPAddress.Parse(ipAddress), IP_REQUEST_PORT);
            tcpSocket.Connect(localEndPoint);

            //send
            tcpSocket.Send(sendBytes);

            Thread.Sleep(1000);  

            int waitingCounter = 0;

            while (true)
            {
                if (tcpSocket.Available > 0)
                {
                    //receive
                    byte[] recBytes = new byte[tcpSocket.Available];
                    tcpSocket.Receive(recBytes);
                    recBytesList.Add(recBytes);
                    waitingCounter = 59;
                }

                waitingCounter++;

                if (waitingCounter == 60)
                {
                    //if message is complete
                    if (recBytesList.Count > 0 && EndsFrame(recBytesList[recBytesList.Count - 1]))
                    {
                        tcpSocket.Close();
                        return recBytesList;
                    }

                    //if connection timeout is reached
                    for (int i = 0; i < Settings.Instance.ConnectionTimeout / 100; i++)
                    {
                        if (tcpSocket.Available > 0)
                        {
                            waitingCounter = 59;
                            break;
                        }

                        Thread.Sleep(100);
                    }
                    if (tcpSocket.Available == 0)
                    {
                        tcpSocket.Close();
                        throw new TimeoutException();
                    }
                }
                else
                {
                    Thread.Sleep(1000);
                }   


            }
        }

        /// <summary>
        /// Sending and receiving via Ethernet UDP
        /// </summary>
        /// <param name="sendBytes"></param>
        /// <param name="broadcastIP"></param>
        /// <param name="timeout"></param>
        /// <param name="ipAdresses"></param>
        /// <returns></returns>
        public static List<byte[]> SendReceiveViaEthernetUDP(byte[] sendBytes, string broadcastIP, int timeout, List<String> ipAdresses)
        {
            //create udp socket 
            UdpClient UDPSocket_Write = new UdpClient(IP_REQUEST_PORT);
            UDPSocket_Write.EnableBroadcast = true;
            IPEndPoint broadIP = new IPEndPoint(IPAddress.Parse(broadcastIP), IP_REQUEST_PORT);
            UDPSocket_Write.Send(sendBytes, sendBytes.Length, broadIP);

            IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Parse(Settings.Instance.IP_Source), IP_REQUEST_PORT);

            //init
            var recBytesList = new List<byte[]>();

            //wait if timeout has been declared
            if (timeout != -1)
                Thread.Sleep(timeout);

            //read until end of available datagrams
            while (UDPSocket_Write.Available > 0)
            {
                // Blocks until a message returns on this socket from a remote host.
                var receiveBytes = UDPSocket_Write.Receive(ref RemoteIpEndPoint);
                recBytesList.Add(receiveBytes);
                if (ipAdresses != null)
                    ipAdresses.Add(RemoteIpEndPoint.Address.ToString());
            }

            UDPSocket_Write.Close();

            return recBytesList;
        }




        /// <summary>
        /// gets the brocast IP address of the current network
        /// </summary>
        /// <param name="uIPInfo">the IP information of the current network</param>
        /// <returns></returns>
        public static IPAddress GetBroadcastAddressOfIP(UnicastIPAddressInformation uIPInfo)
        {
            if (uIPInfo.Address == null)
                throw new SocketException();
            if (uIPInfo.IPv4Mask == null)
                throw new SocketException();
            byte[] ipAdressBytes = uIPInfo.Address.GetAddressBytes();

            for (int i = 0; i < ipAdressBytes.Length; i++)
                ipAdressBytes[i] |= (byte)(255 - uIPInfo.IPv4Mask.GetAddressBytes()[i]);

            return new IPAddress(ipAdressBytes);
        }

        /// <summary>
        /// returns a transperent byte list based on a given hexadecimal byte list
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<byte> Transparent(List<byte> data)
        {
            var transData = new List<byte>();

            for (int i = 1; i < data.Count; i = i + 2)
                transData.Add(Transparent(data[i - 1], data[i]));

            return transData;
        }

        /// <summary>
        /// casts two (hexadecimal) ASCII characters into the hexdecimal vaue
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static byte Transparent(byte first, byte second)
        {
            var ch_first = new byte[1] { first };
            var ch_second = new byte[1] { second };

            var s = Encoding.ASCII.GetString(ch_first, 0, 1) + Encoding.ASCII.GetString(ch_second, 0, 1);
            return (byte)Convert.ToInt32(s, 16);
        }

        /// <summary>
        /// returns the complete secure (hexablette) ASCII byte list of a given (hex) byte list
        /// </summary>
        /// <param name="transparent"></param>
        /// <returns></returns>
        public static List<byte> SecureASCII(List<byte> transparent)
        {
            var secureACSII = new List<byte>();

            foreach (byte b in transparent)
                secureACSII.AddRange(SecureASCII(b));

            return secureACSII;
        }

        /// <summary>
        /// returns the two nibbels of a given "min" format byte into an hexablette ASCII byte list
        /// </summary>
        /// <param name="transparent"></param>
        /// <returns></returns>
        public static List<byte> SecureASCII(byte transparent)
        {
            byte firstNibbel = (byte)(transparent & 0x0F);
            byte secondNibble = (byte)((transparent & 0xF0) >> 4);

            return new List<byte>() { SecureASCIINibble(secondNibble), SecureASCIINibble(firstNibbel) };
        }

        /// <summary>
        /// tells whether a received chunk begins a new SML frame: the escape sequence 1B1B1B1B not followed by the end mark 1A
        /// </summary>
        /// <param name="chunk"></param>
        /// <returns></returns>
        private static bool StartsFrame(byte[] chunk)
        {
            return chunk.Length >= 5 && chunk[0] == 0x1b && chunk[1] == 0x1b && chunk[2] == 0x1b && chunk[3] == 0x1b && chunk[4] != 0x1a;
        }

        /// <summary>
        /// tells whether a received chunk ends an SML frame: 1B1B1B1B 1A and three more bytes, the escape not preceded by a further 1B
        /// </summary>
        /// <param name="chunk"></param>
        /// <returns></returns>
        private static bool EndsFrame(byte[] chunk)
        {
            if (chunk.Length < 8)
                return false;
            int end = chunk.Length - 4;
            return chunk[end] == 0x1a && chunk[end - 1] == 0x1b && chunk[end - 2] == 0x1b && chunk[end - 3] == 0x1b && chunk[end - 4] == 0x1b && (end == 4 || chunk[end - 5] != 0x1b);
        }

        /// <summary>
        /// gets the secure hexablette ASCII byte of a given nibble value (<paramref name="nibble"/>)
        /// </summary>
        /// <param name="nibble"></param>
        /// <returns></returns>
        public static byte SecureASCIINibble(byte nibble)
        {
            if (nibble < 10)
                nibble = (byte)(nibble + 0x30);
            else if (nibble >= 0x0A && nibble <= 0x0F)
                nibble = (byte)(nibble + 0x41 - 0x0A);
            else
                nibble = 0x28;

            return nibble;
        }

        #endregion
    }
}
