using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using NorroRo.Utilities;

namespace NorroRo.Tests
{
    /// <summary>
    /// Starts fresh device stand-ins (stubs/device), each on its own loopback address, after stopping the ones of the
    /// test before, and points the settings at the last one.
    /// </summary>
    public static class Device
    {
        private static int next = 20;
        private static readonly List<NorroRo.Device.Program> running = new List<NorroRo.Device.Program>();
        /// <summary>the addresses of the running devices</summary>
        public static readonly List<string> Addresses = new List<string>();
        private static readonly List<string> ids = new List<string>();

        public static void Start(params string[] serverIds)
        {
            Start(data => { }, serverIds);
        }

        /// <summary>starts devices whose data the test has changed first</summary>
        public static void Start(System.Action<XElement> change, params string[] serverIds)
        {
            running.ForEach(d => d.Stop());
            running.Clear();
            Addresses.Clear();
            ids.Clear();
            foreach (string serverId in serverIds.Length == 0 ? new string[] { null } : serverIds)
            {
                string ip = "127.0.0." + Interlocked.Increment(ref next);
                XElement data = XElement.Load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "device.xml"));
                change(data);
                NorroRo.Device.Program device = new NorroRo.Device.Program(data, serverId);
                new Thread(() => device.Serve(IPAddress.Parse(ip))) { IsBackground = true }.Start();
                for (int i = 0; i < 50; i++)
                {
                    try { new TcpClient(ip, 7259).Close(); break; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
                running.Add(device);
                Addresses.Add(ip);
                ids.Add(serverId ?? (string)data.Attribute("serverId"));
            }
            Settings s = Settings.Instance;
            s.ComChannel = "Ethernet";
            Use(Addresses.Count - 1);
            s.IP_Broadcast = "127.255.255.255";
            s.ServerID_Entry = "";
            s.PW_Entry = "";
            s.PW_Access = "";
            s.CommunicationDelay = 10;
            s.CommandDelay = 0;
            s.ConnectionTimeout = 3000;
            s.FWBlocksCount = 2;
        }

        /// <summary>points the settings at one of the running devices, as a user picks it in the options</summary>
        public static void Use(int index)
        {
            Settings.Instance.IP_Destination = Addresses[index];
            Settings.Instance.ServerID_Access = ids[index];
        }
    }
}
