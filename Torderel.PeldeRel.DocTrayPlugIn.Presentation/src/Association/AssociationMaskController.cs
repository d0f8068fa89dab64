/*
 * Controller of the association (chambers) filing mask (project's own), written from its view
 * (AssociationArchiveDataView): it takes the mask's presentation and the validation results from
 * the work item's state, announces each new one under its state key through PropertyChanged (the
 * view rebinds or shows the errors), and reads the tray's global settings (legacy subject list).
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.Association
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using global::PeldeRel.Dokumentekorb.Common;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.SettingsModel;
    using Torderel.Framework.StateModel;
    using Torderel.Framework.Validation;
    using Torderel.PeldeRel.DocTrayPlugIn.Bll.PresentationModel;

    public class AssociationMaskController : Controller, INotifyPropertyChanged
    {
        public const string PresentationStateKey = "PeldeRel.Dokumentekorb.Presentation.StateKey.AssociationMaskPresentation";

        public const string ValidationResultsStateKey = "PeldeRel.Dokumentekorb.Presentation.StateKey.ValidationResults";

        private IAssociationMaskPresentation associationMaskPresentation;
        private IList<IValidationResult> validationResults;
        private GlobalSettings globalSettings;

        public event PropertyChangedEventHandler PropertyChanged;

        [State(PresentationStateKey)]
        public IAssociationMaskPresentation AssociationMaskPresentation
        {
            get => this.associationMaskPresentation;
            set
            {
                if (this.associationMaskPresentation != value)
                {
                    this.associationMaskPresentation = value;
                    this.FirePropertyChanged(PresentationStateKey);
                }
            }
        }

        [StateChanged(PresentationStateKey, ThreadOption.UserInterface)]
        public void OnAssociationMaskPresentationChanged(object sender, StateChangedEventArgs e)
        {
            this.AssociationMaskPresentation = e.NewValue as IAssociationMaskPresentation;
        }

        public IList<IValidationResult> ValidationResults
        {
            get => this.validationResults ?? (this.validationResults = this.State?[ValidationResultsStateKey] as IList<IValidationResult>);
        }

        [StateChanged(ValidationResultsStateKey, ThreadOption.UserInterface)]
        public void OnValidationResultsChanged(object sender, StateChangedEventArgs e)
        {
            this.validationResults = e.NewValue as IList<IValidationResult>;
            this.FirePropertyChanged(ValidationResultsStateKey);
        }

        /// <summary>The tray's enterprise-wide settings, read once (a new settings object where none is stored).</summary>
        public GlobalSettings GlobalSettings
            => this.globalSettings ?? (this.globalSettings = this.WorkItem.Services.Get<ISettingsManager>(true).ReadSettings<GlobalSettings>(
                   "PeldeRel.Dokumentekorb.SettingsContext.Enterprise", "PeldeRel.Settings.GlobalSettings", false, NotPresentBehavior.ReturnNewSettings));

        private void FirePropertyChanged(string propertyName)
        {
            using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, propertyName))
            {
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
