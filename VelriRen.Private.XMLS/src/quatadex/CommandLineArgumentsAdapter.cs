/*
 * Holds a set of named arguments that XmlSerializer can read or write under a "select" root
 * element, one public property per value. The Browsable and Category attributes control how a
 * property grid shows the values, and nothing else happens in the class.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace VelriRen.Private.XMLS.quatadex
{
    /// <summary>
    /// twtshell 명령라인 매겨변수
    /// </summary>
    [XmlRoot("select")]
    public class CommandLineArgumentsAdapter
    {
        /// <summary>
        /// String properties start as empty text rather than null, while the bool and int
        /// properties keep their defaults of false and zero.
        /// </summary>
        public CommandLineArgumentsAdapter()
        {
            module = string.Empty;
            RDRParam = string.Empty;
            RDRCaption = string.Empty;
            DebugPassword = string.Empty;
            webats = string.Empty;
            appdata = string.Empty;
            config_inrunshellmode_view = string.Empty;
        }

        /// <summary>
        /// Browsable(false) hides these two from a property grid, but XmlSerializer still writes
        /// them.
        /// </summary>
        [Browsable(false)]
        public int ___runmode { get; set; }

        [Browsable(false)]
        public bool __runmode_appdata { get; set; }

        /// <summary>
        /// A property grid sorts categories alphabetically, so the numeric prefixes set the order
        /// of the groups.
        /// </summary>
        [Category("1. Main")]
        public string module { get; set; }

        [Category("2. Params")]
        public string appdata { get; set; }

        [Category("2. Params")]
        public bool demo { get; set; }

        [Category("2. Params")]
        public string RDRParam { get; set; }

        [Category("2. Params")]
        public string RDRCaption { get; set; }

        [Category("3. Debug")]
        public bool Debug { get; set; }

        [Category("3. Debug")]
        public string DebugPassword { get; set; }

        [Category("4. WebATS")]
        public string webats { get; set; }

        [Category("5. Config")]
        public bool config { get; set; }

        [Category("5. Config")]
        public bool config_inrunshellmode { get; set; }

        [Category("5. Config")]
        public string config_inrunshellmode_view { get; set; }

    }
    
}
