/*
 * Reports the e-invoice operation type: assisted when the component manager reports the
 * Buchungsassistent as installed, manual otherwise. The check runs on every read, so the result
 * follows the manager's current answer.
 */
using PeldeRel.Dokumentekorb.Public.Zugferd;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Zugferd
{
  public class ZugferdExtension : IZugferdExtension
  {
    private IDocTrayPlugInComponentManager componentManager;

    public ZugferdOperationType ZugferdOperationType
    {
      get
      {
        if (!this.componentManager.IsBuchungsassistentInstalled)
          return ZugferdOperationType.ZUGFeRDManual;
        else
          return ZugferdOperationType.ZUGFeRDAssisted;
      }
    }

    [InjectionConstructor]
    public ZugferdExtension([ServiceDependency] IDocTrayPlugInComponentManager manager)
    {
      this.componentManager = manager;
    }

  }
}
