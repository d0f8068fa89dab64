// Stand-in for the recognition server's recognition service: a plain stand-in, as this machine has no recognition
// engine. It accepts an analysis instruction that names the steps of its operations, records it as a line
// "AnalyseDocumentAsync <document guid> sync <steps> async <steps> <repository content>" on its output and answers
// Success; an instruction without steps to run is answered NoAnalyseInstruction. No analysis runs: the instruction's
// entry in the analysis queue (AnalysisQueue) ends with the error that there is no engine.
namespace RecognitionServer
{
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using PeldeRel.Recognition;
    using PeldeRel.Recognition.ServiceContracts.BusinessObjects;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class RecognitionServices : IRecognitionServices
    {
        private readonly TextWriter record;

        public RecognitionServices(TextWriter record)
        {
            this.record = record;
        }

        public DocumentAnalyseState AnalyseDocumentAsync(AnalyseInstruction analyseInstruction)
        {
            var async = analyseInstruction?.AsyncOperation;
            if (async == null || async.StepNamesToExecute.Count == 0)
            {
                return DocumentAnalyseState.NoAnalyseInstruction;
            }

            var sync = analyseInstruction.SyncOperation;
            this.record.WriteLine("AnalyseDocumentAsync {0} sync {1} async {2} {3}",
                analyseInstruction.MetaData?.Guid,
                sync == null ? "-" : string.Join(",", sync.StepNamesToExecute),
                string.Join(",", async.StepNamesToExecute),
                string.Join(" | ", async.RepositoryContent.Select(c => c.ToString())));
            this.record.Flush();
            AnalysisQueue.Add(analyseInstruction);
            return DocumentAnalyseState.Success;
        }
    }
}
