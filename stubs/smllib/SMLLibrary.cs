namespace smllib
{
    public static class SMLLibrary
    {
        public static string Xml2Pdu(string xml) { return null; }
        public static string Pdu2Xml(string pdu) { return null; }
    }
}
