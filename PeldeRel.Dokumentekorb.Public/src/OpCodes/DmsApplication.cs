// The document tray's trace op-code root (project's own), written from its callers: 069's component op-code classes.
namespace PeldeRel.Dokumentekorb.Public.OpCodes
{
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    /// <summary>Root of the tray plug-in's op codes: the plug-in's components (numbered as the DMS recorder numbers the tray plug-ins).</summary>
    public abstract class DmsApplication : IOPCodeDefinition
    {
        protected enum Component
        {
            None = 0,
            CommonComponent = 20,
            OfficeComponent = 21,
            CompanyComponent = 22,
            AssociationComponent = 24,
        }
    }
}
