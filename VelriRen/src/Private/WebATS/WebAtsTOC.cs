namespace VelriRen.Private.WebATS
{
    using System.IO;
    using System.Net;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using VelriRen.Private.XMLS.quatadex;

    /// <summary>
    /// The catalogue of the WebATS resource this process shows, loaded from its URL (http, https
    /// or file).
    /// </summary>
    public class WebAtsTOC
    {
        /// <summary>The WebATS resource shown; null outside WebATS mode.</summary>
        public static WebAtsTOC Instance { get; set; }

        private WebAtsTOC(string url, TocXml toc)
        {
            Url = url;
            Toc = toc;
        }

        public static WebAtsTOC Load(string url)
        {
            using (var client = new WebClient())
            using (var stream = client.OpenRead(url))
                return new WebAtsTOC(url, (TocXml)new XmlSerializer(typeof(TocXml)).Deserialize(stream));
        }

        /// <summary>The catalogue's URL.</summary>
        public string Url { get; private set; }

        public TocXml Toc { get; private set; }

        public string Name
        {
            get { return Toc.Name; }
        }

        public int Release
        {
            get { return Toc.Release; }
        }

        public int Revision
        {
            get { return Toc.Revision; }
        }

        public bool CanShowInfo
        {
            get { return !string.IsNullOrEmpty(Toc.Info); }
        }

        public void ShowInfo(IWin32Window owner)
        {
            MessageBox.Show(owner, Toc.Info, Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
