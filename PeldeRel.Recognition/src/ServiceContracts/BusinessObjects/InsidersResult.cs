/*
 * Analysis result that adds a separate XML string to the inherited fields.
 */
namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    public sealed class InsidersResult : AnalyseResult
    {
        public string InsidersXml { get; set; }
    }
}
