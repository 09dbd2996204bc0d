using System.Xml.Serialization;

namespace VelriRen.Private.XMLS.quatadex
{
    /// <summary>
    /// The root of a report of the user database (*.BRIDENIAReport): the module it belongs to and
    /// its caption; what the module wrote lies below it.
    /// </summary>
    [XmlRoot("BRIDENIAReport")]
    public class BRIDENIAReportXml
    {
        /// <summary>The module's file, as the catalogue names it.</summary>
        [XmlAttribute]
        public string Module { get; set; }

        [XmlAttribute]
        public string Caption { get; set; }
    }
}
