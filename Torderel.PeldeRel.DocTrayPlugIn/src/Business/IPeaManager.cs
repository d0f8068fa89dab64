using System.Collections.Generic;
using PeldeRel.Dokumentekorb.Data;
using AnalyserData = PeldeRel.Recognition.ServiceContracts.BusinessObjects.AnalyserData;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Dokumentekorb.Public.Viewer;
namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// A class that handles access to scanned pea analysis data.
    /// </summary>
    public interface IPeaManager
    {
        /// <summary>
        /// Is pea automation installed and enabled?
        /// </summary>
        /// <returns>True if IPeaActivation.ActivationState is PeaActivationState.ActivationActive.</returns>
        bool IsPeaAutomationEnabled();

        /// <summary>
        /// Gets the cated information for pea analysis results with a specific key.
        /// </summary>
        /// <param name="analyzerData">All recognition results of the analysis.</param>
        /// <param name="key">The unique key for the result item.</param>
        /// <param name="alternativeValue">An alternative value for the case that the value could not be determined.</param>
        /// <returns>
        /// If values more than one were found with the specified key, the all values will be concated and the geometry is an aggregation.
        /// If there are no values with the specified key, you will get an empty <see cref="ViewerGeometry"/> with the value of the given alternativeValue.
        /// Never <c>null</c> or empty.
        /// </returns>
        IList<ViewerGeometry> GetGeometryInformationByKey(AnalyserData analyzerData, string key, string alternativeValue);

        /// <summary>
        /// Gets the cated information for pea analysis results with a specific key of a document. 
        /// A description will be get from document metadata.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="key">The unique key for the result item.</param>
        /// <param name="analyserData">All recognition results of the analysis.</param>
        /// <param name="alternativeValue">An alternative value for the case that the value could not be determined.</param>
        /// <returns>
        /// If values more than one were found with the specified key, the all values will be concated and the geometry is an aggregation.
        /// If there are no values with the specified key, you will get an empty <see cref="ViewerGeometry"/> with the value of the given alternativeValue
        /// and a description coming from the document metadata.
        /// Never <c>null</c> or empty.
        /// </returns>
        IList<ViewerGeometry> GetGeometryInformationByKey(ITrayDocument document, string key, AnalyserData analyserData, string alternativeValue);

        /// <summary>
        /// Gets the geometry information by document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="analyserData">The analysis data.</param>
        /// <returns>List of <see cref="ViewerGeometry"/> of the document.</returns>
        IList<ViewerGeometry> GetGeometryInformationByDocument(ITrayDocument document, AnalyserData analyserData);


        /// <summary>Gets the analyser value for the specified key.</summary>
        /// <param name="key">The key for the needed field.</param>
        /// <param name="analyserData">The analysis data.</param>
        /// <returns>Value of the key.</returns>
        string GetAnalyserValue(string key, AnalyserData analyserData);
    
        /// <summary>
        /// Gets the alternative value depending on key.
        /// </summary>
        ///  <param name="key">Key for specific field.</param>
        /// <param name="analyserData">The analyser data.</param>
        /// <param name="customParameter">A customParameter defined in adminClient: targetStatic=&quot;DOCUMENT\Inhalt\INF\External\Torderel.PeldeRel.DocTrayPlugIn.ViewerExtension\@VGSClientAssignmentState&quot; </param>
        /// <returns>Returns the corresponding value to given key.</returns>
        string GetAnalyserCustomParameter(string key, AnalyserData analyserData, string customParameter);

        /// <summary>
        /// Determines whether the specified analyser data has value with the specific key.
        /// This method let's you avoid using of "if", you can call it directly.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="analyserData">The analyser data.</param>
        /// <returns>
        ///   <c>true</c> if the specified analyser data has value; otherwise, <c>false</c>.
        /// </returns>
        bool HasAnalyserValue(string key, AnalyserData analyserData);
    }
}
