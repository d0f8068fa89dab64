/*
 * Creates follow-up tasks for documents by building a TimeObject in task context and opening it in
 * a modal create window through the injected IPresenter, where the user completes it.
 * NewTaskAllowed asks the injected ISecureActionProvider about the NewTask action and is false
 * when no provider was injected.
 */
#region Using
using System;

using Torderel.AUT.TypeDefinition;
using Torderel.AUT.TypeDefinition.Contract;
using Torderel.AUT.TypeDefinition.Presentation;
using Torderel.AUT.TypeDefinition.Types;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.AUT.TypeDefinition.Security;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// Anlage von Wiedervorlagen zu DMS-Dokumenten
  /// </summary>
  [Service(typeof(ITaskManager))]
  public class TaskManager : ITaskManager
  {
    private IPresenter _autPresenter;
    private ISecureActionProvider _securityProvider;

    /// <summary>
    /// Gets a value indicating whether [new task allowed].
    /// </summary>
    /// <value><c>true</c> if [new task allowed]; otherwise, <c>false</c>.</value>
    public bool NewTaskAllowed
    {
      get {
		    return _securityProvider?.IsActionAllowed(SecureActionName.NewTask) ?? false;
      }
    }

    /// <summary>
    /// Konstruktion
    /// </summary>
    /// <param name="presenter">Presenter für die Fensteranzeige</param>
    /// <param name="securityProvider">Prüfung der Berechtigungen</param>
    [InjectionConstructor]
    public TaskManager([ServiceDependency] IPresenter presenter, [ServiceDependency] ISecureActionProvider securityProvider)
    {
		 _autPresenter = presenter;
		 _securityProvider = securityProvider;
	 }

    /// <summary>
    /// Ein Task (auf Basis eines DMS-Dokuments) erstellen
    /// </summary>
    /// <param name="document">
    /// Das DMS-Dokument zur Wiedervorlage
    /// </param>
    public void CreateTask(ITaskInformation document)
    {
      using (Tracer.TraceMethod(Level.Private, Namespace.TraceCategory, this, document)) {
        try {
          // A null document or presenter makes the call do nothing, without an error.
          if (document != null && _autPresenter != null) {
            TimeObject timeTask = new TimeObject {Context = Torderel.AUT.TypeDefinition.Context.Task, Subject = document.DocumentTitle};
            // The employee becomes a member even when EmployeeUid is Guid.Empty.
            timeTask.AddMember(document.EmployeeUid, String.Empty);
					// Convert.ToString of a Guid gives the hyphenated 36-character form: 8 hex
					// digits, then groups of 4, 4, 4 and 12.
					timeTask.AddLinkDefinition(new LinkDefinition(LinkType.FilingDocument,Convert.ToString(document.DocumentUid)));

					if (document.ClientUid != Guid.Empty) {
						timeTask.AddLinkDefinition(new LinkDefinition(LinkType.Client, Convert.ToString(document.ClientUid)));
						
					}

					// The comparison is exact and case-sensitive; only the context "LAWFILE" adds
					// the law file link, and other contexts ignore LawFileUid.
					if (document.DocumentContext == "LAWFILE") {
						timeTask.AddLinkDefinition(new LinkDefinition(LinkType.LawFile, Convert.ToString(document.LawFileUid)));
					}


            WindowOptions windowOptions = new WindowOptions(timeTask)
            {
              Configuration = WindowConfigurationType.Create,
              IsModal = true
            };

            _autPresenter.ShowWindowView(windowOptions);
          }
        }
        catch(Exception ex) {
		      Tracer.ErrorException(Namespace.TraceCategory,ex);

        // Only system exceptions reach the caller; others are logged and dropped, so
        // LinkManager.CreateTask still returns true.
        if (DocTrayExceptionHelper.IsSystemException(ex))
          throw;
      }
      } // using
    }
  }
}
