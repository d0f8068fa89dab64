using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Recognition.ServiceContracts.Interfaces
{
    /// <summary>
    /// Defines a client helper caching this methods.
    /// </summary>
    public interface IClientHelper
    {
        /// <summary>
        /// Gets the name of the currently encountered DMS Recognition server.
        /// </summary>
        /// <returns>The name of the currently encountered DMS Recognition server.</returns>
        string GetServerName();

        /// <summary>
        /// Gets the service provided by the current DMS Recognition server.
        /// </summary>
        /// <returns>The service provided by the current DMS Recognition server.</returns>
        IRecognitionServices GetRecognitionService();

        /// <summary>
        /// Gets the service provided by the server with the specified <paramref name="serverName"/>. 
        /// </summary>
        /// <param name="serverName">Specifies the name of the server whose services are to be retrieved.</param>
        /// <returns>The service provided by the server with the specified <paramref name="serverName"/>.</returns>
        IRecognitionServices GetRecognitionService(string serverName);

        /// <summary>
        /// Gets the diagnostic service of the current DMS Recognition server.
        /// </summary>
        /// <returns>The diagnostic service of the current DMS Recognition server.</returns>        
        IDiagnosticServices GetDiagnosticService();
               
        /// <summary>
        /// Gets the diagnostic service of the server with the specified <paramref name="serverName"/>.
        /// </summary>
        /// <param name="serverName">Specifies the name of the server whose services are to be retrieved.</param>
        /// <returns>The diagnostic service of the server with the specified <paramref name="serverName"/>.</returns>
        IDiagnosticServices GetDiagnosticService(string serverName);

        /// <summary>
        /// Converts the specified <paramref name="path"/> into the Universal Naming Convention (UNC) representation.
        /// </summary>
        /// <param name="path">Specifies the path to be converted into its UNC form.</param>
        /// <returns>The UNC form of the specified <paramref name="path"/>.</returns>
        string ConvertToUncPath(string path);

        /// <summary>
        /// Gets the UNC form of the DMS Recognition data path.
        /// </summary>
        /// <param name="componentId">Specifies the ID of the component whose data path is to be retrieved.</param>
        /// <returns>The UNC form of the specified server's data path.</returns>
        string GetDataPathOfComponent(string componentId);

        /// <summary>
        /// A way to get the name of the current windows user.
        /// </summary>
        [ExcludeFromCodeCoverage]
        string GetUser();

        /// <summary>
        /// This method checks if the database schema version is correct.
        /// </summary>
        /// <returns>Returns <c>true</c> if DB version is correct.</returns>
        /// <remarks>If called on server side the method returns <c>false</c>!</remarks>
        bool CheckDbVersion();

        /// <summary>
        /// Fills the whole document state prperty.
        /// </summary>
        /// <param name="analyzerData">The analyze data string.</param>
        /// <param name="isAnalysisPossible">The value, that indicates is analysis possible.</param>
        /// <returns>The detailed document state.</returns>
        DetailedDocumentState FillDocumentState(string analyzerData, bool isAnalysisPossible);

    }
}
