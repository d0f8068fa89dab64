/*
 * Controller of the company (enterprise) filing mask (project's own), written from its view
 * (CompanyArchiveDataView): it takes the mask's presentation from the work item's state (put there by the
 * work item that shows the view), announces a new partner list (state
 * "PeldeRel.Dokumentekorb.Presentation.StateKey.BusinessPartnerBinding", which the mask sets) through
 * PropertyChanged, and reads the tray's global settings (legacy subject list).
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation.Company
{
    using System.ComponentModel;
    using global::PeldeRel.Dokumentekorb.Common;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.EventModel;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.SettingsModel;
    using Torderel.Framework.StateModel;

    public class CompanyMaskController : Controller, INotifyPropertyChanged
    {
        public const string PresentationStateKey = "PeldeRel.Dokumentekorb.Presentation.StateKey.CompanyMaskPresentation";

        public const string BusinessPartnerBindingStateKey = "PeldeRel.Dokumentekorb.Presentation.StateKey.BusinessPartnerBinding";

        private ICompanyMaskPresentation companyMaskPresentation;
        private GlobalSettings globalSettings;

        public event PropertyChangedEventHandler PropertyChanged;

        [State(PresentationStateKey)]
        public ICompanyMaskPresentation CompanyMaskPresentation
        {
            get => this.companyMaskPresentation;
            set
            {
                if (this.companyMaskPresentation != value)
                {
                    this.companyMaskPresentation = value;
                    this.FirePropertyChanged(PresentationStateKey);
                }
            }
        }

        [StateChanged(BusinessPartnerBindingStateKey, ThreadOption.UserInterface)]
        public void OnBusinessPartnerBindingChanged(object sender, StateChangedEventArgs e)
        {
            this.FirePropertyChanged(BusinessPartnerBindingStateKey);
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
