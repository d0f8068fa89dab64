// The document tray plug-in's contract (project's own), written from its callers (003, 133; implemented by 002's IndexMaskPresentation).
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using Torderel.PeldeRel.DocTrayPlugIn.Business;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
    using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;
    using Torderel.PeldeRel.DocTrayPlugIn.Phantasy;

    /// <summary>The tax-office filing mask (002's IndexMaskPresentation) as its validators and rules read and set it.</summary>
    public interface IIndexMaskPresentation : IRuleDataProvider
    {
        string SelectedIndexDataType { get; set; }

        IList<IBrowseClient> Clients { get; }

        ulong? SelectedClientNumber { get; set; }

        IList<IBrowseLawfile> Lawfiles { get; }

        string SelectedLawfile { get; set; }

        BindingList<IComfortAssignment> Assignments { get; }

        string SelectedAssignment { get; set; }

        short? SelectedYearOfAssessment { get; set; }

        bool ReferenceFile { get; set; }

        uint? SelectedEmployee { get; set; }

        IList<IBereich> Bereich { get; }

        string SelectedBereich { get; set; }

        BindingList<IOrdner> Ordner { get; }

        string SelectedOrdner { get; set; }

        BindingList<IRegister> Register { get; }

        string SelectedRegister { get; set; }
    }
}
