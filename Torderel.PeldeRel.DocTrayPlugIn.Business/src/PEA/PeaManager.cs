/*
 * Reads automatic analysis results held in an AnalyserData object and reports whether the
 * automation extension for that analysis is on. Value, custom-parameter and presence lookups use
 * the first item whose key matches and that item's first alternative. Geometry lookups turn each
 * stored geometry into a viewer geometry. Whether automation is enabled is resolved lazily: the
 * first call to IsPeaAutomationEnabled runs InitPeaAutomationExtender. That method looks up an
 * extender type named in the root work item's state and caches the resolved extender together with
 * an initialized flag.
 */
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Dokumentekorb.Public.Viewer;
using Torderel.PeldeRel.DocTrayPlugIn.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.PEA;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.PEA.Processing;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.ZUGFeRD.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using DokumentekorbData = PeldeRel.Recognition.ServiceContracts.BusinessObjects;
// PRQA S 2801, 2840 L1

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.PEA
{
    [Service(typeof(IPeaManager))]
    public class PeaManager : IPeaManager
    {
        /// <summary>
        /// Holds the root of the injected work item, so services and state come from the root
        /// rather than from the caller's own work item.
        /// </summary>
        private readonly WorkItem _workItem;

        /// <summary>
        /// Backing field for DocTrayAutomationManager; a null lookup result is not cached, so the
        /// lookup runs again on the next access.
        /// </summary>
        private IDocTrayAutomationManager _docTrayAutomationManager;

        #region Properties

        /// <summary>
        /// Stays false when the work item, its state or the automation manager is missing, or when
        /// initialization throws, so the next IsPeaAutomationEnabled call tries again.
        /// </summary>
        private bool PeaAutomationExtenderInitialized { get; set; }

        /// <summary>
        /// Left null when no entry point is configured or when the object found is not an
        /// IAutomationExtender; automation then reports as off.
        /// </summary>
        private IAutomationExtender PeaAutomationExtender { get; set; }

        #endregion Properties

        #region Constructor

        public PeaManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem.RootWorkItem;
        }

        #endregion Constructor

        #region Services

        public IDocTrayAutomationManager DocTrayAutomationManager => _docTrayAutomationManager ?? (_docTrayAutomationManager = _workItem.Services.Get<IDocTrayAutomationManager>(false));

        #endregion Services


        #region IPeaManager Members

        #region Public interface


        public bool IsPeaAutomationEnabled()
        {
            using (IMethodTrace trace = Tracer.TraceMethod(Level.Final, Namespace.TraceCategory, this))
            {
                // PRQA S 4211 2
                if (!PeaAutomationExtenderInitialized)
                    InitPeaAutomationExtender();

                // Checking the extender first keeps the manager access safe, because the extender
                // is only ever assigned after the manager was found non-null.
                bool ret = (PeaAutomationExtender != null && PeaAutomationExtender.Enabled && DocTrayAutomationManager.IsAutomationEnabled);

                Tracer.SetMethodReturnValue(trace, ret);

                return ret;
            }
        }

        /// <summary>
        /// Returns an empty list, never null. A blank key selects every item; otherwise only the
        /// first item with that key is used. Within an item, only one alternative contributes: the
        /// first one whose value equals alternativeValue, or simply the first alternative when
        /// alternativeValue is null.
        /// </summary>
        public IList<ViewerGeometry> GetGeometryInformationByKey(DokumentekorbData.AnalyserData analyzerData, string key, string alternativeValue)
        {
            IList<ViewerGeometry> geometries = new List<ViewerGeometry>();

            if (analyzerData == null)                       // PRQA S 3355
                return geometries;

            IList<DokumentekorbData.AnalyserDataItem> analyzerDataItems = new List<DokumentekorbData.AnalyserDataItem>();

            // Whitespace counts as blank here, so a key of "  " also selects all items.
            if (string.IsNullOrWhiteSpace(key))             // PRQA S 3355
            {
                analyzerDataItems = analyzerData.Item ?? analyzerDataItems;
            }
            else
            {
                DokumentekorbData.AnalyserDataItem analyzerDataItem = analyzerData.Item?.FirstOrDefault(i => i.Key == key);
                if (analyzerDataItem != null)               /* PRQA S 3355 2 */
                {
                    analyzerDataItems.Add(analyzerDataItem);
                }
            }

            foreach (DokumentekorbData.AnalyserDataItem i in analyzerDataItems) /* PRQA S 28181 */
            {
                // Null items and items without alternatives add nothing.
                if (i != null && i.Alternative != null && i.Alternative.Count > 0)   // PRQA S 3355
                {
                    foreach (var item in i.Alternative)
                    {
                        // Example: with alternatives "A" and "B" and alternativeValue "B", "A" is
                        // skipped, the geometries of "B" are added, and the loop stops.
                        if (alternativeValue != null && item.Value != alternativeValue)
                        {
                            continue;
                        }

                        // A null geometry still adds a default ViewerGeometry, so the list size
                        // matches the stored geometry count.
                        foreach (DokumentekorbData.Geometry geometry in item.Geometries)    /* PRQA S 28181 */
                        {
                            ViewerGeometry viewerGeometry = GetViewerGeometry(geometry);
                            geometries.Add(viewerGeometry);
                        }

                        // Stops after the first alternative used, so later alternatives with the
                        // same value are ignored.
                        break;
                    }
                }
            }

            return geometries;
        }

        public IList<ViewerGeometry> GetGeometryInformationByKey(ITrayDocument document, string key, DokumentekorbData.AnalyserData analyserData, string alternativeValue)
        {
            // The document is only checked for null; the lookup itself depends only on the
            // analyser data.
            if (document == null)
                return new List<ViewerGeometry>();

            return GetGeometryInformationByKey(analyserData, key, alternativeValue);
        }

        public IList<ViewerGeometry> GetGeometryInformationByDocument(ITrayDocument document, DokumentekorbData.AnalyserData analyserData)
        {
            // The empty key selects all items and the null alternative value takes each item's
            // first alternative. The result is therefore the geometries of the top alternative of
            // every item.
            return GetGeometryInformationByKey(document, string.Empty, analyserData, null);
        }

        /// <summary>
        /// Returns the value of the first alternative of the first item with a matching key, or an
        /// empty string when no such item or alternative exists.
        /// </summary>
        public string GetAnalyserValue(string key, DokumentekorbData.AnalyserData analyserData)
        {
            DokumentekorbData.AnalyserDataItem analyserDataItem = analyserData.Item?.FirstOrDefault(i => i.Key == key);
            if (analyserDataItem != null && analyserDataItem.Alternative.Count > 0) // PRQA S 3355
            {
                return analyserDataItem.Alternative[0].Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Only the first alternative's parameters are searched. Matches with a blank value are
        /// skipped, so a later parameter with the same key and a real value can still be returned.
        /// Returns null when nothing is found.
        /// </summary>
        public string GetAnalyserCustomParameter(string key, DokumentekorbData.AnalyserData analyserData, string customParameter)
        {
            DokumentekorbData.AnalyserDataItem analyserDataItem = analyserData.Item?.FirstOrDefault(i => i.Key == key);
            if (analyserDataItem == null || analyserDataItem.Alternative == null || analyserDataItem.Alternative.Count < 1) // PRQA S 3355
            {
                return null;
            }

            foreach (DokumentekorbData.AnalyserDataItemAlternativeParameter param in analyserDataItem.Alternative[0].Parameters)
            {
                if (param.Key == customParameter && !string.IsNullOrWhiteSpace(param.Value))
                {
                    return param.Value;
                }
            }

            return null;
        }

        public bool HasAnalyserValue(string key, DokumentekorbData.AnalyserData analyserData)
        {
            DokumentekorbData.AnalyserDataItem analyserDataItem = analyserData.Item?.FirstOrDefault(i => i.Key == key);
            // True exactly when GetAnalyserValue would return a non-blank string for the same key.
            return analyserDataItem != null && analyserDataItem.Alternative.Count > 0 && !string.IsNullOrWhiteSpace(analyserDataItem.Alternative[0].Value);
        }

        #endregion Public interface

        #region Methods

        /// <summary>
        /// Runs once per successful pass and resolves the extender from the type name stored under
        /// the entry-point state key.
        /// </summary>
        private void InitPeaAutomationExtender()
        {
            try
            {
                // PRQA S 3355 10
                if (_workItem == null || _workItem.State == null || DocTrayAutomationManager == null)
                {
                    return;
                }

                // With automation off, the flag is set so the lookup is not repeated;
                // IsPeaAutomationEnabled returns false anyway.
                if (!DocTrayAutomationManager.IsAutomationEnabled)
                {
                    PeaAutomationExtenderInitialized = true;
                    Tracer.Information(Namespace.TraceCategory, "PeaManager.InitPeaAutomationExtender - No Automation exists.");
                    return;
                }

                // The null-conditional call yields null when the state key has no value, which
                // leads to the informational branch below.
                string entryPointName = _workItem.RootWorkItem.State["PeldeRel.Dokumentekorb.State.DocTrayGlobals.PeaAutomationExtenderEntryPoint"]?.ToString();

                if (!string.IsNullOrEmpty(entryPointName))
                {
                    Type entryPointType = _workItem.Services.Get<ITypeCatalog>(true).GetRegisteredType(entryPointName);

                    object foundItem = Utilities.FindItemByType(_workItem, entryPointType);

                    // The object found for the resolved type is kept only if it implements
                    // IAutomationExtender; anything else is logged and ignored.
                    if (foundItem is IAutomationExtender)   // PRQA S 3404
                    {
                        PeaAutomationExtender = (IAutomationExtender)foundItem;
                    }
                    else
                    {
                        if (foundItem != null)  // PRQA S 3355
                            Tracer.Information(Namespace.TraceCategory, "PeaManager.InitPeaAutomationExtender - Type of PeaAutomationExtender '{0}' is not expected type: '{1}'", foundItem.GetType(), entryPointType);
                        else
                            Tracer.Information(Namespace.TraceCategory, "PeaManager.InitPeaAutomationExtender - No PeaAutomationExtender for type: '{0}' found.", entryPointType);
                    }
                }
                else
                {
                    Tracer.Information(Namespace.TraceCategory,
                        "PeaManager.InitPeaAutomationExtender - No StateValue found for key '{0}'",
                        "PeldeRel.Dokumentekorb.State.DocTrayGlobals.PeaAutomationExtenderEntryPoint");
                }

                // Also reached when no extender was found, so a missing or wrong configuration is
                // logged only once and not looked up again.
                PeaAutomationExtenderInitialized = true;
            }
            catch (Exception ex)    // PRQA S 3428, 2153
            {
                // Errors are logged and swallowed unless they count as system exceptions. The flag
                // stays false, so initialization is retried on the next call.
                Tracer.Error(Namespace.TraceCategory, ex);

                if (DocTrayExceptionHelper.IsSystemException(ex))   /* PRQA S 3457 */
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Converts one stored geometry into a viewer geometry; a null input gives a default
        /// ViewerGeometry.
        /// </summary>
        private static ViewerGeometry GetViewerGeometry(DokumentekorbData.Geometry geometry)
        {
            if (geometry == null)                                       // PRQA S 3355
            {
                return new ViewerGeometry();
            }

            ViewerConfidence viewerConfidence;
            // A confidence text that does not parse, including null, falls back to UNKNOWN.
            // Enum.TryParse also accepts numeric strings, so a number is converted even if it
            // names no defined member.
            if (!Enum.TryParse(geometry.Confidence, out viewerConfidence))
            {
                viewerConfidence = ViewerConfidence.UNKNOWN;
            }

            var viewerGeometry = new ViewerGeometry
            {
                Key = geometry.Key,
                Value = geometry.Value,
                Confidence = viewerConfidence,
                Page = geometry.Page
            };


            // Location and size are left at their defaults when the stored geometry has none.
            if (geometry.Location != null)              // PRQA S 3355
            {
                viewerGeometry.Location = new ViewerLocation(geometry.Location.X, geometry.Location.Y);
            }

            if (geometry.Size != null)                  // PRQA S 3355
            {
                viewerGeometry.Size = new ViewerSize(geometry.Size.Width, geometry.Size.Height);
            }

            return viewerGeometry;
        }

        #endregion Methods



        #endregion IPeaManager Members
    }
}
