// The document tray plug-in's contract (project's own), written from its implementer (002's CompanyMaskPresentation)
// and its caller (071's CompanyArchiveDataView).
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Pfb;
    using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;

    /// <summary>The company (enterprise) filing mask as its view binds it.</summary>
    public interface ICompanyMaskPresentation : INotifyPropertyChanged
    {
        IList<IMandant> Companies { get; }

        /// <summary>
        /// The selected company and business partner are plain strings, not the IMandant or
        /// IDmsBaseField records that the lists hold.
        /// </summary>
        string SelectedCompany { get; set; }

        bool IsCompanySelected { get; set; }

        /// <summary>
        /// Business partner types and business partners are BindingLists, so a bound grid sees rows
        /// added, removed or replaced without the property itself changing.
        /// </summary>
        BindingList<IBusinessPartnerType> BusinessPartnerTypes { get; }

        BindingList<IDmsBaseField> BusinessPartners { get; }

        string SelectedBusinessPartner { get; set; }

        bool UseOptimizedBusinessPartnersForCompany { get; set; }

        void FindBusinessPartners(string searchString);

        void SelectBusinessPartnerByBrowsing();

        IList<IBenutzer> DmsUsers { get; }

        /// <summary>
        /// The property only has a getter, so the list object stays the same;
        /// RefreshSelectedNoticeUsers passes a new selection as an IList&lt;string&gt;.
        /// </summary>
        List<string> SelectedNoticeUsers { get; }

        void RefreshSelectedNoticeUsers(IList<string> selectedUsers);

        IList<IBereich> Bereich { get; }

        /// <summary>
        /// Ordner and Register are BindingLists, while Bereich is a plain IList, so only folder and
        /// register rows announce in-place changes to a bound view.
        /// </summary>
        BindingList<IOrdner> Ordner { get; }

        BindingList<IRegister> Register { get; }

        IList<IBetreff> Topics { get; }

        IList<IMonthOfAssessment> MonthOfAssessment { get; }

        IList<IDocumentStatus> DocumentStatus { get; }
    }
}
