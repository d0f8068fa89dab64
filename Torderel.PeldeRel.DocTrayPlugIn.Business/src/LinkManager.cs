/*
 * Service behind ILinkManager that hands out new Link objects and passes task creation on to the
 * ITaskManager service of its work item. The task manager is looked up lazily and cached once
 * found; while it is missing, NewTaskAllowed is false and CreateTask returns false.
 */
#region Using

using PeldeRel.Dokumentekorb.Public;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// LinkManager
  /// </summary>
  [Service(typeof(ILinkManager))]
  public class LinkManager : ILinkManager
  {
    #region Fields
    private readonly WorkItem workItem;
    private ITaskManager taskManager;
    #endregion

    #region Properties

    private ITaskManager TaskManager
    {
      get
      {
        // Only a non-null result is cached, so a service registered later is still found on the
        // next access.
        if (this.taskManager == null) {
          this.taskManager = this.workItem.Services.Get<ITaskManager>();
        }

        return this.taskManager;
      }
    }

    public bool NewTaskAllowed
    {
      get
      {
        return this.TaskManager != null && this.TaskManager.NewTaskAllowed;
      }
    }
    #endregion

    #region Construction and Destruction
    /// <summary>
    /// Konstruktion
    /// </summary>
    /// <param name="workItem">Workitem</param>
    [InjectionConstructor]
    public LinkManager([ServiceDependency] WorkItem workItem)
    {
      this.workItem = workItem;
    }
    #endregion

    #region Methods

    /// <summary>
    /// Bereitstellung eines Links
    /// </summary>
    /// <returns>Link</returns>
    public ILink NewLink()
    {
      return new Link();
    }

    /// <summary>
    /// Ein Task (auf Basis eines DMS-Dokuments) erstellen
    /// </summary>
    /// <param name="document">
    /// Das DMS-Dokument zur Wiedervorlage
    /// </param>
    /// <returns>Die Auswahl des Nutzers im Dialog</returns>
    public bool CreateTask(ITaskInformation document)
    {
      using (Tracer.TraceMethod(Level.Private, Namespace.TraceCategory, this, document)) {
        bool resultValue;
        try {
          if (document != null && this.TaskManager != null) {
            // With TaskManager as the service, this opens a modal dialog and itself logs and
            // swallows non-system errors, so true means the call returned, not that a task was
            // saved.
            this.TaskManager.CreateTask(document);
            resultValue = true;
          }
          else {
            resultValue = false;
          }
        }
        catch (System.Exception ex) {
          Tracer.Error(Namespace.TraceCategory, ex);

          // System exceptions propagate; any other error is logged and reported as false.
          if (DocTrayExceptionHelper.IsSystemException(ex))
            throw;

          resultValue = false;
        }

        return resultValue;
      } // using
    }
    #endregion
  }
}
