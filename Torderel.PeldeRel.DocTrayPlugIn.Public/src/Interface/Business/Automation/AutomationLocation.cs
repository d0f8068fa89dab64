// The document tray plug-in's public contract (project's own), written from its callers: the tray plug-in (002) and the Fred/PEA clients (122, 039).
namespace Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Business.Automation
{
    public class AutomationLocation
    {
        public AutomationLocation(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }

        public int X { get; }

        public int Y { get; }
    }
}
