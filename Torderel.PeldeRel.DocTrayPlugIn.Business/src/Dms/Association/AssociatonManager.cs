/*
 * Registers as the IAssociatonManager service and receives an ISaperionAccessController through
 * constructor injection. The constructor traces the injected controller and keeps it for the life
 * of the instance.
 */
using Torderel.PeldeRel.Data.Saperion;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.ObjectBuilder;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.Association
{
    /// <summary>
    /// Service with main logic methods for all association activities
    /// </summary>
    [Service(typeof(IAssociatonManager))]
    public sealed class AssociatonManager : IAssociatonManager
    {
        /// <summary>
        /// Has a getter only, so it can be set just in the constructor and never changes after
        /// that.
        /// </summary>
        private ISaperionAccessController SaperionAccessController { get; }

        /// <summary>
        /// ObjectBuilder constructor.
        /// </summary>
        /// <param name="saperionAccessController">dependency injection for the saperionAccessController</param>
        [InjectionConstructor]
        public AssociatonManager([ServiceDependency] ISaperionAccessController saperionAccessController)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, this, saperionAccessController))
            {
                this.SaperionAccessController = saperionAccessController;
            }
        }
    }
}
