using System.Xml.Serialization;


using System.Diagnostics.Contracts;
namespace VelriRen.Private.XMLS.BRIDENIAShell_FullTextSearch 
{
    /// <summary>
    /// full text search용 index 클래스
    /// </summary>
    [System.Xml.Serialization.XmlRoot("IndexProperties")]
    public class IndexDataXml
    {
        /// <summary>
        /// 분석기 종류
        /// </summary>
        public string Analyzer { get; set; }

    }

}
