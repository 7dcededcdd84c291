/*
 * Drives the SML codec the way the program uses it. A builder makes request messages,
 * SerializeList turns them into XML, XMLToPDU encodes a frame, and PDUToXML plus DeserializeList
 * decode it again. The constructor fills the shared Settings singleton before each test, and the
 * round trips expect its Access server id and password to reach the frame. RoundTrip checks that
 * every frame decodes to an Open, one request and a Close, and that encoding the decoded XML again
 * gives the identical PDU. SetValue takes the parameter value out of the middle message, so tests
 * can check each value kind.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NorroRo.GUI;
using NorroRo.SML_Communication;
using NorroRo.Utilities;
using Xunit;

namespace NorroRo.Tests
{
    /// <summary>
    /// The SML codec as the program uses it: builders -> SerializeList -> XMLToPDU -> PDUToXML -> DeserializeList.
    /// </summary>
    public class SmlCodecTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so these settings are written again before
        /// each test runs.
        /// </summary>
        public SmlCodecTests()
        {
            Settings.Instance.ServerID_Entry = "";
            Settings.Instance.ServerID_Access = "0x0A0102030405";
            Settings.Instance.PW_Entry = "";
            Settings.Instance.PW_Access = "secret";
        }

        private static List<_SML_Message> RoundTrip(List<_SML_Message> request)
        {
            string pdu = SML_LibInterface.XMLToPDU(_SML_Message.SerializeList(request));
            string xml = SML_LibInterface.PDUToXML(pdu);
            // Encoding the decoded XML must give back the same PDU string, so decoding keeps
            // everything the encoder needs.
            Assert.Equal(pdu, SML_LibInterface.XMLToPDU(xml));
            List<_SML_Message> messages = _SML_Message.DeserializeList(xml);
            Assert.Equal(3, messages.Count);
            Assert.IsType<OpenRequest>(messages[0].MessageBody[0]);
            Assert.IsType<CloseRequest>(messages[2].MessageBody[0]);
            // The server id comes back unchanged from Settings, while the file id reads back as
            // the text \Q.
            Assert.Equal("0x0A0102030405", ((OpenRequest)messages[0].MessageBody[0]).ServerId.Value);
            Assert.Equal("\\Q", ((OpenRequest)messages[0].MessageBody[0]).ReqFileId.Value);
            return messages;
        }

        private static ParameterValue SetValue(List<_SML_Message> messages)
        {
            SetProcParameterRequest set = Assert.IsType<SetProcParameterRequest>(messages[1].MessageBody[0]);
            // The password set to secret in the constructor reads back with a leading backslash.
            Assert.Equal("\\secret", set.PassWord.Value);
            return set.ParameterTree.ParameterValue;
        }

        [Fact]
        public void GetRequestKeepsItsPathAndPassword()
        {
            List<_SML_Message> request = _SML_Message.Build_GetProcParameterRequest(new List<string> { "0x8181C7F201FF", "0x8181C7F20102" });
            string xml = SML_LibInterface.PDUToXML(SML_LibInterface.XMLToPDU(_SML_Message.SerializeList(request)));
            // Each requested path shows up as its own octet string element in the decoded XML, and
            // the first one is followed by a CRLF line break.
            Assert.Contains("<_OctetString Value=\"0x8181C7F201FF\" />\r\n", xml);
            Assert.Contains("<_OctetString Value=\"0x8181C7F20102\" />", xml);
            GetProcParameterRequest get = Assert.IsType<GetProcParameterRequest>(RoundTrip(request)[1].MessageBody[0]);
            Assert.Equal("\\secret", get.PassWord.Value);
            // The middle message carries transaction id 0x02. RoundTrip runs again here, so the
            // same built request is encoded twice.
            Assert.Equal("0x02", RoundTrip(request)[1].TransactionId.Value);
        }

        [Fact]
        public void SetRequestsCarryEachValueKind()
        {
            // Each line builds, round-trips and reads back one value, and the overload picked by
            // the argument's type decides the value kind. For example, UInt64 300 comes back as
            // UnsignedValue 300.
            Assert.Equal(300UL, SetValue(RoundTrip(_SML_Message.Build_SetProcParameterRequest("0x8181C7F402FF", (UInt64)300))).SMLValue.UnsignedValue.Value);
            Assert.Equal(-5L, SetValue(RoundTrip(_SML_Message.Build_SetProcParameterRequest("0x8181C7F402FF", (Int64)(-5)))).SMLValue.IntegerValue.Value);
            // A UInt16 1 comes back as a boolean value holding the text 01.
            Assert.Equal("01", SetValue(RoundTrip(_SML_Message.Build_SetProcParameterRequest("0x8181C7F402FF", (UInt16)1))).SMLValue.BooleanValue.Value);
            Assert.Equal("0x0201808080", SetValue(RoundTrip(_SML_Message.Build_SetProcParameterRequest("0x8181C7F10FFF", "0x0201808080"))).SMLValue.OctetStringValue.Value);
            // A text value that starts with a backslash and holds the XML characters <, & and "
            // must pass the XML step unchanged.
            Assert.Equal("\\AB<&\"c", SetValue(RoundTrip(_SML_Message.Build_SetProcParameterRequest("0x8181C7F10FFF", "\\AB<&\"c"))).SMLValue.OctetStringValue.Value);

            // The six-argument overload builds a period entry. After the round trip, its object
            // name, unit 56 and the Int64 -10 are checked.
            SMLPeriodEntry entry = SetValue(RoundTrip(_SML_Message.Build_SetProcParameterRequest("0x8181C7F201FF", "0x8181C7F20103", (Int64)(-10), "0x8181C7F20103", 0, 56))).SMLPeriodEntry;
            Assert.Equal("0x8181C7F20103", entry.ObjName.Value);
            Assert.Equal(56, entry.SMLUnit.Value);
            Assert.Equal(-10L, entry.Value.IntegerValue.Value);
            Assert.Equal(100UL, SetValue(RoundTrip(_SML_Message.Build_SetProcParameterRequest("0x8181C7F203FF", "0x8181C7F20301", (UInt64)100, "0x8181C7F20301", 0, 56))).SMLPeriodEntry.Value.UnsignedValue.Value);
        }

        [Fact]
        public void ChildListExecAndProfilePackRequests()
        {
            List<_SML_Message> messages = RoundTrip(_SML_Message.Build_SetProcParameterRequest("0x8181C7FA03FF",
                new List<string> { "0x8181C7FA0201", "0x8181C7FA0202" }, new List<UInt64> { 1, 600 }));
            ParameterTree tree = ((SetProcParameterRequest)messages[1].MessageBody[0]).ParameterTree;
            Assert.Equal(2, tree.ChildList.Count);
            Assert.Equal("0x8181C7FA0202", tree.ChildList[1].ParameterName.Value);
            Assert.Equal(600UL, tree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value);

            // The exec builder decodes as a SetProcParameterRequest whose tree carries only the
            // name and an empty child list.
            messages = RoundTrip(_SML_Message.Build_ExecProcParameterRequest("0x8181C7F403FF"));
            tree = ((SetProcParameterRequest)messages[1].MessageBody[0]).ParameterTree;
            Assert.Equal("0x8181C7F403FF", tree.ParameterName.Value);
            Assert.Empty(tree.ChildList);

            // Times outside the unsigned 32-bit range come back clamped: -20 becomes 0 and
            // 5000000000 becomes 4294967295.
            messages = RoundTrip(_SML_Message.Build_GetProfilePackRequest("0x8181C7F301FF", -20, 5000000000));
            GetProfilePackRequest pack = Assert.IsType<GetProfilePackRequest>(messages[1].MessageBody[0]);
            Assert.Equal(0L, pack.BeginTime.SecIndex.Value);
            Assert.Equal(4294967295L, pack.EndTime.SecIndex.Value);
        }

        [Fact]
        public void ListingRequestOfTheOptionsDialogRoundTripsByteForByte()
        {
            // The private const is read by reflection, and GetRawConstantValue returns its
            // literal. Decoding and then encoding that literal must reproduce it exactly.
            string pdu = (string)typeof(DlgOptions).GetField("IP_REQUEST_PDU", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
            Assert.Equal(pdu, SML_LibInterface.XMLToPDU(SML_LibInterface.PDUToXML(pdu)));
        }

        [Fact]
        public void EscapeSequenceInsideDataIsDoubledAndRestored()
        {
            // The data holds the four-byte 1B escape sequence, which SML transport doubles inside
            // a frame. The PDU must therefore show eight 1B bytes before 1A, and decoding must
            // restore the original four.
            List<_SML_Message> request = _SML_Message.Build_SetProcParameterRequest("0x8181C7F10FFF", "0x001B1B1B1B1A0000");
            string pdu = SML_LibInterface.XMLToPDU(_SML_Message.SerializeList(request));
            Assert.Contains("1B1B1B1B1B1B1B1B1A", pdu);
            Assert.Equal("0x001B1B1B1B1A0000", SetValue(_SML_Message.DeserializeList(SML_LibInterface.PDUToXML(pdu))).SMLValue.OctetStringValue.Value);
        }

        [Fact]
        public void FrameWithBrokenCrcIsRefused()
        {
            string pdu = SML_LibInterface.XMLToPDU(_SML_Message.SerializeList(_SML_Message.Build_GetProcParameterRequest("0x8181C78201FF")));
            // Switches the last hex digit between 0 and 1, so the trailing checksum no longer
            // matches the frame.
            string broken = pdu.Substring(0, pdu.Length - 1) + (pdu[pdu.Length - 1] == '0' ? "1" : "0");
            // Assert.Throws matches the exact type, so PDUToXML must throw a plain Exception both
            // for the bad checksum and for text that is no frame at all.
            Assert.Throws<Exception>(() => SML_LibInterface.PDUToXML(broken));
            Assert.Throws<Exception>(() => SML_LibInterface.PDUToXML("not a frame"));
        }
    }
}
