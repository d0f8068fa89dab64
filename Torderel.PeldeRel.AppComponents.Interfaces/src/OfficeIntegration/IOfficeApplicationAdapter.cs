/*
 * Wraps one running Office application behind a common contract, so use cases can treat Word,
 * Excel, PowerPoint and Outlook alike. The adapter holds the native application object, reports
 * which OiApplication value it stands for, and connects to or disconnects from native events;
 * ToggleEvents switches those events on or off. Ribbon-level actions (query, archive, archive new,
 * add to document, insert link) start here. The save helpers report which extension and native
 * format a save uses. GuardLongRunningActions returns an IDisposable whose disposal ends the
 * guarded state, so that object belongs in a using block around the work.
 */
using System;

using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    /// <summary>
    /// Derives from IDisposable, so whoever creates an adapter must dispose it. NativeApplication
    /// is typed as object, so callers cast it to the interop type they expect, and the setter lets
    /// the native object be assigned after construction. IsFileSupported and OpenDocument work on
    /// physical file names. GetSaveFormatFromExtension returns the format as object, since each
    /// host uses its own format enumeration.
    /// </summary>
    public interface IOfficeApplicationAdapter : IDisposable
    {
        /// <summary>
        /// Returns the native Office object.
        /// </summary>
        object NativeApplication { get; set; }

        /// <summary>
        /// Returns the localized name of the office application
        /// </summary>
        string ApplicationName { get; }

        /// <summary>
        /// Returns the <see cref="OiApplication"/> member that is associated with this adapter.
        /// </summary>
        OiApplication Application { get; }

        /// <summary>
        /// Signals the "adapter" to connect to an Office application's native events.
        /// </summary>
        void SubscribeOfficeIntegrationEvents();

        /// <summary>
        /// Signals the "adapter" to disconnect from an Office application's native events.
        /// </summary>
        void UnsubscribeOfficeIntegrationEvents();

        /// <summary>
        /// Implement this method only if the office application provides additional startup QueryTasks
        /// </summary>
        /// <param name="name">Name of the StartupString</param>
        /// <returns>The value of the specified StartupString</returns>
        string GetInitialStartupString(string name);

        /// <summary>
        /// QueryDocumentIn the specific office application
        /// </summary>
        void QueryDocument();

        /// <summary>
        /// Archives the document in the specific office application
        /// </summary>
        void ArchiveActiveDocument();

        /// <summary>
        /// Archives a new document in the specific office application
        /// </summary>
        void ArchiveNewDocument();

        /// <summary>
        /// Adds the document as attachment in the specific office application
        /// </summary>
        void AddToDocument();

        /// <summary>
        /// Insert a link for the active document in the specific office document
        /// </summary>
        void InsertLink();

        /// <summary>
        /// Implement this method only if it is possible to determine the native save extension.
        /// </summary>
        /// <returns>The native save extension of the Office product.</returns>
        string GetDefaultSaveExtension();

        /// <summary>
        /// Implement this method only if it is supported to query the save format based on an extension.
        /// </summary>
        /// <param name="saveAsFullFileName">The physical filename whose extension should be used to determine the "native save as" type.</param>
        object GetSaveFormatFromExtension(string saveAsFullFileName);

        /// <summary>
        /// Returns the extension that belongs to the number of the type of single document used for the SaveAs operation.
        /// <example>
        ///   For Powerpoint it returns the "ppsm" extension for the type ppSaveAsOpenXMLShowMacroEnabled.
        ///   For all the other types and all other Office products the method returns null.
        /// </example>
        /// </summary>
        string GetMacroSaveExtension();

        /// <summary>
        /// Trigger the native events
        /// </summary>
        /// <param name="enableEvents">true if native events should be enabled, otherwise false</param>
        void ToggleEvents(bool enableEvents);

        /// <summary>
        /// Returns wether a filename is supported for opening in office application.
        /// </summary>
        /// <param name="fullFileName">The full filename to check.</param>
        /// <returns>true if the filename given if supported in the native application, otherwise false.</returns>
        bool IsFileSupported(string fullFileName);

        /// <summary>
        /// Opens a new native document of the application with the physical file given.
        /// </summary>
        /// <param name="fullFileName">The full filename of the file to open.</param>
        void OpenDocument(string fullFileName);

        /// <summary>
        /// Guards the Office Application during a long running process by ignoring warnings, disallowing cancellations and showing an hour glass cursor.
        /// It is important to dispose the object returned after the operation completed. Use the using keyword.
        /// </summary>
        /// <returns>An instance of the type that implements IDisposable that should be disposed after the operation completed.</returns>
        IDisposable GuardLongRunningActions();

        /// <summary>
        /// Sets a caption at application level; IOfficeDocumentAdapter has its own SetCaption for a
        /// single document.
        /// </summary>
        void SetCaption(string caption);
    }
}
