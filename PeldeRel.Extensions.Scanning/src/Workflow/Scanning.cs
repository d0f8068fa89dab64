/*
 * Shows the modal scan settings dialog for a document path and reports whether the user confirmed
 * it. The constructor registers the module's resource data handler once. ScanOnly looks up the
 * scan component, builds a traced scan processor, resolves the help program folder and hands all
 * of these to the dialog, which it parents to the shell's main window when it can. The processor
 * and the dialog live for one call only and are closed and disposed in the finally block, whatever
 * the outcome.
 */
namespace PeldeRel.Extensions.Scanning.Workflow
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using PeldeRel.Extensions.Scanning.Diagnostics;
    using PeldeRel.Extensions.Scanning.Interface;
    using PeldeRel.Extensions.Scanning.Presentation;
    using PeldeRel.Extensions.Scanning.Processing.GdPicture;
    using PeldeRel.Extensions.Scanning.Processing.Interface;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Environment;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    /// <summary>
    /// Class which represents the scanning dialog.
    /// </summary>
    [Service(typeof(IScanning))]
    public class Scanning : IScanning
    {
        /// <summary>
        /// Component id used to find the help program folder that is passed to the dialog.
        /// </summary>
        private const string LexConPro = "D0000086";
        private readonly WorkItem workItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="Scanning"/> class.
        /// </summary>
        /// <param name="workItem">The associated workItem.</param>
        [InjectionConstructor]
        public Scanning([ServiceDependency] WorkItem workItem, [ServiceDependency] IResourceDataManager resourceDataManager)
        {
            Tracer.Verbose(PeldeRel.Extensions.Scanning.Namespace.TraceCategory, "--> Scanning::Scanning()");
            Guard.ArgumentNotNull(resourceDataManager, "resourceDataManager");

            this.workItem = workItem;

            IDictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("sourceName", "PeldeRel.Extensions.Scanning.Resources");
            paramList.Add("sourcePath", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            paramList.Add("sectionName", "PeldeRel.Extensions.Scanning.Resources.Resource");
            // The handler is registered under the module's trace category name and only when none
            // exists yet, so a second instance does not register it twice.
            if (resourceDataManager.GetResourceDataHandler(PeldeRel.Extensions.Scanning.Namespace.TraceCategory) == null)
            {
                resourceDataManager.AddNewResourceDataHandler(PeldeRel.Extensions.Scanning.Namespace.TraceCategory, "Torderel.Framework.ResourceDataModel.AssemblyResourceDataHandler", paramList, null);
            }

            Tracer.Verbose(PeldeRel.Extensions.Scanning.Namespace.TraceCategory, "<-- Scanning::Scanning()");
        }

        /// <summary>
        /// Shows the scan dialog.
        /// </summary>
        /// <param name="docPath">the path to be shown.</param>
        /// <returns>True if a scan was executed.</returns>
        public bool ScanOnly(string docPath)
        {
            Tracer.Verbose(PeldeRel.Extensions.Scanning.Namespace.TraceCategory, "--> Scanning::ScanOnly");
            // A blank or whitespace path returns false before any component, processor or dialog
            // is created.
            if (string.IsNullOrWhiteSpace(docPath))
            {
                Tracer.Error(PeldeRel.Extensions.Scanning.Namespace.TraceCategory, "Pfad wurde nicht übergeben!");
                return false;
            }

            // prepare the process that process the scan results
            IEnvironmentManager environmentManager = this.workItem.Services.Get<IEnvironmentManager>(true);
            // The LogPathLocal of this component feeds both the processing log file and the
            // dialog.
            IComponent comp = environmentManager.GetComponent("K0005102");
            Guard.ArgumentNotNull(comp, "component");
            IResourceDataManager resourceDataManager = this.workItem.Services.Get<IResourceDataManager>(true);
            // get path of lexinform
            IComponent compLexinform = environmentManager.GetComponent(LexConPro);
            string pathHelp = string.Empty;
            // When the help component is not successfully installed, the dialog gets an empty help
            // path.
            if (compLexinform != null && compLexinform.IsSuccessfullyInstalled())
            {
                pathHelp = compLexinform.ProgPath;
            }

            // Created outside the try block: if it throws, no dialog exists, and the exception
            // reaches the caller instead of the error dialog.
            IScanProcessing scanProcessing = CreateScanProcessing(comp);

            bool docAdded = false;
            Scaneinstellung scaneinstellung = null;
            Form owner = null;
            try
            {
                scaneinstellung = new Scaneinstellung(this.workItem, scanProcessing, resourceDataManager, comp.LogPathLocal, pathHelp);
                scaneinstellung.Path = docPath;

                owner = FindOwner();
                DialogResult dr;
                if (owner != null)
                {
                    scaneinstellung.Owner = owner;
                    dr = scaneinstellung.ShowDialog(owner);
                }
                else
                {
                    dr = scaneinstellung.ShowDialog();
                }

                // Only OK counts as a scan; Cancel, closing the window or an exception leaves the
                // result false.
                if (dr == DialogResult.OK)
                {
                    docAdded = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are traced and shown to the user but not rethrown, so the caller sees
                // only false.
                Tracer.Error(PeldeRel.Extensions.Scanning.Namespace.TraceCategory, "Exception: " + ex.Message);
                ExceptionInfo.ShowException("Scannen", ex);
            }
            finally
            {
                ////Release Presenter and View
                if (scanProcessing != null)
                {
                    // Runs on success and on error alike; the processor is released before the
                    // dialog that used it.
                    scanProcessing.Close();
                    scanProcessing.Dispose();
                }

                if (scaneinstellung != null)
                {
                    scaneinstellung.Close();
                    scaneinstellung.Dispose();
                }

                if (owner != null)
                {
                    // Gives focus back to the main window once the modal dialog is gone.
                    owner.BringToFront();
                    owner.Activate();
                }

                Tracer.Verbose(PeldeRel.Extensions.Scanning.Namespace.TraceCategory, "<-- Scanning::ScanOnly");
                Tracer.Verbose(PeldeRel.Extensions.Scanning.Namespace.TraceCategory, "Ende Scanning");
            }

            return docAdded;
        }

        /// <summary>
        /// Returns the shell main window only when it is a Windows Forms Form owned by the calling
        /// thread; in every other case it returns null and the dialog is shown without an owner.
        /// </summary>
        private Form FindOwner()
        {
            UIWorkItem uiWorkItem = this.workItem?.RootWorkItem as UIWorkItem;
            Form owner = null;
            if (uiWorkItem != null)
            {
                IShellWorkspace shellWorkspace = uiWorkItem.Workspaces.FindByType<IShellWorkspace>().FirstOrDefault();
                Form form = shellWorkspace != null ? shellWorkspace.MainWindow.PlatformObject as Form : null;
                if (form != null)
                {
                    // InvokeRequired is true when the form belongs to another thread, and using it
                    // as owner from here would be a cross-thread call, so it is skipped.
                    if (!form.InvokeRequired)
                    {
                        owner = form;
                    }
                    else
                    {
                        Tracer.Verbose(PeldeRel.Extensions.Scanning.Namespace.TraceCategory, "InvokeRequired for owner");
                    }
                }
                else
                {
                    Tracer.Verbose(PeldeRel.Extensions.Scanning.Namespace.TraceCategory, "No owner");
                }
            }
            else
            {
                Tracer.Verbose(PeldeRel.Extensions.Scanning.Namespace.TraceCategory, "No IShellWorkspace - no uiWorkItem!");
            }

            return owner;
        }

        /// <summary>
        /// Builds the ScanGdPicture processor and routes its tracing to the host tracer through a
        /// new ScanTracerWrapper.
        /// </summary>
        private static IScanProcessing CreateScanProcessing(IComponent component)
        {
            string logPath = string.Empty;
            // A log file path is set only when tracing is on and Debug is traced for the
            // Processing category; otherwise an empty path goes to EnableTracing.
            if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Debug, PeldeRel.Extensions.Scanning.Namespace.TraceCategoryScanProcessing))
            {
                logPath = Path.Combine(component.LogPathLocal, "scanProcess.txt");
            }

            Processing.Diagnostics.ITracerWrapper tracerWrapper = new ScanTracerWrapper();
            IScanProcessing scanProcessing = new ScanGdPicture();

            try
            {
                scanProcessing.EnableTracing(tracerWrapper, logPath);
            }
            catch
            {
                // Disposes the half-initialized processor so it is not leaked, then rethrows with
                // the original stack trace.
                scanProcessing.Dispose();
                throw;
            }

            return scanProcessing;
        }
    }
}
