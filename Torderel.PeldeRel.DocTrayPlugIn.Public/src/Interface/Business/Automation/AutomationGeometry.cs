// The document tray plug-in's public contract (project's own), written from its callers: the tray plug-in (002) and the Fred/PEA clients (122, 039).
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business.Automation
{
    /// <summary>A region of a document page an automation recognised a value in.</summary>
    public class AutomationGeometry
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public AutomationConfidence Confidence { get; set; }

        public int Page { get; set; }

        public AutomationSize Size { get; set; }

        public AutomationLocation Location { get; set; }
    }
}
