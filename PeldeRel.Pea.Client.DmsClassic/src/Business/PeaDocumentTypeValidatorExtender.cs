/*
 * Decides whether index data recognized for a scanned document may be accepted, for the index
 * masks it attaches to. Each read of ObjectIsValid loads the current settings through the save
 * manager. Only when the feature is enabled does it inspect the topic rules entry of analyser
 * data; every other case counts as valid. While checking, it records the topic rule id and
 * document type name it found in two properties that callers can read afterwards.
 */
using System;
using System.Linq;
using PeldeRel.Dokumentekorb.Data;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using AnalyserData = PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserData;
using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.Framework.Extenders;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.DmsClassic.Business
{
    /// <summary>
    /// Validator Extender für die PEA-Funktionalität.
    /// </summary>
    [CustomIndexDataValidatorExtender(typeof(IDocumentTypeValidatorExtender))]
    public class PeaDocumentTypeValidatorExtender : IDocumentTypeValidatorExtender
    {
        private readonly WorkItem workItem;

        private IPeaSaveManager peaSaveManager;
        /// <summary>
        /// Resolved on first use and cached, so the service only has to be registered by the time
        /// validation first runs.
        /// </summary>
        private IPeaSaveManager PeaSaveManager => peaSaveManager ?? (peaSaveManager = workItem.Services.Get<IPeaSaveManager>());

        private bool IsPeaEnabled
        {
            get
            {
                // Settings are reloaded on every read, so a change to the saved flag takes effect
                // on the next validation; a null result falls back to default settings.
                var peaSettings = PeaSaveManager.LoadSettings<InternalInterface.BusinessObjects.PeaSettings>() ?? new InternalInterface.BusinessObjects.PeaSettings();
                return peaSettings.PeaSetupSettings.IsPeaEnabled;
            }
        }

        [InjectionConstructor]
        public PeaDocumentTypeValidatorExtender([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        #region IExtender Members

        public bool CanExtend(object extendee, IExtenderContext extenderContext)
        {
            // Only index mask presentations are extended; any other extendee is declined.
            return (extendee is IIndexMaskPresentation);
        }

        #endregion

        #region ICustomIndexDataValidatorExtender Members

        public bool IsActive
        {
            get { return true; }
            set { }
        }

        public object ObjectToValidate { get; set; }

        public bool ObjectIsValid
        {
            get
            {
                AnalysedTopicRule = null;
                AnalysedDocumentTypeName = null;

                // The pattern match also excludes null, and objects of any other type fall through
                // to valid without being checked.
                if (IsPeaEnabled && ObjectToValidate is AnalyserData analyserData)
                {
                    var analyserDataTopicRules = analyserData.Item.FirstOrDefault(d => d.Key == "IndexMask.TopicRules");
                    if (analyserDataTopicRules != null && analyserDataTopicRules.Alternative != null && analyserDataTopicRules.Alternative.Count >= 1 &&
                        !string.IsNullOrEmpty(analyserDataTopicRules.Alternative[0].Value))
                    {
                        var analyserDataItemAlternative = analyserDataTopicRules.Alternative[0];

                        // Without at least one parameter the entry is treated as valid.
                        if (analyserDataItemAlternative.Parameters != null && analyserDataItemAlternative.Parameters.Count >= 1)
                        {
                            // Both results are cleared before the scan so values from an earlier
                            // object do not carry over into this one.
                            AnalysedTopicRule = null;
                            AnalysedDocumentTypeName = null;
                            var IsTopicBaseType = false;

                            // Later parameters with the same key overwrite earlier ones, while a
                            // base type flag of "1" stays set for the rest of the loop once seen.
                            foreach (var parameter in analyserDataItemAlternative.Parameters)
                            {
                                if (parameter.Key == "Dms.TopicRules.IsBaseType" && !string.IsNullOrWhiteSpace(parameter.Value) && parameter.Value == "1")
                                {
                                    IsTopicBaseType = true;
                                }

                                if (parameter.Key == "Dms.TopicRules.DmsId" && !string.IsNullOrWhiteSpace(parameter.Value))
                                {
                                    AnalysedTopicRule = parameter.Value;
                                }
                                else if (parameter.Key == "Dms.TopicRules.Type" && !string.IsNullOrWhiteSpace(parameter.Value))
                                {
                                    AnalysedDocumentTypeName = parameter.Value;
                                }
                            }

                            // Valid unless a type name was found that is neither a base type nor
                            // mapped to a topic rule id. Example: Type="Letter" with
                            // IsBaseType="0" and no DmsId gives false; adding DmsId="17" or
                            // IsBaseType="1" gives true; no Type at all gives true.
                            return string.IsNullOrWhiteSpace(AnalysedDocumentTypeName) || IsTopicBaseType || AnalysedTopicRule != null;
                        }
                    }
                }

                return true;
            }
            set { }
        }

        /// <summary>
        /// Gets the analysed DMS topic rule.
        /// </summary>
        /// <value>The analysed DMS topic rule.</value>
        public string AnalysedTopicRule { get; private set; }

        /// <summary>
        /// Gets the analysed document type name.
        /// </summary>
        /// <value>The analysed document type name.</value>
        public string AnalysedDocumentTypeName { get; private set; }

        #endregion
    }
}
