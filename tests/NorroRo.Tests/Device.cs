using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using NorroRo.Utilities;

namespace NorroRo.Tests
{
    /// <summary>
    /// Starts a fresh device stand-in (stubs/device) on its own loopback address and points the settings at it.
    /// </summary>
    public static class Device
    {
        private static int next = 20;

        public static NorroRo.Device.Program Start(string serverId = null)
        {
            string ip = "127.0.0." + Interlocked.Increment(ref next);
            NorroRo.Device.Program device = new NorroRo.Device.Program(XElement.Load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "device.xml")), serverId);
            new Thread(() => device.Serve(IPAddress.Parse(ip))) { IsBackground = true }.Start();
            for (int i = 0; i < 50; i++)
            {
                try { new TcpClient(ip, 7259).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            Settings s = Settings.Instance;
            s.ComChannel = "Ethernet";
            s.IP_Destination = ip;
            s.IP_Broadcast = "127.255.255.255";
            s.ServerID_Entry = "";
            s.ServerID_Access = "0x0A0102030405";
            s.PW_Entry = "";
            s.PW_Access = "";
            s.CommunicationDelay = 10;
            s.CommandDelay = 0;
            s.ConnectionTimeout = 3000;
            return device;
        }
    }
}
