/*
 * Plain data classes model SML messages as nested object trees shaped for
 * System.Xml.Serialization. Leaf wrappers carry one Value written as an XML attribute, and
 * composite types hold child elements and lists. Request and response types share fields through
 * inheritance, so a derived message carries every field of its base plus its own. Every nested
 * object and list except RefTime.SecIndex is created when its owner is constructed, so a new
 * message already has its full element structure. There are no methods, so no call order applies.
 */
using System;
using System.Collections.Generic;

namespace NorroRo.SML_Communication
{
    /// <summary>
    /// This class implements all SML Messages and their serialization.
    /// </summary>

    #region SML_COMMUNICATION

    public class SML_Body { }

    public class OpenRequest : SML_Body
    {
        public ClientId ClientId = new ClientId();
        public ReqFileId ReqFileId = new ReqFileId();
        public ServerId ServerId = new ServerId();
        public PassWord PassWord = new PassWord();
    }
    /// <summary>
    /// Adds RefTime to the four identification fields of OpenRequest. Its SecIndex starts null, so
    /// XmlSerializer leaves that element out until a caller assigns one.
    /// </summary>
    public class OpenResponse : OpenRequest
    {
        public RefTime RefTime = new RefTime();
    }

    public class CloseRequest : SML_Body
    {
        /// <summary>
        /// A string field without XmlAttribute is written as a child element. Starting it as an
        /// empty string means an empty element is written rather than none.
        /// </summary>
        public string Dummy = "";
    }
    /// <summary>
    /// Has exactly the same fields as CloseRequest. The two differ only in type name, and so in XML
    /// element name.
    /// </summary>
    public class CloseResponse : CloseRequest { }

    public class GetProcParameterRequest : SML_Body
    {
        public ServerId ServerId = new ServerId();
        public PassWord PassWord = new PassWord();
        public ParameterTreePath ParameterTreePath = new ParameterTreePath();
    }

    /// <summary>
    /// Adds a tree that carries only a ParameterName, while the response types carry the full
    /// ParameterTree with value and children.
    /// </summary>
    public class ExecProcParameterRequest : GetProcParameterRequest
    {
        public ParameterTreeNameOnly ParameterTree = new ParameterTreeNameOnly();
    }

    public class GetProfilePackRequest : SML_Body
    {
        public ServerId ServerId = new ServerId();
        public PassWord PassWord = new PassWord();
        public BeginTime BeginTime = new BeginTime();
        public EndTime EndTime = new EndTime();
        public ParameterTreePath ParameterTreePath = new ParameterTreePath();
    }

    public class GetProcParameterResponse : GetProcParameterRequest
    {
        public ParameterTree ParameterTree = new ParameterTree();
    }

    /// <summary>
    /// SetProcParameterRequest and SetProcParameterResponse get all their fields from
    /// GetProcParameterResponse and GetProcParameterRequest. Editing either base changes the shape
    /// of all four messages.
    /// </summary>
    public class SetProcParameterRequest : GetProcParameterResponse { }

    public class SetProcParameterResponse : SetProcParameterRequest { }

    public class GetProfilePackResponse : SML_Body
    {
        public ServerId ServerId = new ServerId();
        public ActTime ActTime = new ActTime();
        public RegPeriod RegPeriod = new RegPeriod();
        public ParameterTreePath ParameterTreePath = new ParameterTreePath();
        /// <summary>
        /// Header entries give name, unit and scaler. Each period entry holds its own ValueList,
        /// and nothing here ties that list's length to HeaderList.
        /// </summary>
        public List<_SML_ProfObjHeaderEntry> HeaderList = new List<_SML_ProfObjHeaderEntry>();
        public List<_SML_ProfObjPeriodEntry> PeriodList = new List<_SML_ProfObjPeriodEntry>();
    }

    public class AttentionResponse : SML_Body
    {
        public ServerId ServerId = new ServerId();
        public AttentionNo AttentionNo = new AttentionNo();
    }

    public class AttentionNo
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Value;
    }
    public class BeginTime
    {
        public SecIndex SecIndex = new SecIndex();
    }
    /// <summary>
    /// Inherits SecIndex, so EndTime serializes with the same shape as BeginTime under its own
    /// element name.
    /// </summary>
    public class EndTime : BeginTime { }
    
    public class TransactionId
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Value;
    }
    public class GroupNo
    {
        [System.Xml.Serialization.XmlAttribute]
        public int Value;
    }
    public class AbortOnError
    {
        [System.Xml.Serialization.XmlAttribute]
        public int Value;
    }
    public class CRC16
    {
        [System.Xml.Serialization.XmlAttribute]
        public int Value;
    }
    public class EndOfSMlMessage
    {
    }
    #endregion

    #region SML_COMPONENTS

    public class ClientId
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Value;
    }
    public class ReqFileId
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Value;
    }
    public class ServerId
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Value;
    }
    public class PassWord
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Value;
    }
    public class RefTime
    {
        public SecIndex SecIndex;
    }
    public class SecIndex
    {
        [System.Xml.Serialization.XmlAttribute]
        public Int64 Value;
    }
    public class ParameterTreePath
    {
        public List<_OctetString> TreePathStrings = new List<_OctetString>();
        /// <summary>
        /// Qty is a separate attribute and is not computed from TreePathStrings.Count. Keeping the
        /// two in step is up to whoever fills the object.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int Qty;
    }
    public class _OctetString
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Value;
    }
    public class ParameterTreeNameOnly
    {
        public ParameterName ParameterName = new ParameterName();
    }
    public class ParameterTree : ParameterTreeNameOnly
    {
        /// <summary>
        /// As a property without XmlAttribute, this is written as a child element, not an
        /// attribute. Like Qty, it is independent of ChildList.Count.
        /// </summary>
        public int ChildListQuantity { get; set; }
        public ParameterValue ParameterValue = new ParameterValue();
        public List<_SML_Tree> ChildList = new List<_SML_Tree>();
    }
    public class ParameterName
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Value;
    }
    /// <summary>
    /// Deriving from ParameterTree makes the tree recursive: each child has its own name, value and
    /// ChildList, nested as deep as the data goes.
    /// </summary>
    public class _SML_Tree : ParameterTree { }
    public class ParameterValue
    {
        /// <summary>
        /// All three value kinds are always instantiated and serialized. Nothing in the type marks
        /// which one holds the meaningful data.
        /// </summary>
        public SMLValue SMLValue = new SMLValue();
        public SMLPeriodEntry SMLPeriodEntry = new SMLPeriodEntry();
        public ActTime SMLTime = new ActTime();
    }
    public class SMLValue
    {
        /// <summary>
        /// BooleanValue keeps its value as a string attribute. Unsigned and integer values use
        /// UInt64 and Int64, and octet strings use a string.
        /// </summary>
        public BooleanValue BooleanValue = new BooleanValue();
        public UnsignedValue UnsignedValue = new UnsignedValue();
        public IntegerValue IntegerValue = new IntegerValue();
        public OctetStringValue OctetStringValue = new OctetStringValue();
    }
    public class ActTime
    {
        public SecIndex SecIndex = new SecIndex();
    }
    public class RegPeriod
    {
        [System.Xml.Serialization.XmlAttribute]
        public int Value;
    }
    public class _SML_ProfObjHeaderEntry
    {
        public ObjName ObjName = new ObjName();
        public SMLUnit SMLUnit = new SMLUnit();
        public Scaler Scaler = new Scaler();
    }
    public class SMLPeriodEntry
    {
        public ObjName ObjName = new ObjName();
        public SMLUnit SMLUnit = new SMLUnit();
        public Scaler Scaler = new Scaler();
        public Value Value = new Value();
    }
    public class ObjName
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Value;
    }
    public class SMLUnit
    {
        [System.Xml.Serialization.XmlAttribute]
        public int Value;
    }
    public class Scaler
    {
        [System.Xml.Serialization.XmlAttribute]
        public int Value;
    }
    public class _SML_ProfObjPeriodEntry
    {
        public ValTime ValTime = new ValTime();
        /// <summary>
        /// Status reuses the UnsignedValue wrapper, so it appears as an element with a UInt64 Value
        /// attribute.
        /// </summary>
        public UnsignedValue Status = new UnsignedValue();
        public List<_SML_ValueEntry> ValueList = new List<_SML_ValueEntry>();
    }
    public class ValTime
    {
        public SecIndex SecIndex = new SecIndex();
    }
    public class _SML_ValueEntry
    {
        public Value Value = new Value();
    }
    /// <summary>
    /// Used by SMLPeriodEntry and _SML_ValueEntry. Unlike SMLValue, it has no boolean variant.
    /// </summary>
    public class Value
    {
        public IntegerValue IntegerValue = new IntegerValue();
        public UnsignedValue UnsignedValue = new UnsignedValue();
        public OctetStringValue OctetStringValue = new OctetStringValue();
    }
    public class BooleanValue
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Value;
    }
    public class UnsignedValue
    {
        [System.Xml.Serialization.XmlAttribute]
        public UInt64 Value;
    }
    public class IntegerValue
    {
        [System.Xml.Serialization.XmlAttribute]
        public Int64 Value;
    }
    public class OctetStringValue
    {
        [System.Xml.Serialization.XmlAttribute]
        public string Value;
    }
    #endregion

    /// <summary>
    /// Stands apart from the SML message types. None of its fields has XmlAttribute, so each one is
    /// written as a child element when serialized. Factor is an int, while every other field is
    /// UInt64.
    /// </summary>
    public class DeviceMappingEntry
    {
        public UInt64 ModbusGCUAddress;
        public UInt64 ModbusFieldDeviceAddress;
        public UInt64 NumberOfBits;
        public UInt64 DataType;
        public UInt64 ModbusTable;
        public int Factor;
    }
}
