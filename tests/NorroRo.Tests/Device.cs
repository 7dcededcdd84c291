using System.Collections.Generic;
using System.IO;
using System.Linq;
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

        /// <summary>
        /// puts a relay on 127.0.0.90 in front of the current device that sends each answer's last 8 bytes (the end
        /// sequence) as a TCP chunk of their own, 1.5 s later, and points the settings at it
        /// </summary>
        public static TcpListener SplitEndSequence()
        {
            TcpListener relay = new TcpListener(IPAddress.Parse("127.0.0.90"), 7259);
            relay.Start();
            string device = Settings.Instance.IP_Destination;
            new Thread(() =>
            {
                try
                {
                    while (true)
                        using (TcpClient program = relay.AcceptTcpClient())
                        using (TcpClient target = new TcpClient(device, 7259))
                        {
                            byte[] request = Frame(program.GetStream());
                            target.GetStream().Write(request, 0, request.Length);
                            byte[] answer = Frame(target.GetStream());
                            program.GetStream().Write(answer, 0, answer.Length - 8);
                            Thread.Sleep(1500);
                            program.GetStream().Write(answer, answer.Length - 8, 8);
                        }
                }
                catch (System.Exception)
                {
                    // the test has stopped the relay, or a side has closed its connection
                }
            }) { IsBackground = true }.Start();
            Settings.Instance.IP_Destination = "127.0.0.90";
            return relay;
        }

        /// <summary>reads up to the end sequence 1B1B1B1B 1A and its three bytes</summary>
        private static byte[] Frame(NetworkStream stream)
        {
            List<byte> frame = new List<byte>();
            while (frame.Count < 8 || frame[frame.Count - 4] != 0x1a || frame.Skip(frame.Count - 8).Take(4).Any(b => b != 0x1b))
                frame.Add(checked((byte)stream.ReadByte()));
            return frame.ToArray();
        }

        /// <summary>points the settings at one of the running devices, as a user picks it in the options</summary>
        public static void Use(int index)
        {
            Settings.Instance.IP_Destination = Addresses[index];
            Settings.Instance.ServerID_Access = ids[index];
        }
    }
}
