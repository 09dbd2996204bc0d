using System.Collections.Generic;
using System.Xml.Serialization;

namespace VelriRen.Private.XMLS.quatadex
{
    /// <summary>
    /// A resource's module catalogue (toc.xml): the resource's groups and modules.
    /// </summary>
    [XmlRoot("toc")]
    public class TocXml : TocGroupXml
    {
        public int Release { get; set; }

        public int Revision { get; set; }

        /// <summary>What the resource says of itself; may be empty.</summary>
        public string Info { get; set; }
    }

    public class TocGroupXml
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("Group")]
        public List<TocGroupXml> Groups { get; set; } = new List<TocGroupXml>();

        [XmlElement("Module")]
        public List<TocModuleXml> Modules { get; set; } = new List<TocModuleXml>();
    }

    public class TocModuleXml
    {
        [XmlAttribute]
        public int Id { get; set; }

        /// <summary>The module's title.</summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>The module file, relative to the catalogue.</summary>
        [XmlAttribute]
        public string File { get; set; }

        /// <summary>The module can be configured.</summary>
        [XmlAttribute]
        public bool Config { get; set; }

        /// <summary>The module has documentation.</summary>
        [XmlAttribute]
        public bool Doc { get; set; }
    }
}
