namespace VelriRen
{
    using System.Windows.Forms;

    /// <summary>The renderer of the product's toolbars.</summary>
    public class BRIDENIAToolStripRenderer : ToolStripProfessionalRenderer
    {
        public BRIDENIAToolStripRenderer()
        {
            RoundedEdges = false;
        }
    }
}
