// The document tray plug-in's contract (project's own), written from its callers (002's masks, 133).
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    using System.Collections.Generic;
    using Torderel.Framework.Extenders;

    /// <summary>An extender that adds fields to a filing mask (accounting, contracts, ...); the subject builder sets its fields by rule.</summary>
    public interface IIndexMaskPresentationExtender : IExtender
    {
        /// <summary>The extender's name; its Visible changes reach the view under it.</summary>
        string Key { get; }

        /// <summary>Sets the extender's property of that name to a subject rule's value; whether it was set.</summary>
        bool SetValueByRule(string propertyName, object value);

        /// <summary>The extender's fields as index data items (key, value).</summary>
        IEnumerable<KeyValuePair<string, string>> StoreIndexData();

        void PrepareRestoreIndexData();

        /// <summary>Takes its fields back from the document's index data (key, value).</summary>
        void RestoreIndexData(Dictionary<string, string> indexData);

        void FinishRestoreIndexData();

        /// <summary>Resets its fields for a new document.</summary>
        void CreateNewIndexData();

        void DetermineConfigurationAndVisibility();

        /// <summary>Whether its fields are shown; changes are raised as PropertyChanged "Visible".</summary>
        bool Visible { get; }

        /// <summary>Its fields as archive attributes (name, value) of the document to file.</summary>
        IDictionary<string, string> GetArchiveData();
    }
}
