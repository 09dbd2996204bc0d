/*
 * Checks that the XML types used for command-line options and index properties survive
 * XmlSerializer round trips. It also checks their root element names and how missing elements are
 * read back.
 */
using System.IO;
using System.Xml.Serialization;
using VelriRen.Private.XMLS.BRIDENIAShell_FullTextSearch;
using VelriRen.Private.XMLS.quatadex;
using Xunit;

namespace QuataDex.Tests
{
    public class XmlsTests
    {
        /// <summary>
        /// Serializes the value to a string and reads it back with the same serializer. It returns
        /// the copy and passes out the XML text, so callers can check both the values and the root
        /// name.
        /// </summary>
        internal static T RoundTrip<T>(T value, out string xml)
        {
            var serializer = new XmlSerializer(typeof(T));
            var writer = new StringWriter();
            serializer.Serialize(writer, value);
            xml = writer.ToString();
            return (T)serializer.Deserialize(new StringReader(xml));
        }

        [Fact]
        public void CommandLineArgumentsAdapter_RoundTripsUnderSelectRoot_HiddenOptionsIncluded()
        {
            // Every option is set to a value that differs from its default, so a member that is
            // lost in the round trip fails one of the checks.
            var args = new CommandLineArgumentsAdapter
            {
                ___runmode = 3, __runmode_appdata = true, module = "m.rdr", appdata = "r.BRIDENIAReport",
                demo = true, RDRParam = "p", RDRCaption = "c", Debug = true, DebugPassword = "pw",
                webats = "w", config = true, config_inrunshellmode = true, config_inrunshellmode_view = "v",
            };
            string xml;
            var back = RoundTrip(args, out xml);
            // The root element is named select, not after the class.
            Assert.Contains("<select", xml);
            Assert.Equal(3, back.___runmode);
            Assert.True(back.__runmode_appdata);
            Assert.Equal("m.rdr", back.module);
            Assert.Equal("r.BRIDENIAReport", back.appdata);
            Assert.True(back.demo && back.Debug && back.config && back.config_inrunshellmode);
            Assert.Equal(new[] { "p", "c", "pw", "w", "v" },
                         new[] { back.RDRParam, back.RDRCaption, back.DebugPassword, back.webats, back.config_inrunshellmode_view });
        }

        [Fact]
        public void CommandLineArgumentsAdapter_MissingStringOptionsReadAsEmpty()
        {
            // Only module is present in this input. The other string options are expected to read
            // back as empty strings rather than null.
            var back = (CommandLineArgumentsAdapter)new XmlSerializer(typeof(CommandLineArgumentsAdapter))
                .Deserialize(new StringReader("<select><module>x.rdr</module></select>"));
            Assert.Equal("x.rdr", back.module);
            Assert.Equal(string.Empty, back.appdata);
            Assert.Equal(string.Empty, back.DebugPassword);
            Assert.Equal(string.Empty, back.config_inrunshellmode_view);
        }

        [Fact]
        public void IndexDataXml_RoundTripsUnderIndexPropertiesRoot()
        {
            string xml;
            var back = RoundTrip(new IndexDataXml { Analyzer = "Standard" }, out xml);
            // The root element is IndexProperties instead of the class name IndexDataXml.
            Assert.Contains("<IndexProperties", xml);
            Assert.Equal("Standard", back.Analyzer);
        }
    }
}
