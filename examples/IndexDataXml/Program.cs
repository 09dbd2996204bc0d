using System;
using System.IO;
using System.Xml.Serialization;
using VelriRen.Private.XMLS.BRIDENIAShell_FullTextSearch;

// Reads a full-text index's properties file and prints the analyzer it names.
class Program
{
    static void Main(string[] args)
    {
        using (var reader = File.OpenText(args.Length > 0 ? args[0] : "IndexProperties.xml"))
        {
            var index = (IndexDataXml)new XmlSerializer(typeof(IndexDataXml)).Deserialize(reader);
            Console.WriteLine("Analyzer: " + index.Analyzer);
        }
    }
}
