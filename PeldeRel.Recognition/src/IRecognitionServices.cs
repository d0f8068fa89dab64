/*
 * WCF contract for submitting one document for analysis; the caller gets a DocumentAnalyseState
 * back in the reply.
 */
using System.ServiceModel;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;

namespace PeldeRel.Recognition
{
    [ServiceContract(Namespace = "http://xml.torderel.de/Dms/Recognition/v01")]
    public interface IRecognitionServices
    {
        /// <summary>
        /// Signature stays the same for the request DDA.
        /// It's vulnerable to large files.
        /// </summary>
        [OperationContract]
        DocumentAnalyseState AnalyseDocumentAsync(AnalyseInstruction analyseInstruction);
    }
}
