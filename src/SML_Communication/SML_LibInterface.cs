using System;
using System.Xml.Serialization;
using NorroRo.Properties;
using NorroRo.Utilities;
using smllib;

namespace NorroRo.SML_Communication
{
    class SML_LibInterface
    {
        /// <summary>
        /// converts SML XML into SML pdu using the SMLLib of C3
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string XMLToPDU(string xml)
        {
            try
            {
                //call the convert function Xml2Pdu
                string pdu = SMLLibrary.Xml2Pdu(xml);
                if (pdu == null)
                    throw new Exception();

                return pdu;
            }
            catch
            {
                throw new Exception("", new Exception(string.Format(Resources.msg_Error_TranslationXMLToPDU, xml)));
            }
        }

        /// <summary>
        /// converts SML pdu into SML XML using the SMLLib of C3
        /// </summary>
        /// <param name="pdu"></param>
        /// <returns></returns>
        public static string PDUToXML(string pdu)
        {
            try
            {
                //call the convert function Pdu2Xml
                string xml = SMLLibrary.Pdu2Xml(pdu);
                if (xml == null)
                    throw new Exception();

                xml = xml.Substring(xml.IndexOf("<_SML_Message>"));
                xml = xml.Substring(0, xml.LastIndexOf("</_SML_Message>") + 15);
                return xml;
            }
            catch
            {
                throw new Exception("", new Exception(string.Format(Resources.msg_Error_TranslationPDUToXML, pdu)));
            }
        }
    }
}
