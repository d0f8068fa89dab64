namespace PeldeRel.PlugIn.Dibu
{
    using System;
    using System.Collections.Generic;
    using Torderel.Framework.PresentationModel.Workspaces;

    /// <summary>
    ///     Represents the DIBU PlugIn as a service.
    ///     <remarks>
    ///         <para>
    ///             This interface is part of the DIBU plug-in interface. Changes to this interface may result in losing interoperability
    ///             with existing plug-ins.</para>
    ///     </remarks>
    /// </summary>
    public interface IDibuDocumentManagement
    {
        /// <summary>
        /// Occurs when index data available, supported or changed.
        /// </summary>
        event EventHandler<DibuSelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// Occurs when double-clicked.
        /// </summary>
        event EventHandler DoubleClicked;

        /// <summary>
        /// Runs the DIBU package.
        /// </summary>
        /// <remarks>Execute this method before calling any other method 
        /// except <see cref="ProvideFiles"/> or <see cref="MarkDocuments"/>. 
        /// Also <see cref="Terminate"/> must be called before finishing plug-in service.</remarks>
        void Run();
        
        /// <summary>
        /// Ends DIBU package.
        /// </summary>
        /// <remarks>In case it is necessary to use DIBU package give plug-in service it is mandatory to call this method.
        /// Also <see cref="Run"/> method must be called before calling any other method 
        /// except <see cref="ProvideFiles"/> or <see cref="MarkDocuments"/>.</remarks>
        void Terminate();

        /// <summary>
        ///     Displays the list of documents.
        /// </summary>
        /// <param name="workspace">The workspace for the list.</param>
        /// <param name="clientNumber">The client number.</param>
        void ShowList(IWorkspace workspace, int clientNumber);

        /// <summary>
        ///     Selects the next document in the list.
        /// </summary>
        void SelectNext();

        /// <summary>
        ///     Selects the previous document in the list.
        /// </summary>
        void SelectPrevious();

        /// <summary>
        ///     Provides the index data of the specified document.
        /// </summary>
        /// <param name="id">The document id.</param>
        /// <returns>
        ///     The index data of the specified document or <c>null</c> if the document dose not exists.
        /// </returns>
        DibuIndexData GetIndexData(string id);

        /// <summary>
        ///     Shows the index dialog.
        /// </summary>
        /// <param name="id">The document id.</param>
        /// <returns>value of <see cref="DibuDialogResult"/> according to the dialog result.</returns>
        DibuDialogResult ShowIndexDialog(string id);

        /// <summary>
        ///     Shows the settings.
        /// </summary>
        /// <param name="type">Settings type of <see cref="DibuSettingsType"/>.</param>
        /// <returns>value of <see cref="DibuDialogResult"/> according to the dialog result.</returns>
        DibuDialogResult ShowSettingsDialog(DibuSettingsType type);

        /// <summary>
        ///     Gets the current import settings.
        /// </summary>
        /// <param name="clientNumber">The client number.</param>
        /// <returns>XML representation of current settings.</returns>
        string GetImportSettingsData(int clientNumber);

        /// <summary>
        ///     Indicates whether or not a document with the specified id exists.
        /// </summary>
        /// <param name="id">The id to check for.</param>
        /// <returns>A nullable Boolean that is <c>true</c> if a matching document exists; <c>false</c> if no matching document exists; <c>null</c> if existence cannot be determined.</returns>
        bool? ExistsDocument(string id);

        /// <summary>
        ///     Imports a set of files as documents.
        /// </summary>
        /// <param name="settings">The settings to use.</param>
        /// <param name="importData">The list of documents to import.</param>
        void ImportDocuments(string settings, IEnumerable<DibuImportData> importData);

        /// <summary>
        ///     Provides the files of the specified document.
        /// </summary>
        /// <param name="id">The document id.</param>
        /// <returns>List of provided files.</returns>
        IEnumerable<string> ProvideFiles(string id);

        /// <summary>
        ///     Mark documents with the specified id as managed by interface method <see cref="MarkDocuments"/>.
        /// </summary>
        /// <param name="ids">Enumerable of id to check for.</param>
        void MarkDocuments(IEnumerable<string> ids);
    }
}
