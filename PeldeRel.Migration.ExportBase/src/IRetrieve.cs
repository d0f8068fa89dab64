/*
 * Declares the WCF service contract for the remote retrieval service. Each e-mail operation comes
 * in a synchronous and a Task-based form, and either takes a target path or returns the document
 * as a stream. The document is selected by GUID and version, with a flag for EML conversion.
 */
namespace PeldeRel.Migration.ExportBase {
    [global::System.ServiceModel.ServiceContractAttribute(Namespace="http://retrieve.saperion.com", ConfigurationName="RetrieveServiceRef.IRetrieve")]
    public interface IRetrieve {
		[global::System.ServiceModel.OperationContractAttribute()]
        void RetrieveEmail(string DocGuid, bool convertToEML, string path, int docVersion);

        [global::System.ServiceModel.OperationContractAttribute()]
        System.Threading.Tasks.Task RetrieveEmailAsync(string DocGuid, bool convertToEML, string path, int docVersion);
		
		[global::System.ServiceModel.OperationContractAttribute()]
        System.IO.Stream RetrieveEmailAsStream(string DocGuid, bool convertToEML, int docVersion);
		[global::System.ServiceModel.OperationContractAttribute()]
        System.Threading.Tasks.Task<System.IO.Stream> RetrieveEmailAsStreamAsync(string DocGuid, bool convertToEML, int docVersion);
    }
}
