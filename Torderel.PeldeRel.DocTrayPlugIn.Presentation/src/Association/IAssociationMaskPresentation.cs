// The document tray plug-in's contract of the association (chambers) filing mask (project's own), written from its
// callers: 071's AssociationArchiveDataView (the lists its combo boxes show, the selected topic rule it mirrors, the
// browse buttons) and its controller; 002's AssociationMaskPresentation implements it.
using System.Collections.Generic;
using System.ComponentModel;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;

namespace Torderel.PeldeRel.DocTrayPlugIn.Bll.PresentationModel
{
    public interface IAssociationMaskPresentation : INotifyPropertyChanged
    {
        IList<IMandant> Clients { get; }

        IList<IBereich> Bereich { get; }

        BindingList<IOrdner> Ordner { get; }

        BindingList<IRegister> Register { get; }

        IList<IBetreff> Topics { get; }

        IList<IDocumentStatus> DocumentStatus { get; }

        BindingList<IBetreffKnigge> TopicRulesFiltered { get; }

        IList<ILehrgang> CoursesOfLectures { get; }

        IList<IEreignis> Occasions { get; }

        IList<IAktenzeichen> ReferenceNumbers { get; }

        IList<IPerson> Persons { get; }

        IList<IBenutzer> DmsUsersFiltered { get; }

        IList<IBenutzer> DmsAuthors { get; }

        IList<IFundstelle> PlacesOfFindings { get; }

        IList<IPrioritaet> Priorities { get; }

        string SelectedTopicRule { get; set; }

        void BrowseMultipleUsers();

        void BrowseReferenceNumber();

        void BrowseDocumentsForReferenceNumberInfo();

        void BrowsePerson();

        void BrowseDocumentsForPersonInfo();

        void BrowseCourseOfLecture();

        void BrowseDocumentsForCourseOfLectureInfo();

        void BrowseOccassion();

        void BrowseDocumentsForOccasionInfo();

        void BrowseTopicRule();

        void BrowseAblageRahmenInfo();
    }
}
