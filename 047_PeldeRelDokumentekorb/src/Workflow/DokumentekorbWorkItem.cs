/*
 * The document tray's main work item, which 047's shell work item resolves by the name
 * "PeldeRel.Dokumentekorb.Workflow.DokumentekorbWorkItem" and runs inside the shell (written for the tray; the repo
 * has only its start-up shell). It sets going the tray's parts that are built so far: each tray data provider found
 * in the services (the Diva2 mailbox, 013) is activated and asked for its documents, which it puts into the tray's
 * import folder; what each brought in is traced. The plug-ins that hold the parts are loaded by the program's
 * configuration (app.config "PlugIns").
 */
namespace PeldeRel.Dokumentekorb.Workflow
{
    using PeldeRel.Dokumentekorb.Communication.Diva2.Interface;
    using PeldeRel.Dokumentekorb.Communication.Interface;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.WorkItemModel;

    [WorkItem("PeldeRel.Dokumentekorb.Workflow.DokumentekorbWorkItem")]
    public sealed class DokumentekorbWorkItem : UIWorkItem
    {
        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this))
            {
                base.OnRunStarted();
                IDataProviderExtender[] providers = { this.Services.Get<IDivaDataProviderExtender>() };
                foreach (var provider in providers)
                {
                    if (provider == null || !provider.IsActive || !provider.ActivateExtender())
                    {
                        continue;
                    }

                    var result = provider.ProvideData(null);
                    Tracer.Information(Namespace.TraceCategory, "{0}: {1} document(s) brought in, {2} error(s)", provider.GetType().Name, result.TransferredFiles.Count, result.Errors.Count);
                }
            }
        }
    }
}
