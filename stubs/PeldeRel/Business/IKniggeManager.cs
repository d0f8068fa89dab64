// Stand-in for the new DMS's subject catalogue: the subjects of a document class.
namespace PeldeRel.Business
{
    public interface IKniggeManager
    {
        IKniggeCollection GetKniggeByDocumentClass(int documentClass, bool includeInactive, bool includeHidden);

        /// <summary>The subjects whose name starts with the filter (all for an empty one).</summary>
        IKniggeCollection GetKnigge(string filter);

        void Delete(IKnigge knigge);

        void SaveKnigge(IKnigge knigge);

        /// <summary>Reads subjects from a subject export file.</summary>
        System.Collections.Generic.IEnumerable<IKnigge> ReadKniggeListFromXml(string fileName);

        /// <summary>Imports the subjects of a subject export file (the work item shows the progress; may be null).</summary>
        void ImportXmlKnigge(Torderel.Framework.PresentationModel.UIWorkItem workItem, string fileName);
    }
}
