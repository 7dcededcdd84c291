/*
 * Stand-in for the SML library that NorroRo calls (smllib.SMLLibrary), written from its callers in
 * src/SML_Communication: it converts the program's SML XML into the upper-case hex text of one SML
 * transport v1 frame (SML 1.04 TL encoding, CRC16/X-25, escaping, padding) and back. It is not the
 * original library.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace smllib
{
    public static class SMLLibrary
    {
        private static readonly byte[] Escape = { 0x1B, 0x1B, 0x1B, 0x1B };
        private static readonly byte[] Start = { 0x01, 0x01, 0x01, 0x01 };

        private const uint OpenRequest = 0x0100, OpenResponse = 0x0101, CloseRequest = 0x0200, CloseResponse = 0x0201,
            GetProfilePackRequest = 0x0300, GetProfilePackResponse = 0x0301, GetProcParameterRequest = 0x0500,
            GetProcParameterResponse = 0x0501, SetProcParameterRequest = 0x0600, SetProcParameterResponse = 0x0601,
            AttentionResponse = 0xFF01;

        private static readonly Dictionary<string, uint> Tags = new Dictionary<string, uint>
        {
            { "OpenRequest", OpenRequest }, { "OpenResponse", OpenResponse }, { "CloseRequest", CloseRequest },
            { "CloseResponse", CloseResponse }, { "GetProfilePackRequest", GetProfilePackRequest },
            { "GetProfilePackResponse", GetProfilePackResponse }, { "GetProcParameterRequest", GetProcParameterRequest },
            { "GetProcParameterResponse", GetProcParameterResponse }, { "SetProcParameterRequest", SetProcParameterRequest },
            { "ExecProcParameterRequest", SetProcParameterRequest }, { "SetProcParameterResponse", SetProcParameterResponse },
            { "AttentionResponse", AttentionResponse }
        };

        #region XML -> PDU

        /// <summary>
        /// Converts every &lt;_SML_Message&gt; of the text into one transport frame, returned as upper-case hex text.
        /// </summary>
        public static string Xml2Pdu(string xml)
        {
            MemoryStream payload = new MemoryStream();
            MatchCollection matches = Regex.Matches(xml, "<_SML_Message>.*?</_SML_Message>", RegexOptions.Singleline);
            if (matches.Count == 0)
                return null;

            foreach (Match match in matches)
            {
                XElement msg = XElement.Parse(match.Value);
                byte[] bytes = EncodeMessage(msg);
                payload.Write(bytes, 0, bytes.Length);
            }

            return ToHex(BuildFrame(payload.ToArray()));
        }

        private static byte[] EncodeMessage(XElement msg)
        {
            Writer w = new Writer();
            w.List(6);
            w.Octet(OctetValue(msg.Element("TransactionId")));
            w.Unsigned(ParseULong(msg.Element("GroupNo")), 1);
            w.Unsigned(ParseULong(msg.Element("AbortOnError")), 1);
            w.List(2);
            XElement body = msg.Element("MessageBody").Elements().First();
            uint tag = Tags[body.Name.LocalName];
            w.Unsigned(tag, 4);
            EncodeBody(w, tag, body);
            ushort crc = Crc16(w.ToArray(), 0, w.Length);
            w.Unsigned((ushort)((crc << 8) | (crc >> 8)), 2);
            w.Byte(0x00);
            return w.ToArray();
        }

        private static void EncodeBody(Writer w, uint tag, XElement body)
        {
            switch (tag)
            {
                case OpenRequest:
                    w.List(7);
                    w.Absent();
                    w.Octet(OctetValue(body.Element("ClientId")));
                    w.Octet(OctetValue(body.Element("ReqFileId")));
                    w.Octet(OctetValue(body.Element("ServerId")));
                    w.Absent();
                    w.Octet(OctetValue(body.Element("PassWord")));
                    w.Absent();
                    break;
                case OpenResponse:
                    w.List(6);
                    w.Absent();
                    w.Octet(OctetValue(body.Element("ClientId")));
                    w.Octet(OctetValue(body.Element("ReqFileId")));
                    w.Octet(OctetValue(body.Element("ServerId")));
                    EncodeTime(w, body.Element("RefTime"));
                    w.Absent();
                    break;
                case CloseRequest:
                case CloseResponse:
                    w.List(1);
                    w.Absent();
                    break;
                case GetProfilePackRequest:
                    w.List(9);
                    w.Octet(OctetValue(body.Element("ServerId")));
                    w.Absent();
                    w.Octet(OctetValue(body.Element("PassWord")));
                    w.Absent();
                    EncodeTime(w, body.Element("BeginTime"));
                    EncodeTime(w, body.Element("EndTime"));
                    EncodePath(w, body.Element("ParameterTreePath"));
                    w.Absent();
                    w.Absent();
                    break;
                case GetProfilePackResponse:
                    EncodeProfilePack(w, body);
                    break;
                case GetProcParameterRequest:
                    w.List(5);
                    w.Octet(OctetValue(body.Element("ServerId")));
                    w.Absent();
                    w.Octet(OctetValue(body.Element("PassWord")));
                    EncodePath(w, body.Element("ParameterTreePath"));
                    w.Absent();
                    break;
                case SetProcParameterRequest:
                    w.List(5);
                    w.Octet(OctetValue(body.Element("ServerId")));
                    w.Absent();
                    w.Octet(OctetValue(body.Element("PassWord")));
                    EncodePath(w, body.Element("ParameterTreePath"));
                    EncodeTree(w, body.Element("ParameterTree"));
                    break;
                case GetProcParameterResponse:
                case SetProcParameterResponse:
                    w.List(3);
                    w.Octet(OctetValue(body.Element("ServerId")));
                    EncodePath(w, body.Element("ParameterTreePath"));
                    EncodeTree(w, body.Element("ParameterTree"));
                    break;
                case AttentionResponse:
                    w.List(4);
                    w.Octet(OctetValue(body.Element("ServerId")));
                    w.Octet(OctetValue(body.Element("AttentionNo")));
                    w.Absent();
                    w.Absent();
                    break;
            }
        }

        private static void EncodeProfilePack(Writer w, XElement body)
        {
            w.List(8);
            w.Octet(OctetValue(body.Element("ServerId")));
            EncodeTime(w, body.Element("ActTime"));
            w.Unsigned(ParseULong(body.Element("RegPeriod")), 4);
            EncodePath(w, body.Element("ParameterTreePath"));

            List<XElement> headers = ItemsOf(body.Element("HeaderList"));
            w.List(headers.Count);
            foreach (XElement header in headers)
            {
                w.List(3);
                w.Octet(OctetValue(header.Element("ObjName")));
                w.Unsigned(ParseULong(header.Element("SMLUnit")), 1);
                w.Integer(ParseLong(header.Element("Scaler")), 1);
            }

            List<XElement> periods = ItemsOf(body.Element("PeriodList"));
            w.List(periods.Count);
            foreach (XElement period in periods)
            {
                w.List(4);
                EncodeTime(w, period.Element("ValTime"));
                w.Unsigned(ParseULong(period.Element("Status")), 0);
                List<XElement> values = ItemsOf(period.Element("ValueList"));
                w.List(values.Count);
                foreach (XElement value in values)
                {
                    w.List(2);
                    if (!EncodeValue(w, value.Element("Value"), false))
                        w.Absent();
                    w.Absent();
                }
                w.Absent();
            }
            w.Absent();
            w.Absent();
        }

        private static void EncodePath(Writer w, XElement path)
        {
            List<XElement> entries = path == null ? new List<XElement>() : path.Descendants("_OctetString").ToList();
            w.List(entries.Count);
            foreach (XElement entry in entries)
                w.Octet(OctetValue(entry));
        }

        private static void EncodeTree(Writer w, XElement tree)
        {
            if (tree == null)
            {
                w.Absent();
                return;
            }

            w.List(3);
            w.Octet(OctetValue(tree.Element("ParameterName")));

            XElement value = tree.Element("ParameterValue");
            XElement periodEntry = value == null ? null : value.Element("SMLPeriodEntry");
            XElement time = value == null ? null : value.Element("SMLTime");
            Writer valueWriter = new Writer();
            if (value != null && EncodeValue(valueWriter, value.Element("SMLValue"), true))
            {
                w.List(2);
                w.Unsigned(1, 1);
                w.Raw(valueWriter.ToArray());
            }
            else if (periodEntry != null && HasValue(periodEntry.Element("ObjName")))
            {
                w.List(2);
                w.Unsigned(2, 1);
                w.List(5);
                w.Octet(OctetValue(periodEntry.Element("ObjName")));
                w.Unsigned(ParseULong(periodEntry.Element("SMLUnit")), 1);
                w.Integer(ParseLong(periodEntry.Element("Scaler")), 1);
                if (!EncodeValue(w, periodEntry.Element("Value"), false))
                    w.Absent();
                w.Absent();
            }
            else if (time != null && time.Element("SecIndex") != null && HasValue(time.Element("SecIndex")))
            {
                w.List(2);
                w.Unsigned(4, 1);
                EncodeTime(w, time);
            }
            else
                w.Absent();

            List<XElement> children = ItemsOf(tree.Element("ChildList"));
            if (children.Count == 0)
                w.Absent();
            else
            {
                w.List(children.Count);
                foreach (XElement child in children)
                    EncodeTree(w, child);
            }
        }

        /// <summary>
        /// Writes the first child that carries a Value attribute; returns false if there is none.
        /// </summary>
        private static bool EncodeValue(Writer w, XElement holder, bool withBoolean)
        {
            if (holder == null)
                return false;

            string[] order = withBoolean
                ? new[] { "BooleanValue", "UnsignedValue", "IntegerValue", "OctetStringValue" }
                : new[] { "IntegerValue", "UnsignedValue", "OctetStringValue" };
            foreach (XElement element in holder.Elements().Where(e => order.Contains(e.Name.LocalName) && HasValue(e)))
            {
                switch (element.Name.LocalName)
                {
                    case "BooleanValue":
                        string b = element.Attribute("Value").Value.Trim().ToLowerInvariant();
                        w.Boolean(!(b == "00" || b == "0" || b == "false" || b == ""));
                        break;
                    case "UnsignedValue":
                        w.Unsigned(ParseULong(element), 0);
                        break;
                    case "IntegerValue":
                        w.Integer(ParseLong(element), 0);
                        break;
                    default:
                        w.Octet(OctetValue(element) ?? new byte[0]);
                        break;
                }
                return true;
            }
            return false;
        }

        private static void EncodeTime(Writer w, XElement time)
        {
            XElement secIndex = time == null ? null : time.Element("SecIndex");
            if (secIndex == null || !HasValue(secIndex))
            {
                w.Absent();
                return;
            }

            long value = ParseLong(secIndex);
            w.List(2);
            w.Unsigned(1, 1);
            w.Unsigned((ulong)Math.Max(0L, Math.Min(value, 0xFFFFFFFFL)), 4);
        }

        private static List<XElement> ItemsOf(XElement list)
        {
            return list == null ? new List<XElement>() : list.Elements().Where(e => e.Name.LocalName.StartsWith("_SML_")).ToList();
        }

        private static bool HasValue(XElement element)
        {
            return element != null && element.Attribute("Value") != null;
        }

        private static byte[] OctetValue(XElement element)
        {
            if (!HasValue(element))
                return null;

            string text = element.Attribute("Value").Value;
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                string hex = text.Substring(2);
                if (hex.Length % 2 == 1)
                    hex = "0" + hex;
                return FromHex(hex);
            }
            if (text.StartsWith("\\"))
                text = text.Substring(1);
            return Encoding.UTF8.GetBytes(text);
        }

        private static ulong ParseULong(XElement element)
        {
            return HasValue(element) ? ulong.Parse(element.Attribute("Value").Value, CultureInfo.InvariantCulture) : 0;
        }

        private static long ParseLong(XElement element)
        {
            return HasValue(element) ? long.Parse(element.Attribute("Value").Value, CultureInfo.InvariantCulture) : 0;
        }

        private static byte[] BuildFrame(byte[] payload)
        {
            MemoryStream frame = new MemoryStream();
            frame.Write(Escape, 0, 4);
            frame.Write(Start, 0, 4);
            for (int i = 0; i < payload.Length; i++)
            {
                if (IsEscape(payload, i))
                {
                    frame.Write(Escape, 0, 4);
                    frame.Write(Escape, 0, 4);
                    i += 3;
                }
                else
                    frame.WriteByte(payload[i]);
            }
            int padding = (4 - payload.Length % 4) % 4;
            for (int i = 0; i < padding; i++)
                frame.WriteByte(0x00);
            frame.Write(Escape, 0, 4);
            frame.WriteByte(0x1A);
            frame.WriteByte((byte)padding);
            ushort crc = Crc16(frame.GetBuffer(), 0, (int)frame.Length);
            frame.WriteByte((byte)(crc & 0xFF));
            frame.WriteByte((byte)(crc >> 8));
            return frame.ToArray();
        }

        #endregion

        #region PDU -> XML

        /// <summary>
        /// Converts every transport frame of the hex text into SML XML; null if no frame is found, an exception on a faulty frame.
        /// </summary>
        public static string Pdu2Xml(string pdu)
        {
            string hex = Regex.Replace(pdu ?? "", "\\s", "");
            if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                hex = hex.Substring(2);
            if (hex.Length % 2 == 1)
                hex = hex.Substring(0, hex.Length - 1);
            byte[] data = FromHex(hex);

            StringBuilder xml = new StringBuilder();
            int pos = 0;
            bool found = false;
            while ((pos = FindStart(data, pos)) >= 0)
            {
                byte[] payload = ReadFrame(data, ref pos);
                Reader r = new Reader(payload);
                while (r.Position < payload.Length)
                {
                    if (xml.Length > 0)
                        xml.Append("\r\n");
                    DecodeMessage(r, xml);
                }
                found = true;
            }
            return found ? xml.ToString() : null;
        }

        private static int FindStart(byte[] data, int from)
        {
            for (int i = from; i + 8 <= data.Length; i++)
                if (IsEscape(data, i) && data[i + 4] == 1 && data[i + 5] == 1 && data[i + 6] == 1 && data[i + 7] == 1)
                    return i;
            return -1;
        }

        private static byte[] ReadFrame(byte[] data, ref int pos)
        {
            int begin = pos;
            MemoryStream payload = new MemoryStream();
            int i = pos + 8;
            while (true)
            {
                if (i + 8 > data.Length)
                    throw new FormatException("SML frame without end sequence");
                if (IsEscape(data, i))
                {
                    if (IsEscape(data, i + 4))
                    {
                        payload.Write(Escape, 0, 4);
                        i += 8;
                        continue;
                    }
                    if (data[i + 4] != 0x1A)
                        throw new FormatException("invalid escape sequence in SML frame");
                    int padding = data[i + 5];
                    ushort crc = Crc16(data, begin, i + 6 - begin);
                    if (data[i + 6] != (crc & 0xFF) || data[i + 7] != (crc >> 8))
                        throw new FormatException("SML frame CRC error");
                    pos = i + 8;
                    byte[] bytes = payload.ToArray();
                    if (padding > 3 || padding > bytes.Length)
                        throw new FormatException("invalid SML padding");
                    Array.Resize(ref bytes, bytes.Length - padding);
                    return bytes;
                }
                payload.WriteByte(data[i]);
                i++;
            }
        }

        private static void DecodeMessage(Reader r, StringBuilder xml)
        {
            int begin = r.Position;
            r.ExpectList(6);
            byte[] transactionId = r.Octet();
            ulong groupNo = r.Unsigned();
            ulong abortOnError = r.Unsigned();
            r.ExpectList(2);
            uint tag = (uint)r.Unsigned();
            XmlOut o = new XmlOut(xml);
            o.Open("_SML_Message", 0);
            o.Leaf("TransactionId", 1, transactionId == null ? null : "0x" + ToHex(transactionId));
            o.Leaf("GroupNo", 1, groupNo.ToString(CultureInfo.InvariantCulture));
            o.Leaf("AbortOnError", 1, abortOnError.ToString(CultureInfo.InvariantCulture));
            string name = Tags.Where(t => t.Value == tag && t.Key != "ExecProcParameterRequest").Select(t => t.Key).FirstOrDefault();
            if (name == null)
            {
                r.Skip();
                o.Empty("MessageBody", 1);
            }
            else
            {
                o.Open("MessageBody", 1);
                o.Open(name, 2);
                DecodeBody(r, o, tag);
                o.Close(name, 2);
                o.Close("MessageBody", 1);
            }
            int crcStart = r.Position;
            ushort crc = (ushort)r.Unsigned();
            crc = (ushort)((crc << 8) | (crc >> 8));
            if (crc != Crc16(r.Data, begin, crcStart - begin))
                throw new FormatException("SML message CRC error");
            if (r.Byte() != 0x00)
                throw new FormatException("SML message without end");
            o.Leaf("CRC16", 1, crc.ToString(CultureInfo.InvariantCulture));
            o.Empty("EndOfSMlMessage", 1);
            o.Close("_SML_Message", 0);
            while (r.Position < r.Data.Length && r.Data[r.Position] == 0x00)
                r.Position++;
        }

        private static void DecodeBody(Reader r, XmlOut o, uint tag)
        {
            int d = 3;
            switch (tag)
            {
                case OpenRequest:
                    r.ExpectList(7);
                    r.Skip();
                    o.Octet("ClientId", d, r.Octet());
                    o.Octet("ReqFileId", d, r.Octet());
                    o.Octet("ServerId", d, r.Octet());
                    r.Skip();
                    o.Octet("PassWord", d, r.Octet());
                    r.Skip();
                    break;
                case OpenResponse:
                    r.ExpectList(6);
                    r.Skip();
                    o.Octet("ClientId", d, r.Octet());
                    o.Octet("ReqFileId", d, r.Octet());
                    o.Octet("ServerId", d, r.Octet());
                    DecodeTime(r, o, "RefTime", d);
                    r.Skip();
                    break;
                case CloseRequest:
                case CloseResponse:
                    r.Skip();
                    break;
                case GetProfilePackRequest:
                    r.ExpectList(9);
                    o.Octet("ServerId", d, r.Octet());
                    r.Skip();
                    o.Octet("PassWord", d, r.Octet());
                    r.Skip();
                    DecodeTime(r, o, "BeginTime", d);
                    DecodeTime(r, o, "EndTime", d);
                    DecodePath(r, o, d);
                    r.Skip();
                    r.Skip();
                    break;
                case GetProfilePackResponse:
                    DecodeProfilePack(r, o, d);
                    break;
                case GetProcParameterRequest:
                    r.ExpectList(5);
                    o.Octet("ServerId", d, r.Octet());
                    r.Skip();
                    o.Octet("PassWord", d, r.Octet());
                    DecodePath(r, o, d);
                    r.Skip();
                    break;
                case SetProcParameterRequest:
                    r.ExpectList(5);
                    o.Octet("ServerId", d, r.Octet());
                    r.Skip();
                    o.Octet("PassWord", d, r.Octet());
                    DecodePath(r, o, d);
                    DecodeTree(r, o, "ParameterTree", d);
                    break;
                case GetProcParameterResponse:
                case SetProcParameterResponse:
                    r.ExpectList(3);
                    o.Octet("ServerId", d, r.Octet());
                    DecodePath(r, o, d);
                    DecodeTree(r, o, "ParameterTree", d);
                    break;
                case AttentionResponse:
                    r.ExpectList(4);
                    o.Octet("ServerId", d, r.Octet());
                    o.Octet("AttentionNo", d, r.Octet());
                    r.Skip();
                    r.Skip();
                    break;
            }
        }

        private static void DecodeProfilePack(Reader r, XmlOut o, int d)
        {
            r.ExpectList(8);
            o.Octet("ServerId", d, r.Octet());
            DecodeTime(r, o, "ActTime", d);
            o.Leaf("RegPeriod", d, r.Unsigned().ToString(CultureInfo.InvariantCulture));
            DecodePath(r, o, d);

            int headers = r.List();
            o.Open("HeaderList", d);
            for (int i = 0; i < headers; i++)
            {
                r.ExpectList(3);
                o.Open("_SML_ProfObjHeaderEntry", d + 1);
                o.Octet("ObjName", d + 2, r.Octet());
                o.Leaf("SMLUnit", d + 2, r.Unsigned().ToString(CultureInfo.InvariantCulture));
                o.Leaf("Scaler", d + 2, r.Integer().ToString(CultureInfo.InvariantCulture));
                o.Close("_SML_ProfObjHeaderEntry", d + 1);
            }
            o.Close("HeaderList", d);

            int periods = r.List();
            o.Open("PeriodList", d);
            for (int i = 0; i < periods; i++)
            {
                r.ExpectList(4);
                o.Open("_SML_ProfObjPeriodEntry", d + 1);
                DecodeTime(r, o, "ValTime", d + 2);
                o.Leaf("Status", d + 2, r.Unsigned().ToString(CultureInfo.InvariantCulture));
                int values = r.List();
                o.Open("ValueList", d + 2);
                for (int j = 0; j < values; j++)
                {
                    r.ExpectList(2);
                    o.Open("_SML_ValueEntry", d + 3);
                    o.Open("Value", d + 4);
                    DecodeValue(r, o, d + 5, false);
                    o.Close("Value", d + 4);
                    o.Close("_SML_ValueEntry", d + 3);
                    r.Skip();
                }
                o.Close("ValueList", d + 2);
                o.Close("_SML_ProfObjPeriodEntry", d + 1);
                r.Skip();
            }
            o.Close("PeriodList", d);
            r.Skip();
            r.Skip();
        }

        private static void DecodePath(Reader r, XmlOut o, int d)
        {
            int count = r.List();
            o.Open("ParameterTreePath Qty=\"" + count + "\"", d);
            for (int i = 0; i < count; i++)
                o.Octet("_OctetString", d + 1, r.Octet() ?? new byte[0]);
            o.Close("ParameterTreePath", d);
        }

        private static void DecodeTree(Reader r, XmlOut o, string element, int d)
        {
            if (r.IsAbsent())
            {
                r.Skip();
                return;
            }

            r.ExpectList(3);
            o.Open(element, d);
            o.Octet("ParameterName", d + 1, r.Octet());
            if (r.IsAbsent())
                r.Skip();
            else
            {
                r.ExpectList(2);
                ulong kind = r.Unsigned();
                o.Open("ParameterValue", d + 1);
                if (kind == 1)
                {
                    o.Open("SMLValue", d + 2);
                    DecodeValue(r, o, d + 3, true);
                    o.Close("SMLValue", d + 2);
                }
                else if (kind == 2)
                {
                    r.ExpectList(5);
                    o.Open("SMLPeriodEntry", d + 2);
                    o.Octet("ObjName", d + 3, r.Octet());
                    o.Leaf("SMLUnit", d + 3, r.Unsigned().ToString(CultureInfo.InvariantCulture));
                    o.Leaf("Scaler", d + 3, r.Integer().ToString(CultureInfo.InvariantCulture));
                    o.Open("Value", d + 3);
                    DecodeValue(r, o, d + 4, false);
                    o.Close("Value", d + 3);
                    r.Skip();
                    o.Close("SMLPeriodEntry", d + 2);
                }
                else if (kind == 4)
                    DecodeTime(r, o, "SMLTime", d + 2);
                else
                    r.Skip();
                o.Close("ParameterValue", d + 1);
            }

            if (r.IsAbsent())
                r.Skip();
            else
            {
                int count = r.List();
                o.Open("ChildList Qty=\"" + count + "\"", d + 1);
                for (int i = 0; i < count; i++)
                    DecodeTree(r, o, "_SML_Tree", d + 2);
                o.Close("ChildList", d + 1);
            }
            o.Close(element, d);
        }

        private static void DecodeValue(Reader r, XmlOut o, int d, bool withBoolean)
        {
            switch (r.Type())
            {
                case 4:
                    bool value = r.Boolean();
                    if (withBoolean)
                        o.Leaf("BooleanValue", d, value ? "01" : "00");
                    break;
                case 5:
                    o.Leaf("IntegerValue", d, r.Integer().ToString(CultureInfo.InvariantCulture));
                    break;
                case 6:
                    o.Leaf("UnsignedValue", d, r.Unsigned().ToString(CultureInfo.InvariantCulture));
                    break;
                case 0:
                    o.Octet("OctetStringValue", d, r.Octet() ?? new byte[0]);
                    break;
                default:
                    r.Skip();
                    break;
            }
        }

        private static void DecodeTime(Reader r, XmlOut o, string element, int d)
        {
            if (r.IsAbsent())
            {
                r.Skip();
                return;
            }

            long secIndex;
            if (r.Type() == 7)
            {
                r.ExpectList(2);
                ulong kind = r.Unsigned();
                if (kind == 3)
                {
                    r.List();
                    secIndex = (long)r.Unsigned();
                    r.Skip();
                    r.Skip();
                }
                else
                    secIndex = (long)r.Unsigned();
            }
            else
                secIndex = (long)r.Unsigned();

            o.Open(element, d);
            o.Leaf("SecIndex", d + 1, secIndex.ToString(CultureInfo.InvariantCulture));
            o.Close(element, d);
        }

        #endregion

        #region helpers

        private static bool IsEscape(byte[] data, int i)
        {
            return i + 4 <= data.Length && data[i] == 0x1B && data[i + 1] == 0x1B && data[i + 2] == 0x1B && data[i + 3] == 0x1B;
        }

        /// <summary>
        /// CRC-16/X-25 (reflected polynomial 0x8408, init and xorout 0xFFFF)
        /// </summary>
        private static ushort Crc16(byte[] data, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0x8408 : crc >> 1);
            }
            return (ushort)~crc;
        }

        private static string ToHex(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 2);
            foreach (byte b in data)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        private static byte[] FromHex(string hex)
        {
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber);
            return data;
        }

        private static bool Printable(byte[] data)
        {
            return data.Length > 0 && data.All(b => b >= 0x20 && b <= 0x7E);
        }

        private class Writer
        {
            private readonly MemoryStream stream = new MemoryStream();

            public int Length { get { return (int)stream.Length; } }

            public byte[] ToArray() { return stream.ToArray(); }

            public void Byte(byte b) { stream.WriteByte(b); }

            public void Raw(byte[] data) { stream.Write(data, 0, data.Length); }

            public void Absent() { Byte(0x01); }

            public void List(int count) { TL(7, count, false); }

            public void Octet(byte[] data)
            {
                if (data == null)
                {
                    Absent();
                    return;
                }
                TL(0, data.Length, true);
                Raw(data);
            }

            public void Boolean(bool value)
            {
                Byte(0x42);
                Byte((byte)(value ? 1 : 0));
            }

            public void Unsigned(ulong value, int width)
            {
                if (width == 0)
                    width = value <= 0xFF ? 1 : value <= 0xFFFF ? 2 : value <= 0xFFFFFFFF ? 4 : 8;
                Number(6, value, width);
            }

            public void Integer(long value, int width)
            {
                if (width == 0)
                    width = value >= sbyte.MinValue && value <= sbyte.MaxValue ? 1
                        : value >= short.MinValue && value <= short.MaxValue ? 2
                        : value >= int.MinValue && value <= int.MaxValue ? 4 : 8;
                Number(5, (ulong)value, width);
            }

            private void Number(int type, ulong value, int width)
            {
                Byte((byte)((type << 4) | (width + 1)));
                for (int i = width - 1; i >= 0; i--)
                    Byte((byte)(value >> (8 * i)));
            }

            private void TL(int type, int length, bool countsItself)
            {
                int bytes = 1;
                int total = length + (countsItself ? 1 : 0);
                while (total >= (1 << (4 * bytes)))
                {
                    bytes++;
                    total = length + (countsItself ? bytes : 0);
                }
                for (int i = bytes - 1; i >= 0; i--)
                {
                    int nibble = (total >> (4 * i)) & 0x0F;
                    int more = i > 0 ? 0x80 : 0x00;
                    Byte((byte)(more | (i == bytes - 1 ? type << 4 : 0) | nibble));
                }
            }
        }

        private class Reader
        {
            public readonly byte[] Data;
            public int Position;

            public Reader(byte[] data) { Data = data; }

            public byte Byte()
            {
                if (Position >= Data.Length)
                    throw new FormatException("SML data too short");
                return Data[Position++];
            }

            public bool IsAbsent() { return Position < Data.Length && Data[Position] == 0x01; }

            public int Type() { return Position < Data.Length ? (Data[Position] >> 4) & 0x07 : -1; }

            private int ReadTL(out int type, out int tlLength)
            {
                byte b = Byte();
                type = (b >> 4) & 0x07;
                int length = b & 0x0F;
                tlLength = 1;
                while ((b & 0x80) != 0)
                {
                    b = Byte();
                    length = (length << 4) | (b & 0x0F);
                    tlLength++;
                }
                return length;
            }

            public int List()
            {
                int type, tl;
                int count = ReadTL(out type, out tl);
                if (type != 7)
                    throw new FormatException("SML list expected");
                return count;
            }

            public void ExpectList(int count)
            {
                if (List() != count)
                    throw new FormatException("SML list of " + count + " elements expected");
            }

            public byte[] Octet()
            {
                if (Position < Data.Length && Data[Position] == 0x00)
                    throw new FormatException("SML octet string expected");
                int type, tl;
                int length = ReadTL(out type, out tl) - tl;
                if (type != 0 || length < 0 || Position + length > Data.Length)
                    throw new FormatException("SML octet string expected");
                if (length == 0)
                    return null;
                byte[] data = new byte[length];
                Array.Copy(Data, Position, data, 0, length);
                Position += length;
                return data;
            }

            private ulong Raw(int expectedType)
            {
                int type, tl;
                int length = ReadTL(out type, out tl) - tl;
                if (type != expectedType || length < 1 || length > 8)
                    throw new FormatException("SML number expected");
                ulong value = 0;
                for (int i = 0; i < length; i++)
                    value = (value << 8) | Byte();
                if (expectedType == 5 && length < 8 && (value & (1UL << (8 * length - 1))) != 0)
                    value |= ulong.MaxValue << (8 * length);
                return value;
            }

            public ulong Unsigned() { return Raw(6); }

            public long Integer() { return (long)Raw(5); }

            public bool Boolean() { return Raw(4) != 0; }

            public void Skip()
            {
                int type, tl;
                int length = ReadTL(out type, out tl);
                if (type == 7)
                    for (int i = 0; i < length; i++)
                        Skip();
                else if (length > 0)
                    Position += length - tl;
            }
        }

        private class XmlOut
        {
            private readonly StringBuilder sb;

            public XmlOut(StringBuilder sb) { this.sb = sb; }

            private void Indent(int depth) { sb.Append(' ', 2 * depth); }

            public void Open(string element, int depth)
            {
                Indent(depth);
                sb.Append('<').Append(element).Append(">\r\n");
            }

            public void Close(string element, int depth)
            {
                Indent(depth);
                sb.Append("</").Append(element).Append(">\r\n");
            }

            public void Empty(string element, int depth)
            {
                Indent(depth);
                sb.Append('<').Append(element).Append(" />\r\n");
            }

            public void Leaf(string element, int depth, string value)
            {
                if (value == null)
                    return;
                Indent(depth);
                sb.Append('<').Append(element).Append(" Value=\"").Append(System.Security.SecurityElement.Escape(value)).Append("\" />\r\n");
            }

            /// <summary>
            /// octet string: printable text as \text, else 0x + hex; an absent optional field is left out
            /// </summary>
            public void Octet(string element, int depth, byte[] data)
            {
                if (data == null)
                    return;
                Leaf(element, depth, data.Length == 0 ? "" : Printable(data) ? "\\" + Encoding.ASCII.GetString(data) : "0x" + ToHex(data));
            }
        }

        #endregion
    }
}
