/*
 * Builds, serializes and parses SML messages as XML, mainly for parameter get, set, execute and
 * profile-pack exchanges. Each public Build_ method returns a list that begins with an open
 * request and ends with a close request. The request messages sit between them. All of these
 * messages draw their transaction ids from one static counter, which StartBuild resets to 1.
 * Serialize runs XmlSerializer and then reshapes its text through a series of string replacements.
 * Those replacements depend on exact indentation and CRLF line breaks. Deserialize reverses one id
 * quirk before handing the text back to XmlSerializer, and the list variants join or split several
 * messages around the closing root tag.
 */
namespace NorroRo.SML_Communication
{
    using NorroRo.Utilities;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using NorroRo;
    using NorroRo.Properties;

    /// <summary>
    /// One SML message: header values, a body list and trailer elements, laid out for
    /// XmlSerializer. Its static members assemble whole request sequences and convert them to and
    /// from text.
    /// </summary>
    public class _SML_Message
    {
        /// <summary>
        /// The Build_ methods always write this as "0x" plus hex digits. Deserialize replaces a
        /// value that begins with a backslash with 0x01.
        /// </summary>
        public TransactionId TransactionId = new TransactionId();
        public GroupNo GroupNo = new GroupNo();
        public AbortOnError AbortOnError = new AbortOnError();
        /// <summary>
        /// XmlSerializer only accepts SML_Body subtypes listed here, each written under its own
        /// element name. Adding a body type without a matching XmlArrayItem makes serialization
        /// fail with an InvalidOperationException.
        /// </summary>
        [XmlArray("MessageBody")]
        [XmlArrayItem("OpenRequest", typeof(OpenRequest))]
        [XmlArrayItem("OpenResponse", typeof(OpenResponse))]
        [XmlArrayItem("CloseRequest", typeof(CloseRequest))]
        [XmlArrayItem("CloseResponse", typeof(CloseResponse))]
        [XmlArrayItem("GetProcParameterRequest", typeof(GetProcParameterRequest))]
        [XmlArrayItem("SetProcParameterRequest", typeof(SetProcParameterRequest))]
        [XmlArrayItem("GetProcParameterResponse", typeof(GetProcParameterResponse))]
        [XmlArrayItem("SetProcParameterResponse", typeof(SetProcParameterResponse))]
        [XmlArrayItem("GetProfilePackRequest", typeof(GetProfilePackRequest))]
        [XmlArrayItem("GetProfilePackResponse", typeof(GetProfilePackResponse))]
        [XmlArrayItem("ExecProcParameterRequest", typeof(ExecProcParameterRequest))]
        [XmlArrayItem("AttentionResponse", typeof(AttentionResponse))]
        public List<SML_Body> MessageBody = new List<SML_Body>();
        public CRC16 CRC16 = new CRC16();
        public EndOfSMlMessage EndOfSMlMessage = new EndOfSMlMessage();

        /// <summary>
        /// Serialize puts this bare tag in place of the root tag that XmlSerializer generates,
        /// which carries namespace attributes. DeserializeList only accepts pieces that start with
        /// exactly this text.
        /// </summary>
        private const string SMLSTARTTAG = "<_SML_Message>";
        /// <summary>
        /// DeserializeList splits its input on this tag and then appends it back to each piece.
        /// </summary>
        private const string SMLENDTAG = "</_SML_Message>";
        
        /// <summary>
        /// Both tags include the CRLF and the eight-space indentation that XmlSerializer gives this
        /// depth. A TreePathStrings element nested at any other depth is not matched.
        /// </summary>
        private const string TREEPATHSTRINGS_STARTTAG = "\r\n        <TreePathStrings>";
        private const string TREEPATHSTRINGS_ENDTAG = "\r\n        </TreePathStrings>";
        private const string EMPTY_TREEPATHSTRINGS = "<TreePathStrings />";

        /// <summary>
        /// A tree path item at ten spaces of indentation is shifted to eight spaces once its
        /// TreePathStrings wrapper is removed, so it lines up as a direct child.
        /// </summary>
        private const string OCTETSTRINGWITHSPACES = "\r\n          <_OctetString";
        private const string OCTETSTRINGWITHOUTSPACES = "\r\n        <_OctetString";

        /// <summary>
        /// Empty child-list and zero-quantity elements are removed by Serialize, but only inside
        /// the TreePathStrings branch.
        /// </summary>
        private const string EMPTY_CHILDLIST = "<ChildList />";
        private const string CHILDLIST_WITHOUT_QTY = "<ChildList>";
        /// <summary>
        /// Serialize first writes the zero form as a placeholder and then rewrites it with the
        /// count read from the sibling ChildListQuantity element.
        /// </summary>
        private const string CHILDLIST_QTY = "<ChildList Qty=\"{0}\">";
        private const string CHILDLIST_QTY_ZERO = "<ChildList Qty=\"0\">";
        private const string CHILDLIST_EMPTY_QTY = "<ChildListQuantity>0</ChildListQuantity>";

        private const string CHILDLIST_QTY_STARTTAG = "<ChildListQuantity>";
        private const string CHILDLIST_QTY_ENDTAG = "</ChildListQuantity>";

        /// <summary>
        /// Opening text of a TransactionId whose value begins with a backslash. Deserialize
        /// replaces the rest of that line with TRANSACTIONID_TAG_DEFAULT.
        /// </summary>
        private const string TRANSACTIONID_TAG_FAULTY_OPEN = "<TransactionId Value=\"\\";
        private const string TRANSACTIONID_TAG_DEFAULT = "<TransactionId Value=\"0x01\" />";

        /// <summary>
        /// Prefix for every transaction id the builders produce. For example, a counter value of 2
        /// with "X2" gives "0x02".
        /// </summary>
        private const string HEXSTART = "0x";

        /// <summary>
        /// Longest run of trailing spaces that the blank-line cleanup in Serialize removes before a
        /// line break.
        /// </summary>
        private const int BLANKLINE_INDENT_MAX = 10;

        /// <summary>
        /// Numbers the messages of one build in the order they are created. StartBuild sets it to
        /// 1, and each Build_/prepare step that assigns an id increments it. It is static, so every
        /// build in the process shares it.
        /// </summary>
        [XmlIgnore]
        private static int transactionID;

        #region Static SML-Build functions
        /// <summary>
        /// Produces the text form of one message. The text is XmlSerializer output with the
        /// declaration and root attributes removed, tree path items flattened, empty elements
        /// dropped, and child counts moved into a Qty attribute on ChildList.
        /// </summary>
        public static string Serialize(_SML_Message msg)
        {
            StringWriter stringWriter = new StringWriter();
            // Makes the serializer write CRLF line breaks, which all the "\r\n"-prefixed constants
            // are matched against.
            stringWriter.NewLine = "\r\n";
            XmlSerializer serializer = new XmlSerializer(typeof(_SML_Message));
            serializer.Serialize(stringWriter, msg);
            string xmlPart = stringWriter.ToString();
            // Drops the first line, the XML declaration, together with its line break.
            xmlPart = xmlPart.Substring(xmlPart.IndexOf("\r\n") + "\r\n".Length);
            // Drops the generated root start tag up to, but not including, the next line break.
            // This also discards its xmlns attributes.
            xmlPart = xmlPart.Substring(xmlPart.IndexOf("\r\n"));
            // Puts the plain root tag back, so the output starts "<_SML_Message>" followed by the
            // first child line.
            xmlPart = xmlPart.Insert(0, SMLSTARTTAG);

            // Removes Dummy placeholder elements found at six-space indentation, together with the
            // line break before them.
            xmlPart = xmlPart.Replace("\r\n      <Dummy />", "");
            
            // All of the cleanup in this block runs only when a TreePathStrings element appears at
            // eight-space indentation. A message without a tree path, such as an open or close
            // request, keeps its empty elements and blank lines.
            if (xmlPart.IndexOf(TREEPATHSTRINGS_STARTTAG) >= 0)
            {
                // Takes the text from the first TreePathStrings start tag up to its end tag,
                // without the end tag. Only this first block is flattened.
                string parent = xmlPart.Substring(xmlPart.IndexOf(TREEPATHSTRINGS_STARTTAG), xmlPart.IndexOf(TREEPATHSTRINGS_ENDTAG) - xmlPart.IndexOf(TREEPATHSTRINGS_STARTTAG));
                string child = parent;
                child = child.Replace(OCTETSTRINGWITHSPACES, OCTETSTRINGWITHOUTSPACES);
                child = child.Replace(TREEPATHSTRINGS_STARTTAG, "");
                // Swaps the flattened text into place, so the _OctetString items become direct
                // children of the enclosing path element. The following steps remove the leftover
                // end tag and the empty elements.
                xmlPart = xmlPart.Replace(parent, child);
                xmlPart = xmlPart.Replace(TREEPATHSTRINGS_ENDTAG, "");
                xmlPart = xmlPart.Replace(EMPTY_TREEPATHSTRINGS, "");
                xmlPart = xmlPart.Replace(EMPTY_CHILDLIST, "");
                xmlPart = xmlPart.Replace(CHILDLIST_EMPTY_QTY, "");
                // Renames every occurrence of this text. As a result, an ExecProcParameterRequest
                // body goes out under the SetProcParameterRequest element name.
                xmlPart = xmlPart.Replace("ExecProcParameterRequest", "SetProcParameterRequest");
                // Uses Environment.NewLine, so it matches CRLF pairs only where that is the
                // platform line break.
                xmlPart = xmlPart.Replace(Environment.NewLine + Environment.NewLine, "");

                // Removes runs of i spaces followed by a line break, from 10 spaces down to 1.
                // Going longest first removes a whole whitespace-only line in one match. If the
                // single-space form ran first, it would strip one space and the break and leave
                // the remaining spaces stuck to the next line.
                for (int i = BLANKLINE_INDENT_MAX; i >= 1; i--)
                {
                    string replace = "";

                    for (int j = 1; j <= i; j++)
                        replace += " ";

                    replace += Environment.NewLine;

                    xmlPart = xmlPart.Replace(replace, "");
                }
            }

            int ind = 0;
            string s = "";

            // Each pass handles the first ChildList start tag that has no attributes. The loop
            // ends once none are left, because each pass turns one such tag into one that has a
            // Qty attribute.
            while (xmlPart.IndexOf(CHILDLIST_WITHOUT_QTY) != -1)
            {
                ind = xmlPart.IndexOf(CHILDLIST_WITHOUT_QTY);
                xmlPart = xmlPart.Remove(ind, CHILDLIST_WITHOUT_QTY.Length);
                // Writes a Qty="0" placeholder, which the next steps use as a marker to find this
                // tag's line.
                xmlPart = xmlPart.Insert(ind, String.Format(CHILDLIST_QTY, 0));
                // Takes the text from the last line break before the first placeholder onward. The
                // next line cuts this down to the line break plus indentation in front of
                // ChildList.
                s = xmlPart.Substring(xmlPart.Substring(0, xmlPart.IndexOf(CHILDLIST_QTY_ZERO)).LastIndexOf(Environment.NewLine));
                s = s.Substring(0, s.IndexOf(CHILDLIST_QTY_ZERO));
                // Finds the first ChildListQuantity element at the same indentation. If none
                // exists, ind is -1 and the next Substring throws ArgumentOutOfRangeException.
                ind = xmlPart.IndexOf(s + CHILDLIST_QTY_STARTTAG);
                s = xmlPart.Substring(ind);
                // Keeps the quantity line up to its end tag. For example, "\r\n
                // <ChildListQuantity>3" leaves "3" after the last '>'.
                s = s.Substring(0, s.IndexOf(CHILDLIST_QTY_ENDTAG));
                // Replaces every Qty="0" placeholder with the count read above. With a count of 3
                // the tag becomes <ChildList Qty="3">.
                xmlPart = xmlPart.Replace(CHILDLIST_QTY_ZERO, String.Format(CHILDLIST_QTY, s.Substring(s.LastIndexOf(">") + 1)));
                // Removes the quantity element, including its leading line break, so its whole
                // line disappears. The range removed is the kept text plus the length of the end
                // tag.
                xmlPart = xmlPart.Remove(ind, s.Length + CHILDLIST_QTY_ENDTAG.Length);
            }
            
            return xmlPart;
        }

        /// <summary>
        /// Joins the serialized messages with a blank line between each pair, in list order. An
        /// empty list returns an empty string.
        /// </summary>
        public static string SerializeList(List<_SML_Message> messages)
        {
            string msgs = "";

            foreach (_SML_Message msg in messages)
            {
                msgs += Serialize(msg);
                msgs += Environment.NewLine;
                msgs += Environment.NewLine;
            }

            // Strips the line breaks left after the last message.
            msgs = msgs.Trim();
            return msgs;
        }

        /// <summary>
        /// Parses text in the shape that Serialize writes. XmlSerializer does not need the root
        /// namespace attributes that Serialize removed.
        /// </summary>
        public static _SML_Message Deserialize(string xml)
        {
            // A TransactionId whose value starts with a backslash is replaced with the fixed value
            // 0x01 before parsing.
            if(xml.IndexOf(TRANSACTIONID_TAG_FAULTY_OPEN) != -1)
            {
                // Takes the text from that tag up to the next line break. The tag therefore needs
                // a line break after it; otherwise the length is -1 and Substring throws. Replace
                // then rewrites every identical copy of that text.
                string sub = xml.Substring(xml.IndexOf(TRANSACTIONID_TAG_FAULTY_OPEN), xml.Substring(xml.IndexOf(TRANSACTIONID_TAG_FAULTY_OPEN)).IndexOf(Environment.NewLine));
                xml = xml.Replace(sub, TRANSACTIONID_TAG_DEFAULT);
            }

            StringReader stringReader = new StringReader(xml);
            XmlSerializer serializer = new XmlSerializer(typeof(_SML_Message));
            return (_SML_Message)serializer.Deserialize(stringReader);
        }

        /// <summary>
        /// Splits text produced by SerializeList back into messages, in order.
        /// </summary>
        public static List<_SML_Message> DeserializeList(string xml)
        {
            List<string> separator = new List<string>();
            List<string> sml = new List<string>();
            List<_SML_Message> msgs = new List<_SML_Message>();

            separator.Add(SMLENDTAG);
            // Splitting on the closing root tag leaves one piece per message plus whatever follows
            // the last tag. For example, "A</_SML_Message>\r\n\r\nB</_SML_Message>" gives "A",
            // "\r\n\r\nB" and "".
            sml = xml.Split(separator.ToArray(), StringSplitOptions.None).ToList();

            for (int i = 0; i < sml.Count; i++)
            {
                // Puts the removed closing tag back and trims the surrounding whitespace. The
                // empty last piece becomes just the closing tag and is skipped by the start-tag
                // test.
                sml[i] += SMLENDTAG;
                sml[i] = sml[i].Trim();

                // Only pieces that begin with the bare root tag are parsed. Text in front of a
                // message, or a root tag that has attributes, causes that piece to be skipped.
                if (sml[i].StartsWith(SMLSTARTTAG))
                    msgs.Add(Deserialize(sml[i]));
            }
            
            return msgs;
        }

        /// <summary>
        /// Restarts transaction numbering. Every public list builder calls it, directly or through
        /// prepareSetRequest, before it adds its open request, so that request always gets 0x01.
        /// </summary>
        private static void StartBuild()
        {
            transactionID = 1;
        }

        /// <summary>
        /// Builds the open request that starts each sequence, under group 1, using the next counter
        /// id. It prefers the entry server id and entry password from Settings and falls back to
        /// the access server id when the entry id is an empty string.
        /// </summary>
        public static _SML_Message Build_OpenRequest()
        {
            _SML_Message msg = new _SML_Message();
            msg.AbortOnError.Value = 255;
            // "X2" pads to at least two digits. For example, 1 becomes "0x01", 255 becomes "0xFF"
            // and 256 becomes "0x100".
            msg.TransactionId.Value = HEXSTART + transactionID.ToString("X2");
            transactionID++;
            msg.GroupNo.Value = 1;

            OpenRequest open = new OpenRequest();
            open.ClientId.Value = "0x010203040506";

            // A null ServerID_Entry is not equal to "", so it is used as it is.
            if (NorroRo.Utilities.Settings.Instance.ServerID_Entry != "")
                open.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Entry;
            else
                open.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Access;

            // The password is sent with a leading backslash. Setting it to null removes the
            // element from the XmlSerializer output.
            if (NorroRo.Utilities.Settings.Instance.PW_Entry != "")
                open.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Entry;
            else
                open.PassWord = null;

            open.ReqFileId.Value = @"\Q";

            msg.MessageBody.Add(open);

            return msg;
        }

        /// <summary>
        /// Same open request, but the id comes from the caller as four hex digits, for example 5
        /// becomes "0x0005". The shared counter is neither read nor changed.
        /// </summary>
        public static _SML_Message Build_OpenRequest(int transactionNumber)
        {
            _SML_Message msg = new _SML_Message();
            msg.AbortOnError.Value = 255;
            msg.TransactionId.Value = HEXSTART + transactionNumber.ToString("X4");
            msg.GroupNo.Value = 1;

            OpenRequest open = new OpenRequest();
            open.ClientId.Value = "0x010203040506";

            if (NorroRo.Utilities.Settings.Instance.ServerID_Entry != "")
                open.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Entry;
            else
                open.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Access;

            if (NorroRo.Utilities.Settings.Instance.PW_Entry != "")
                open.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Entry;
            else
                open.PassWord = null;

            open.ReqFileId.Value = @"\Q";

            msg.MessageBody.Add(open);

            return msg;
        }

        /// <summary>
        /// Returns open, execute and close messages with ids 0x01, 0x02 and 0x03. The execute body
        /// carries a one-level path and a tree named by the same object code.
        /// </summary>
        public static List<_SML_Message> Build_ExecProcParameterRequest(string objectCode)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            StartBuild();
            messageList.Add(Build_OpenRequest());

            _SML_Message msg = new _SML_Message();
            msg.AbortOnError.Value = 255;
            msg.TransactionId.Value = HEXSTART + transactionID.ToString("X2");
            transactionID++;
            // The request messages between open (group 1) and close (group 3) use group 2.
            msg.GroupNo.Value = 2;

            ExecProcParameterRequest execCommand = new ExecProcParameterRequest();

            execCommand.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Access;

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                execCommand.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                execCommand.PassWord = null;

            execCommand.ParameterTreePath.Qty = 1;

            _OctetString temp = new _OctetString();
            temp.Value = objectCode;

            execCommand.ParameterTreePath.TreePathStrings.Add(temp);

            execCommand.ParameterTree.ParameterName.Value = objectCode;

            msg.MessageBody = new List<SML_Body>();
            msg.MessageBody.Add(execCommand);

            messageList.Add(msg);

            messageList.Add(Build_CloseRequest());

            return messageList;
        }

        /// <summary>
        /// Writes an unsigned value to the parameter at a one-level path. prepareSetRequest has
        /// already added open, set and close to the list. The request is filled in after that,
        /// which works because the list holds a reference to the same objects.
        /// </summary>
        public static List<_SML_Message> Build_SetProcParameterRequest(string obisCode, UInt64 value)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            _SML_Message setMessage = new _SML_Message();
            SetProcParameterRequest setRequest = new SetProcParameterRequest();

            prepareSetRequest(messageList, setMessage, setRequest, obisCode);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequest.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequest.PassWord = null;

            // Exactly one value member is kept, and the others are nulled so XmlSerializer leaves
            // them out.
            setRequest.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value = value;
            setRequest.ParameterTree.ParameterValue.SMLValue.BooleanValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.IntegerValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.OctetStringValue = null;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequest.ParameterTree.ParameterValue.SMLTime = null;

            return messageList;
        }

        /// <summary>
        /// The UInt16 value goes into BooleanValue as text with at least two digits. For example, 7
        /// becomes "07" and 123 stays "123".
        /// </summary>
        public static List<_SML_Message> Build_SetProcParameterRequest(string obisCode, UInt16 value)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            _SML_Message setMessage = new _SML_Message();
            SetProcParameterRequest setRequest = new SetProcParameterRequest();

            prepareSetRequest(messageList, setMessage, setRequest, obisCode);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequest.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequest.PassWord = null;

            setRequest.ParameterTree.ParameterValue.SMLValue.UnsignedValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.BooleanValue.Value = String.Format("{0:d2}", value);
            setRequest.ParameterTree.ParameterValue.SMLValue.IntegerValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.OctetStringValue = null;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequest.ParameterTree.ParameterValue.SMLTime = null;

            return messageList;
        }

        /// <summary>
        /// Same as the unsigned form, but the value is held in IntegerValue.
        /// </summary>
        public static List<_SML_Message> Build_SetProcParameterRequest(string obisCode, Int64 value)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            _SML_Message setMessage = new _SML_Message();
            SetProcParameterRequest setRequest = new SetProcParameterRequest();

            prepareSetRequest(messageList, setMessage, setRequest, obisCode);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequest.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequest.PassWord = null;

            setRequest.ParameterTree.ParameterValue.SMLValue.UnsignedValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.BooleanValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.IntegerValue.Value = value;
            setRequest.ParameterTree.ParameterValue.SMLValue.OctetStringValue = null;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequest.ParameterTree.ParameterValue.SMLTime = null;

            return messageList;
        }

        /// <summary>
        /// Same one-level set, with the value held as an octet string.
        /// </summary>
        public static List<_SML_Message> Build_SetProcParameterRequest(string obisCode, string value)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            _SML_Message setMessage = new _SML_Message();
            SetProcParameterRequest setRequest = new SetProcParameterRequest();

            prepareSetRequest(messageList, setMessage, setRequest, obisCode);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequest.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequest.PassWord = null;

            setRequest.ParameterTree.ParameterValue.SMLValue.UnsignedValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.BooleanValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.IntegerValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.OctetStringValue.Value = value;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequest.ParameterTree.ParameterValue.SMLTime = null;

            return messageList;
        }

        /// <summary>
        /// Sets several named unsigned children under one parameter. The values list needs at least
        /// names.Count entries, because values[i] is read for each name.
        /// </summary>
        public static List<_SML_Message> Build_SetProcParameterRequest(string obisCode, List<string> names, List<UInt64> values)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            _SML_Message setMessage = new _SML_Message();
            SetProcParameterRequest setRequest = new SetProcParameterRequest();

            prepareSetRequest(messageList, setMessage, setRequest, obisCode);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequest.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequest.PassWord = null;

            // Serialize turns this count into the Qty attribute of ChildList and then removes this
            // element.
            setRequest.ParameterTree.ChildListQuantity = names.Count;

            for (int i = 0; i < names.Count; i++)
            {
                _SML_Tree item = new _SML_Tree();
                // Leaf entries have no child list of their own.
                item.ChildList = null;
                item.ParameterName.Value = names[i];
                item.ParameterValue.SMLValue.UnsignedValue.Value = values[i];
                item.ParameterValue.SMLValue.BooleanValue = null;
                item.ParameterValue.SMLValue.IntegerValue = null;
                item.ParameterValue.SMLValue.OctetStringValue = null;
                item.ParameterValue.SMLPeriodEntry = null;
                item.ParameterValue.SMLTime = null;
                setRequest.ParameterTree.ChildList.Add(item);
            }

            // The root tree keeps only its name and its children, without a value of its own.
            setRequest.ParameterTree.ParameterValue = null;

            return messageList;
        }

        /// <summary>
        /// Writes an unsigned value through a two-level path (parent, child). The tree is named by
        /// the child code.
        /// </summary>
        public static List<_SML_Message> Build_SetProcParameterRequest(string obisCodeParent, string obisCodeChild, UInt64 value)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            _SML_Message setMessage = new _SML_Message();
            SetProcParameterRequest setRequest = new SetProcParameterRequest();

            prepareSetRequest(messageList, setMessage, setRequest, obisCodeParent, obisCodeChild);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequest.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequest.PassWord = null;

            setRequest.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value = value;
            setRequest.ParameterTree.ParameterValue.SMLValue.BooleanValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.IntegerValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.OctetStringValue = null;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequest.ParameterTree.ParameterValue.SMLTime = null;

            return messageList;
        }

        /// <summary>
        /// Two-level set with an octet-string value.
        /// </summary>
        public static List<_SML_Message> Build_SetProcParameterRequest(string obisCodeParent, string obisCodeChild, string value)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            _SML_Message setMessage = new _SML_Message();
            SetProcParameterRequest setRequest = new SetProcParameterRequest();

            prepareSetRequest(messageList, setMessage, setRequest, obisCodeParent, obisCodeChild);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequest.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequest.PassWord = null;

            setRequest.ParameterTree.ParameterValue.SMLValue.BooleanValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.UnsignedValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.IntegerValue = null;
            setRequest.ParameterTree.ParameterValue.SMLValue.OctetStringValue.Value = value;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequest.ParameterTree.ParameterValue.SMLTime = null;

            return messageList;
        }

        /// <summary>
        /// Two-level set whose value is a period entry holding the object name, scaler and unit.
        /// The plain SMLValue is nulled so only the period entry is sent.
        /// </summary>
        public static List<_SML_Message> Build_SetProcParameterRequest(string obisCodeParent, string obisCodeChild, UInt64 value, string objName, int Scaler, int unit)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            _SML_Message setMessage = new _SML_Message();
            SetProcParameterRequest setRequest = new SetProcParameterRequest();

            prepareSetRequest(messageList, setMessage, setRequest, obisCodeParent, obisCodeChild);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequest.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequest.PassWord = null;

            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.Value.UnsignedValue.Value = value;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.Value.IntegerValue = null;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.Value.OctetStringValue = null;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.ObjName.Value = objName;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.Scaler.Value = Scaler;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.SMLUnit.Value = unit;
            setRequest.ParameterTree.ParameterValue.SMLValue = null;
            setRequest.ParameterTree.ParameterValue.SMLTime = null;

            return messageList;
        }

        /// <summary>
        /// Same as the unsigned period-entry form, but the value is held in IntegerValue.
        /// </summary>
        public static List<_SML_Message> Build_SetProcParameterRequest(string obisCodeParent, string obisCodeChild, Int64 value, string objName, int Scaler, int unit)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            _SML_Message setMessage = new _SML_Message();
            SetProcParameterRequest setRequest = new SetProcParameterRequest();

            prepareSetRequest(messageList, setMessage, setRequest, obisCodeParent, obisCodeChild);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequest.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequest.PassWord = null;

            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value = value;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.Value.UnsignedValue = null;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.Value.OctetStringValue = null;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.ObjName.Value = objName;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.Scaler.Value = Scaler;
            setRequest.ParameterTree.ParameterValue.SMLPeriodEntry.SMLUnit.Value = unit;
            setRequest.ParameterTree.ParameterValue.SMLValue = null;
            setRequest.ParameterTree.ParameterValue.SMLTime = null;

            return messageList;
        }

        /// <summary>
        /// Sets one period entry per child under a one-level parent. The values, scalers and
        /// SMLUnits lists each need at least obisCodesChildren.Count entries.
        /// </summary>
        public static List<_SML_Message> Build_SetProcParameterRequest(string obisCodeParent, List<string> obisCodesChildren, List<Int64> values, List<int> scalers, List<int> SMLUnits)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            _SML_Message setMessage = new _SML_Message();
            SetProcParameterRequest setRequest = new SetProcParameterRequest();

            prepareSetRequest(messageList, setMessage, setRequest, obisCodeParent, obisCodesChildren);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequest.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequest.PassWord = null;

            // messageList[1] is the set message, because prepareSetRequest placed the open request
            // at index 0. Its first body is the setRequest passed in, whose child items have only
            // SMLPeriodEntry left to fill.
            for (int i = 0; i < ((SetProcParameterRequest)messageList[1].MessageBody[0]).ParameterTree.ChildList.Count; i++)
            {
                ((SetProcParameterRequest)messageList[1].MessageBody[0]).ParameterTree.ChildList[i].ParameterValue.SMLPeriodEntry.ObjName.Value = obisCodesChildren[i];
                ((SetProcParameterRequest)messageList[1].MessageBody[0]).ParameterTree.ChildList[i].ParameterValue.SMLPeriodEntry.Scaler.Value = scalers[i];
                ((SetProcParameterRequest)messageList[1].MessageBody[0]).ParameterTree.ChildList[i].ParameterValue.SMLPeriodEntry.SMLUnit.Value = SMLUnits[i];
                ((SetProcParameterRequest)messageList[1].MessageBody[0]).ParameterTree.ChildList[i].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value = values[i];
                ((SetProcParameterRequest)messageList[1].MessageBody[0]).ParameterTree.ChildList[i].ParameterValue.SMLPeriodEntry.Value.OctetStringValue = null;
                ((SetProcParameterRequest)messageList[1].MessageBody[0]).ParameterTree.ChildList[i].ParameterValue.SMLPeriodEntry.Value.UnsignedValue = null;
            }

            return messageList;
        }
        
        /// <summary>
        /// Writes the mapping entries for two field devices in one sequence. The first list goes to
        /// device 0 and the second to device 1. Each entry adds six set messages between a single
        /// open and close, so two empty lists give just open (0x01) and close (0x02).
        /// </summary>
        public static List<_SML_Message> Build_SetFieldDeviceMappingMessage(List<DeviceMappingEntry> fieldDeviceEntries1, List<DeviceMappingEntry> fieldDeviceEntries2)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            StartBuild();
            messageList.Add(Build_OpenRequest());

            for (int i = 0; i < fieldDeviceEntries1.Count; i++)
                prepareSetFieldDeviceMappingEntry(messageList, 0, i, fieldDeviceEntries1[i]);

            for (int i = 0; i < fieldDeviceEntries2.Count; i++)
                prepareSetFieldDeviceMappingEntry(messageList, 1, i, fieldDeviceEntries2[i]);

            messageList.Add(Build_CloseRequest());

            return messageList;
        }

        /// <summary>
        /// Adds six three-level set messages for one entry: five unsigned values, and the factor as
        /// an integer. Ids are assigned while each message is prepared and added straight away, so
        /// they rise in list order. For example, one entry alone gives 0x02 to 0x07, and close then
        /// gets 0x08.
        /// </summary>
        private static void prepareSetFieldDeviceMappingEntry(List<_SML_Message> messageList, int fieldDeviceID, int fieldDeviceIndex, DeviceMappingEntry entry)
        {
            // The device id and the entry index fill the resource templates as two hex digits. For
            // example, index 10 becomes "0A".
            string fieldDevice_OBIS = String.Format(Resources.node_r_modbus_DeviceMapping_OBIS, fieldDeviceID.ToString("X2"));
            string fieldDeviceIndex_OBIS = String.Format(Resources.node_r_modbus_DeviceMapping_Index_OBIS, fieldDeviceIndex.ToString("X2"));
            
            _SML_Message setMessageModbusGCUAddress = new _SML_Message();
            SetProcParameterRequest setRequestModbusGCUAddress = new SetProcParameterRequest();

            // This overload neither resets the counter nor adds open and close messages, and
            // leaves adding the message to the list to this method.
            prepareSetRequest(setMessageModbusGCUAddress, setRequestModbusGCUAddress, fieldDevice_OBIS, fieldDeviceIndex_OBIS, Resources.node_r_modbus_DeviceMapping_Index_ModbusGCUAddress_OBIS);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequestModbusGCUAddress.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequestModbusGCUAddress.PassWord = null;

            setRequestModbusGCUAddress.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value = entry.ModbusGCUAddress;
            setRequestModbusGCUAddress.ParameterTree.ParameterValue.SMLValue.IntegerValue = null;
            setRequestModbusGCUAddress.ParameterTree.ParameterValue.SMLValue.OctetStringValue = null;
            setRequestModbusGCUAddress.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequestModbusGCUAddress.ParameterTree.ParameterValue.SMLTime = null;

            messageList.Add(setMessageModbusGCUAddress);

            _SML_Message setMessageModbusAddress = new _SML_Message();
            SetProcParameterRequest setRequestModbusAddress = new SetProcParameterRequest();

            prepareSetRequest(setMessageModbusAddress, setRequestModbusAddress, fieldDevice_OBIS, fieldDeviceIndex_OBIS, Resources.node_r_modbus_DeviceMapping_Index_ModbusFieldDeviceAddress_OBIS);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequestModbusAddress.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequestModbusAddress.PassWord = null;

            setRequestModbusAddress.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value = entry.ModbusFieldDeviceAddress;
            setRequestModbusAddress.ParameterTree.ParameterValue.SMLValue.IntegerValue = null;
            setRequestModbusAddress.ParameterTree.ParameterValue.SMLValue.OctetStringValue = null;
            setRequestModbusAddress.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequestModbusAddress.ParameterTree.ParameterValue.SMLTime = null;

            messageList.Add(setMessageModbusAddress);

            _SML_Message setMessageNumberOfBits = new _SML_Message();
            SetProcParameterRequest setRequestNumberOfBits = new SetProcParameterRequest();

            prepareSetRequest(setMessageNumberOfBits, setRequestNumberOfBits, fieldDevice_OBIS, fieldDeviceIndex_OBIS, Resources.node_r_modbus_DeviceMapping_Index_NumberOfBits_OBIS);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequestNumberOfBits.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequestNumberOfBits.PassWord = null;

            setRequestNumberOfBits.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value = entry.NumberOfBits;
            setRequestNumberOfBits.ParameterTree.ParameterValue.SMLValue.IntegerValue = null;
            setRequestNumberOfBits.ParameterTree.ParameterValue.SMLValue.OctetStringValue = null;
            setRequestNumberOfBits.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequestNumberOfBits.ParameterTree.ParameterValue.SMLTime = null;

            messageList.Add(setMessageNumberOfBits);

            _SML_Message setMessageDataType = new _SML_Message();
            SetProcParameterRequest setRequestDataType = new SetProcParameterRequest();

            prepareSetRequest(setMessageDataType, setRequestDataType, fieldDevice_OBIS, fieldDeviceIndex_OBIS, Resources.node_r_modbus_DeviceMapping_Index_DataType_OBIS);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequestDataType.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequestDataType.PassWord = null;

            setRequestDataType.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value = entry.DataType;
            setRequestDataType.ParameterTree.ParameterValue.SMLValue.IntegerValue = null;
            setRequestDataType.ParameterTree.ParameterValue.SMLValue.OctetStringValue = null;
            setRequestDataType.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequestDataType.ParameterTree.ParameterValue.SMLTime = null;

            messageList.Add(setMessageDataType);

            _SML_Message setMessageModbusTable = new _SML_Message();
            SetProcParameterRequest setRequestModbusTable = new SetProcParameterRequest();

            prepareSetRequest(setMessageModbusTable, setRequestModbusTable, fieldDevice_OBIS, fieldDeviceIndex_OBIS, Resources.node_r_modbus_DeviceMapping_Index_ModbusTable_OBIS);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequestModbusTable.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequestModbusTable.PassWord = null;

            setRequestModbusTable.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value = entry.ModbusTable;
            setRequestModbusTable.ParameterTree.ParameterValue.SMLValue.IntegerValue = null;
            setRequestModbusTable.ParameterTree.ParameterValue.SMLValue.OctetStringValue = null;
            setRequestModbusTable.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequestModbusTable.ParameterTree.ParameterValue.SMLTime = null;

            messageList.Add(setMessageModbusTable);

            _SML_Message setMessageFactor = new _SML_Message();
            SetProcParameterRequest setRequestFactor = new SetProcParameterRequest();

            prepareSetRequest(setMessageFactor, setRequestFactor, fieldDevice_OBIS, fieldDeviceIndex_OBIS, Resources.node_r_modbus_DeviceMapping_Index_Factor_OBIS);

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                setRequestFactor.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                setRequestFactor.PassWord = null;

            // Factor is the only field sent as a signed integer. Its unsigned member is nulled
            // instead.
            setRequestFactor.ParameterTree.ParameterValue.SMLValue.UnsignedValue = null;
            setRequestFactor.ParameterTree.ParameterValue.SMLValue.IntegerValue.Value = entry.Factor;
            setRequestFactor.ParameterTree.ParameterValue.SMLValue.OctetStringValue = null;
            setRequestFactor.ParameterTree.ParameterValue.SMLPeriodEntry = null;
            setRequestFactor.ParameterTree.ParameterValue.SMLTime = null;

            messageList.Add(setMessageFactor);
        }

        /// <summary>
        /// Adds the open request, then a set message for the parent with one child per code, then
        /// the close request, giving ids 0x01, 0x02 and 0x03. The parent has no value of its own.
        /// </summary>
        private static void prepareSetRequest(List<_SML_Message> messageList, _SML_Message setMessage, SetProcParameterRequest setRequest, string obisCodeParent, List<string> obisCodesChildren)
        {
            StartBuild();
            messageList.Add(Build_OpenRequest());

            setMessage.AbortOnError.Value = 255;
            setMessage.TransactionId.Value = HEXSTART + transactionID.ToString("X2");
            transactionID++;
            setMessage.GroupNo.Value = 2;

            setRequest.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Access;
            setRequest.ParameterTreePath.Qty = 1;
            
            _OctetString temp = new _OctetString();
            temp.Value = obisCodeParent;

            setRequest.ParameterTreePath.TreePathStrings.Add(temp);

            setRequest.ParameterTree.ParameterName.Value = obisCodeParent;
            setRequest.ParameterTree.ParameterValue = null;
            setRequest.ParameterTree.ChildListQuantity = obisCodesChildren.Count;

            foreach (string code in obisCodesChildren)
            {
                _SML_Tree item = new _SML_Tree();
                item.ParameterName.Value = code;
                // Nulling SMLTime and SMLValue leaves SMLPeriodEntry as the only value form, which
                // the list overload then fills in.
                item.ParameterValue.SMLTime = null;
                item.ParameterValue.SMLValue = null;
                setRequest.ParameterTree.ChildList.Add(item);
            }

            setMessage.MessageBody = new List<SML_Body>();
            setMessage.MessageBody.Add(setRequest);

            // The message goes into the list before the caller fills in the request. This works
            // because the list holds a reference to the same object.
            messageList.Add(setMessage);

            messageList.Add(Build_CloseRequest());
        }

        /// <summary>
        /// One-level form. The path and the tree name are both obisCode, and the value is left for
        /// the caller to set.
        /// </summary>
        private static void prepareSetRequest(List<_SML_Message> messageList, _SML_Message setMessage, SetProcParameterRequest setRequest, string obisCode)
        {
            StartBuild();
            messageList.Add(Build_OpenRequest());

            setMessage.AbortOnError.Value = 255;
            setMessage.TransactionId.Value = HEXSTART + transactionID.ToString("X2");
            transactionID++;
            setMessage.GroupNo.Value = 2;

            setRequest.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Access;
            setRequest.ParameterTreePath.Qty = 1;

            _OctetString temp = new _OctetString();
            temp.Value = obisCode;

            setRequest.ParameterTreePath.TreePathStrings.Add(temp);

            setRequest.ParameterTree.ParameterName.Value = obisCode;

            setMessage.MessageBody = new List<SML_Body>();
            setMessage.MessageBody.Add(setRequest);

            messageList.Add(setMessage);

            messageList.Add(Build_CloseRequest());
        }

        /// <summary>
        /// Two-level form. The path is parent then child, Qty is 2 and the tree is named by the
        /// child code.
        /// </summary>
        private static void prepareSetRequest(List<_SML_Message> messageList, _SML_Message setMessage, SetProcParameterRequest setRequest, string obisCodeParent, string obisCodeChild)
        {
            StartBuild();
            messageList.Add(Build_OpenRequest());

            setMessage.AbortOnError.Value = 255;
            setMessage.TransactionId.Value = HEXSTART + transactionID.ToString("X2");
            transactionID++;
            setMessage.GroupNo.Value = 2;

            setRequest.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Access;
            setRequest.ParameterTreePath.Qty = 2;

            _OctetString tempParent = new _OctetString();
            _OctetString tempChild = new _OctetString();
            tempParent.Value = obisCodeParent;
            tempChild.Value = obisCodeChild;

            setRequest.ParameterTreePath.TreePathStrings.Add(tempParent);
            setRequest.ParameterTreePath.TreePathStrings.Add(tempChild);

            setRequest.ParameterTree.ParameterName.Value = obisCodeChild;

            setMessage.MessageBody = new List<SML_Body>();
            setMessage.MessageBody.Add(setRequest);

            messageList.Add(setMessage);

            messageList.Add(Build_CloseRequest());
        }

        /// <summary>
        /// Three-level form, used by the mapping builder. It only fills the message and its request
        /// and takes the next id from the counter, which the caller has already started.
        /// </summary>
        private static void prepareSetRequest(_SML_Message setMessage, SetProcParameterRequest setRequest, string obisCodeParent, string obisCodeChildLevel1, string obisCodeChildLevel2)
        {
            setMessage.AbortOnError.Value = 255;
            setMessage.TransactionId.Value = HEXSTART + transactionID.ToString("X2");
            transactionID++;
            setMessage.GroupNo.Value = 2;

            setRequest.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Access;
            setRequest.ParameterTreePath.Qty = 3;

            _OctetString tempParent = new _OctetString();
            _OctetString tempChildLevel1 = new _OctetString();
            _OctetString tempChildLevel2 = new _OctetString();
            tempParent.Value = obisCodeParent;
            tempChildLevel1.Value = obisCodeChildLevel1;
            tempChildLevel2.Value = obisCodeChildLevel2;

            setRequest.ParameterTreePath.TreePathStrings.Add(tempParent);
            setRequest.ParameterTreePath.TreePathStrings.Add(tempChildLevel1);
            setRequest.ParameterTreePath.TreePathStrings.Add(tempChildLevel2);

            setRequest.ParameterTree.ParameterName.Value = obisCodeChildLevel2;

            setMessage.MessageBody = new List<SML_Body>();
            setMessage.MessageBody.Add(setRequest);
        }

        /// <summary>
        /// Returns open, get and close messages for a one-level path. Unlike the set and execute
        /// requests, no ParameterTree is filled in.
        /// </summary>
        public static List<_SML_Message> Build_GetProcParameterRequest(string objectCode)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            StartBuild();
            messageList.Add(Build_OpenRequest());

            _SML_Message msg = new _SML_Message();
            msg.AbortOnError.Value = 255;
            msg.TransactionId.Value = HEXSTART + transactionID.ToString("X2");
            transactionID++;
            msg.GroupNo.Value = 2;

            GetProcParameterRequest getCommand = new GetProcParameterRequest();

            getCommand.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Access;

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                getCommand.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                getCommand.PassWord = null;

            getCommand.ParameterTreePath.Qty = 1;

            _OctetString temp = new _OctetString();
            temp.Value = objectCode;

            getCommand.ParameterTreePath.TreePathStrings.Add(temp);

            msg.MessageBody = new List<SML_Body>();
            msg.MessageBody.Add(getCommand);

            messageList.Add(msg);

            messageList.Add(Build_CloseRequest());

            return messageList;
        }

        /// <summary>
        /// The codes are added in order to one tree path, with Qty equal to their count, so an
        /// empty list gives a path with no items.
        /// </summary>
        public static List<_SML_Message> Build_GetProcParameterRequest(List<string> objectCodes)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            StartBuild();
            messageList.Add(Build_OpenRequest());

            _SML_Message msg = new _SML_Message();
            msg.AbortOnError.Value = 255;
            msg.TransactionId.Value = HEXSTART + transactionID.ToString("X2");
            transactionID++;
            msg.GroupNo.Value = 2;

            GetProcParameterRequest getCommand = new GetProcParameterRequest();

            getCommand.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Access;

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                getCommand.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                getCommand.PassWord = null;

            getCommand.ParameterTreePath.Qty = objectCodes.Count;

            for (int i = 0; i < objectCodes.Count; i++)
            {
                getCommand.ParameterTreePath.TreePathStrings.Add(new _OctetString());
                getCommand.ParameterTreePath.TreePathStrings[i].Value = objectCodes[i];
            }

            msg.MessageBody = new List<SML_Body>();
            msg.MessageBody.Add(getCommand);

            messageList.Add(msg);

            messageList.Add(Build_CloseRequest());

            return messageList;
        }

        /// <summary>
        /// Asks for the whole range, from 0 to UInt32.MaxValue (4294967295), widened to Int64.
        /// </summary>
        public static List<_SML_Message> Build_GetProfilePackRequest(string objectCode)
        {
            return Build_GetProfilePackRequest(objectCode, 0, UInt32.MaxValue);
        }

        /// <summary>
        /// The begin and end times go into the SecIndex of the request's time fields without
        /// change. The rest follows the one-level get pattern.
        /// </summary>
        public static List<_SML_Message> Build_GetProfilePackRequest(string objectCode, Int64 beginTime, Int64 endTime)
        {
            List<_SML_Message> messageList = new List<_SML_Message>();
            StartBuild();
            messageList.Add(Build_OpenRequest());

            _SML_Message msg = new _SML_Message();
            msg.AbortOnError.Value = 255;
            msg.TransactionId.Value = HEXSTART + transactionID.ToString("X2");
            transactionID++;
            msg.GroupNo.Value = 2;

            GetProfilePackRequest getCommand = new GetProfilePackRequest();

            getCommand.ServerId.Value = NorroRo.Utilities.Settings.Instance.ServerID_Access;

            if (NorroRo.Utilities.Settings.Instance.PW_Access != "")
                getCommand.PassWord.Value = @"\" + NorroRo.Utilities.Settings.Instance.PW_Access;
            else
                getCommand.PassWord = null;

            getCommand.BeginTime.SecIndex.Value = beginTime;
            getCommand.EndTime.SecIndex.Value = endTime;

            getCommand.ParameterTreePath.Qty = 1;

            _OctetString temp = new _OctetString();
            temp.Value = objectCode;

            getCommand.ParameterTreePath.TreePathStrings.Add(temp);

            msg.MessageBody = new List<SML_Body>();
            msg.MessageBody.Add(getCommand);

            messageList.Add(msg);

            messageList.Add(Build_CloseRequest());

            return messageList;
        }

        /// <summary>
        /// Builds the close request that ends each sequence, under group 3, with the next counter
        /// id.
        /// </summary>
        public static _SML_Message Build_CloseRequest()
        {
            _SML_Message msg = new _SML_Message();
            msg.AbortOnError.Value = 255;
            msg.TransactionId.Value = HEXSTART + transactionID.ToString("X2");
            transactionID++;
            msg.GroupNo.Value = 3;

            msg.MessageBody.Add(new CloseRequest());

            return msg;
        }

        /// <summary>
        /// Takes its id from the caller as four hex digits, for example 3 becomes "0x0003", but
        /// still advances the shared counter.
        /// </summary>
        public static _SML_Message Build_CloseRequest(int transactionNumber)
        {
            _SML_Message msg = new _SML_Message();
            msg.AbortOnError.Value = 255;
            msg.TransactionId.Value = HEXSTART + transactionNumber.ToString("X4");
            transactionID++;
            msg.GroupNo.Value = 3;

            msg.MessageBody.Add(new CloseRequest());

            return msg;
        }
        #endregion
    }
}
