/*
 * Stand-in for the grid-control device that NorroRo configures. It is not the device's firmware: a small
 * console program that lets the program's Ethernet jobs run on this machine. It loads its parameter tree
 * and profiles from device.xml beside it, answers SML frames on TCP <address>:7259 (OpenResponse, one
 * answer per request, CloseResponse) and the device-listing broadcast on UDP port 7259, using the smllib
 * stand-in as codec. Sets and executes change the state in memory only.
 *
 * Usage: mono device.exe [address (127.0.0.1)] [server ID (as in device.xml)]
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using smllib;

namespace NorroRo.Device
{
    public class Program
    {
        private const int Port = 7259;
        private const string Wildcard = "0xFFFFFFFFFFFF";
        private const string Attention = "0x8181C7C7";
        private const string OK = Attention + "FD00", OutOfRange = Attention + "FE09", ServerIdUnknown = Attention + "FE03",
            Unauthorized = Attention + "FE02", NotExecuted = Attention + "FE0A", NoProfileEntry = Attention + "FE11",
            NoEntriesInRange = Attention + "FE13", APLNotSet = Attention + "E002";
        private const string DeviceId = "0x8181C78201FF", FWBlock = "0x8181C7FA04FF", FWStatus = "0x8181C7FA01FF",
            FWActivation = "0x8181C7FA02FF", FWActivationDelayed = "0x8181C7FA03FF", FWLog = "0x8181C7F307FF",
            PSDownload = "0x8181C7FB01FF", PSResponse = "0x8181C7FB02FF", SetAPL = "0x8181C7F110FF",
            PhaseFailures = "0x8181C7F204FF", MDP = "0x8181C7F401FF", GCUAddress = "0x8181C7F90002",
            SetOutputs = "0x8181C7F118FF", StatusOutputs = "0x8181C7F10BFF";
        private static readonly string[] Logs = { "F301FF", "F302FF", "F303FF", "F304FF", "F305FF", "F306FF", "F307FF", "F308FF" };

        private readonly XElement data;
        private readonly string serverId;
        private readonly string password;
        private readonly long clockStart;
        private readonly DateTime started = DateTime.Now;
        private readonly object sync = new object();
        private string downloadedFW;
        private UdpClient listen;
        private TcpListener listener;
        private volatile bool stopped;

        public static void Main(string[] args)
        {
            IPAddress address = IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.1");
            string file = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device.xml");
            Program device = new Program(XElement.Load(file), args.Length > 1 ? args[1] : null);
            device.Serve(address);
        }

        public Program(XElement data, string serverId)
        {
            this.data = data;
            this.serverId = serverId ?? (string)data.Attribute("serverId");
            this.password = (string)data.Attribute("password") ?? "";
            this.clockStart = (long)data.Attribute("clock");
            Node(DeviceId).Elements("node").ElementAt(2).SetAttributeValue("o", this.serverId);
        }

        /// <summary>listens on TCP address:7259 and on the UDP listing port; returns when both have ended</summary>
        public void Serve(IPAddress address)
        {
            listen = new UdpClient();
            listen.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listen.Client.Bind(new IPEndPoint(IPAddress.Any, Port));
            new Thread(() => AnswerListing(listen, address)) { IsBackground = true }.Start();
            listener = new TcpListener(address, Port);
            listener.Start();
            Console.WriteLine("device {0} listening on {1}:{2}", serverId, address, Port);
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => HandleConnection(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) when (stopped)
            {
            }
        }

        /// <summary>stops listening, so that a host running several devices one after another hears only the current ones</summary>
        public void Stop()
        {
            stopped = true;
            listen?.Close();
            listener?.Stop();
        }

        private void HandleConnection(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                List<byte> received = new List<byte>();
                byte[] buffer = new byte[65536];
                int n;
                try
                {
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        received.AddRange(buffer.Take(n));
                        int length;
                        while ((length = FrameLength(received)) > 0)
                        {
                            byte[] answer = FromHex(Answer(ToHex(received.Take(length).ToArray())));
                            received.RemoveRange(0, length);
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private void AnswerListing(UdpClient listen, IPAddress address)
        {
            UdpClient reply = new UdpClient(new IPEndPoint(address, 0));
            while (!stopped)
            {
                IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    byte[] datagram = listen.Receive(ref sender);
                    List<XElement> messages = Messages(ToHex(datagram));
                    XElement get = messages.Select(Body).FirstOrDefault(b => b.Name.LocalName == "GetProcParameterRequest");
                    if (get == null || Path(get).FirstOrDefault() != DeviceId || messages.Count != 3)
                        continue;
                    byte[] answer = FromHex(Answer(ToHex(datagram)));
                    reply.Send(answer, answer.Length, sender);
                }
                catch (Exception)
                {
                    // not a listing request, or stopped
                }
            }
        }

        /// <summary>length of the first complete transport frame in the buffer, or -1</summary>
        private static int FrameLength(List<byte> buffer)
        {
            for (int i = 8; i + 8 <= buffer.Count; i++)
            {
                if (!IsEscape(buffer, i))
                    continue;
                if (IsEscape(buffer, i + 4))
                    i += 7;
                else if (buffer[i + 4] == 0x1A)
                    return i + 8;
            }
            return -1;
        }

        private static bool IsEscape(List<byte> b, int i)
        {
            return i + 4 <= b.Count && b[i] == 0x1B && b[i + 1] == 0x1B && b[i + 2] == 0x1B && b[i + 3] == 0x1B;
        }

        #region answers

        /// <summary>answers one request frame (hex) with one frame (hex)</summary>
        public string Answer(string requestHex)
        {
            lock (sync)
            {
                StringBuilder xml = new StringBuilder();
                foreach (XElement msg in Messages(requestHex))
                {
                    XElement body = Body(msg);
                    xml.Append("<_SML_Message>")
                        .Append(Leaf("TransactionId", (string)msg.Element("TransactionId").Attribute("Value")))
                        .Append(Leaf("GroupNo", (string)msg.Element("GroupNo").Attribute("Value")))
                        .Append(Leaf("AbortOnError", "0"))
                        .Append("<MessageBody>").Append(AnswerBody(body)).Append("</MessageBody>")
                        .Append("<CRC16 Value=\"0\" /><EndOfSMlMessage /></_SML_Message>\r\n");
                }
                return SMLLibrary.Xml2Pdu(xml.ToString());
            }
        }

        private static List<XElement> Messages(string hex)
        {
            return XElement.Parse("<r>" + SMLLibrary.Pdu2Xml(hex) + "</r>").Elements("_SML_Message").ToList();
        }

        private static XElement Body(XElement msg)
        {
            return msg.Element("MessageBody").Elements().First();
        }

        private static List<string> Path(XElement body)
        {
            return body.Element("ParameterTreePath").Elements("_OctetString").Select(e => (string)e.Attribute("Value")).ToList();
        }

        private string AnswerBody(XElement body)
        {
            switch (body.Name.LocalName)
            {
                case "OpenRequest":
                    return "<OpenResponse>" + Copy(body, "ClientId") + Copy(body, "ReqFileId") + Leaf("ServerId", serverId)
                        + "<RefTime>" + Leaf("SecIndex", Now().ToString()) + "</RefTime></OpenResponse>";
                case "CloseRequest":
                    return "<CloseResponse />";
            }

            string body_ServerId = (string)body.Element("ServerId")?.Attribute("Value");
            if (body_ServerId != null && body_ServerId != serverId && body_ServerId != Wildcard)
                return AttentionResponse(ServerIdUnknown);
            string pw = (string)body.Element("PassWord")?.Attribute("Value") ?? "";
            if (password != "" && pw.TrimStart('\\') != password)
                return AttentionResponse(Unauthorized);

            switch (body.Name.LocalName)
            {
                case "GetProcParameterRequest":
                    List<string> path = Path(body);
                    XElement node = Resolve(path);
                    if (node == null)
                        return AttentionResponse(NotExecuted);
                    return "<GetProcParameterResponse>" + Leaf("ServerId", serverId) + PathXml(path) + Tree(node, "ParameterTree") + "</GetProcParameterResponse>";
                case "SetProcParameterRequest":
                    return AttentionResponse(Set(Path(body), body.Element("ParameterTree")));
                case "GetProfilePackRequest":
                    return ProfilePack(body);
            }
            return AttentionResponse(NotExecuted);
        }

        private string AttentionResponse(string number)
        {
            return "<AttentionResponse>" + Leaf("ServerId", serverId) + Leaf("AttentionNo", number) + "</AttentionResponse>";
        }

        private static string Copy(XElement body, string name)
        {
            XElement e = body.Element(name);
            return e == null || e.Attribute("Value") == null ? "" : Leaf(name, (string)e.Attribute("Value"));
        }

        private static string Leaf(string name, string value)
        {
            return new XElement(name, new XAttribute("Value", value)).ToString(SaveOptions.DisableFormatting);
        }

        private static string PathXml(List<string> path)
        {
            return "<ParameterTreePath>" + string.Concat(path.Select(p => Leaf("_OctetString", p))) + "</ParameterTreePath>";
        }

        /// <summary>the node with its value and its whole subtree, in the program's XML dialect</summary>
        private static string Tree(XElement node, string element)
        {
            StringBuilder sb = new StringBuilder("<" + element + ">");
            sb.Append(Leaf("ParameterName", (string)node.Attribute("name")));
            if (node.Attribute("u") != null)
                sb.Append("<ParameterValue><SMLValue>").Append(Leaf("UnsignedValue", (string)node.Attribute("u"))).Append("</SMLValue></ParameterValue>");
            else if (node.Attribute("i") != null)
                sb.Append("<ParameterValue><SMLValue>").Append(Leaf("IntegerValue", (string)node.Attribute("i"))).Append("</SMLValue></ParameterValue>");
            else if (node.Attribute("o") != null)
                sb.Append("<ParameterValue><SMLValue>").Append(Leaf("OctetStringValue", (string)node.Attribute("o"))).Append("</SMLValue></ParameterValue>");
            else if (node.Attribute("t") != null)
                sb.Append("<ParameterValue><SMLTime>").Append(Leaf("SecIndex", (string)node.Attribute("t"))).Append("</SMLTime></ParameterValue>");
            else if (node.Attribute("pei") != null || node.Attribute("peu") != null)
                sb.Append("<ParameterValue><SMLPeriodEntry>").Append(Leaf("ObjName", (string)node.Attribute("name")))
                    .Append(Leaf("SMLUnit", (string)node.Attribute("unit") ?? "0")).Append(Leaf("Scaler", (string)node.Attribute("scaler") ?? "0"))
                    .Append("<Value>").Append(node.Attribute("pei") != null ? Leaf("IntegerValue", (string)node.Attribute("pei")) : Leaf("UnsignedValue", (string)node.Attribute("peu")))
                    .Append("</Value></SMLPeriodEntry></ParameterValue>");
            List<XElement> children = node.Elements("node").ToList();
            if (children.Count > 0)
                sb.Append("<ChildList>").Append(string.Concat(children.Select(c => Tree(c, "_SML_Tree")))).Append("</ChildList>");
            return sb.Append("</" + element + ">").ToString();
        }

        private XElement Node(string name)
        {
            return data.Elements("node").FirstOrDefault(n => (string)n.Attribute("name") == name);
        }

        private XElement Resolve(List<string> path)
        {
            if (path.Count == 0)
                return null;
            if (path[0] == "0x8181C7F003FF")
                Node(path[0]).SetAttributeValue("t", Now());
            XElement node = Node(path[0]);
            foreach (string name in path.Skip(1))
                node = node?.Elements("node").FirstOrDefault(n => (string)n.Attribute("name") == name);
            return node;
        }

        private long Now()
        {
            return clockStart + (long)(DateTime.Now - started).TotalSeconds;
        }

        #endregion

        #region set and execute

        private string Set(List<string> path, XElement tree)
        {
            if (path.Count > 0 && path[0] == FWBlock)
                return FirmwareBlock(tree);
            if (path.Count == 2 && path[0] == PSDownload)
                return ParameterSetBlock(path[1], tree);

            XElement node = Resolve(path);
            if (node == null || tree == null)
                return NotExecuted;

            XElement value = tree.Element("ParameterValue");
            List<XElement> children = tree.Element("ChildList") == null ? new List<XElement>() : tree.Element("ChildList").Elements("_SML_Tree").ToList();
            if (value == null && children.Count == 0)
                return Execute((string)node.Attribute("name"));

            string result = value != null ? Store(node, value) : OK;
            foreach (XElement child in children)
            {
                XElement target = node.Elements("node").FirstOrDefault(n => (string)n.Attribute("name") == (string)child.Element("ParameterName").Attribute("Value"));
                if (target == null)
                    return NotExecuted;
                if (child.Element("ParameterValue") != null && result == OK)
                    result = Store(target, child.Element("ParameterValue"));
            }

            string name = (string)node.Attribute("name");
            if (result == OK && name == SetOutputs) // the outputs follow a direct set
                Node(StatusOutputs).SetAttributeValue("u", (string)node.Attribute("u"));
            if (result == OK && (name == FWActivation || name == FWActivationDelayed))
                ActivateFirmware();
            return result;
        }

        /// <summary>stores the value as sent (the type the program reads back), checking the node's min/max</summary>
        private static string Store(XElement node, XElement value)
        {
            XElement v = value.Descendants().FirstOrDefault(e => e.Attribute("Value") != null && e.Name.LocalName.EndsWith("Value") && e.Name.LocalName != "BooleanValue")
                ?? value.Descendants("BooleanValue").FirstOrDefault(e => e.Attribute("Value") != null);
            if (v == null)
                return NotExecuted;
            string text = (string)v.Attribute("Value");
            bool period = value.Element("SMLPeriodEntry") != null;
            if (v.Name.LocalName != "OctetStringValue")
            {
                long number = v.Name.LocalName == "BooleanValue" ? (text == "00" ? 0 : 1) : (long)decimal.Parse(text, CultureInfo.InvariantCulture);
                if ((node.Attribute("min") != null && number < (long)node.Attribute("min")) || (node.Attribute("max") != null && number > (long)node.Attribute("max")))
                    return OutOfRange;
            }
            foreach (string a in new[] { "u", "i", "o", "pei", "peu" })
                node.SetAttributeValue(a, null);
            switch (v.Name.LocalName)
            {
                case "IntegerValue":
                    node.SetAttributeValue(period ? "pei" : "i", text);
                    break;
                case "OctetStringValue":
                    node.SetAttributeValue("o", text);
                    break;
                case "BooleanValue":
                    node.SetAttributeValue("u", text == "00" ? "0" : "1");
                    break;
                default:
                    node.SetAttributeValue(period ? "peu" : "u", text);
                    break;
            }
            if (period)
            {
                node.SetAttributeValue("unit", (string)value.Element("SMLPeriodEntry").Element("SMLUnit")?.Attribute("Value"));
                node.SetAttributeValue("scaler", (string)value.Element("SMLPeriodEntry").Element("Scaler")?.Attribute("Value"));
            }
            return OK;
        }

        private string Execute(string name)
        {
            switch (name.Substring(8))
            {
                case "F403FF": // delete load profile
                    Profile(MDP).Elements("entry").Remove();
                    return OK;
                case "F309FF": // clear event logs
                    foreach (string log in Logs)
                        Profile("0x8181C7" + log).Elements("entry").Remove();
                    return OK;
                case "F205FF": // clear phase-failure registers
                    foreach (XElement n in Node(PhaseFailures).Elements("node"))
                        n.SetAttributeValue("u", "0");
                    return OK;
                case "F112FF": // increase APL
                case "F113FF": // decrease APL
                    XElement apl = Node(SetAPL);
                    long level = (long)apl.Attribute("u") + (name.EndsWith("F112FF") ? 1 : -1);
                    if (level < 0 || level > 3)
                        return APLNotSet;
                    apl.SetAttributeValue("u", level);
                    return OK;
                case "F710FF": // delete field device mapping
                    foreach (XElement entry in data.Elements("node").Where(n => ((string)n.Attribute("name")).StartsWith("0x8181C7F7")).SelectMany(n => n.Elements("node")))
                        entry.Elements("node").First(n => (string)n.Attribute("name") == GCUAddress).SetAttributeValue("u", "9999");
                    return OK;
                case "F00AFF": // restart
                case "F711FF": // activate field device mapping
                case "F115FF": // switcher activations
                case "F117FF":
                case "F11AFF":
                    return OK;
            }
            return NotExecuted;
        }

        private string FirmwareBlock(XElement tree)
        {
            List<XElement> children = tree.Element("ChildList").Elements("_SML_Tree").ToList();
            string id = (string)children[0].Descendants("OctetStringValue").First().Attribute("Value");
            string number = (string)children[1].Descendants("UnsignedValue").First().Attribute("Value");
            List<XElement> status = Node(FWStatus).Elements("node").ToList();
            if ((string)status[2].Attribute("u") == "0" || (string)status[0].Attribute("o") != id)
            {
                status[0].SetAttributeValue("o", id);
                status[1].SetAttributeValue("u", number);
            }
            status[2].SetAttributeValue("u", number);
            if (number == "1")
            {
                status[2].SetAttributeValue("u", "0");
                downloadedFW = id;
            }
            return OK;
        }

        private void ActivateFirmware()
        {
            if (downloadedFW == null)
                return;
            Node(DeviceId).Elements("node").ElementAt(3).Elements("node").First().Elements("node").ElementAt(1).SetAttributeValue("o", downloadedFW);
            XElement log = Profile(FWLog);
            log.Add(new XElement("entry", new XAttribute("time", Now()), new XAttribute("status", 0),
                new XElement("o", downloadedFW), new XElement("u", log.Elements("entry").Count() + 1), new XElement("o", "0x00")));
            downloadedFW = null;
        }

        private string ParameterSetBlock(string block, XElement tree)
        {
            XElement target = Node(PSResponse).Elements("node").FirstOrDefault(n => ((string)n.Attribute("name")).Substring(12) == block.Substring(12));
            XElement value = tree.Descendants("OctetStringValue").FirstOrDefault();
            if (target == null || value == null)
                return NotExecuted;
            try
            {
                string inner = Answer(((string)value.Attribute("Value")).Substring(2));
                target.SetAttributeValue("o", "0x" + inner);
                return OK;
            }
            catch (Exception)
            {
                return NotExecuted;
            }
        }

        #endregion

        #region profiles

        private XElement Profile(string name)
        {
            return data.Elements("profile").FirstOrDefault(p => (string)p.Attribute("name") == name);
        }

        private string ProfilePack(XElement body)
        {
            List<string> path = Path(body);
            XElement profile = path.Count > 0 ? Profile(path[0]) : null;
            if (profile == null)
                return AttentionResponse(NotExecuted);
            List<XElement> entries = profile.Elements("entry").OrderBy(e => (long)e.Attribute("time")).ToList();
            if (entries.Count == 0)
                return AttentionResponse(NoProfileEntry);

            long begin = (long)body.Element("BeginTime").Element("SecIndex").Attribute("Value");
            long end = (long)body.Element("EndTime").Element("SecIndex").Attribute("Value");
            long newest = (long)entries.Last().Attribute("time");
            if (begin == end && begin == 0)
                entries = entries.Take(1).ToList();
            else if (begin == end && begin == uint.MaxValue)
                entries = entries.Skip(entries.Count - 1).ToList();
            else
                entries = entries.Where(e => (long)e.Attribute("time") >= begin && ((long)e.Attribute("time") < end || (end >= newest && (long)e.Attribute("time") == end))).ToList();
            if (entries.Count == 0)
                return AttentionResponse(NoEntriesInRange);

            StringBuilder sb = new StringBuilder("<GetProfilePackResponse>");
            sb.Append(Leaf("ServerId", serverId)).Append("<ActTime>").Append(Leaf("SecIndex", Now().ToString())).Append("</ActTime>")
                .Append(Leaf("RegPeriod", (string)profile.Attribute("period") ?? "0")).Append(PathXml(path)).Append("<HeaderList>");
            foreach (XElement header in profile.Elements("header"))
                sb.Append("<_SML_ProfObjHeaderEntry>").Append(Leaf("ObjName", (string)header.Attribute("obj")))
                    .Append(Leaf("SMLUnit", (string)header.Attribute("unit"))).Append(Leaf("Scaler", (string)header.Attribute("scaler"))).Append("</_SML_ProfObjHeaderEntry>");
            sb.Append("</HeaderList><PeriodList>");
            foreach (XElement entry in entries)
            {
                sb.Append("<_SML_ProfObjPeriodEntry><ValTime>").Append(Leaf("SecIndex", (string)entry.Attribute("time"))).Append("</ValTime>")
                    .Append(Leaf("Status", (string)entry.Attribute("status"))).Append("<ValueList>");
                foreach (XElement v in entry.Elements())
                    sb.Append("<_SML_ValueEntry><Value>").Append(Leaf(v.Name == "i" ? "IntegerValue" : v.Name == "u" ? "UnsignedValue" : "OctetStringValue", v.Value)).Append("</Value></_SML_ValueEntry>");
                sb.Append("</ValueList></_SML_ProfObjPeriodEntry>");
            }
            return sb.Append("</PeriodList></GetProfilePackResponse>").ToString();
        }

        #endregion

        private static string ToHex(byte[] data)
        {
            return string.Concat(data.Select(b => b.ToString("X2")));
        }

        private static byte[] FromHex(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2).Select(i => byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber)).ToArray();
        }
    }
}
