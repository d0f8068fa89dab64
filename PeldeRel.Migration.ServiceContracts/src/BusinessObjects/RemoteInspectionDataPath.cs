/*
 * Inspection result that adds one free-text string, VariableActionText, to RemoteInspection.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteInspectionDataPath : RemoteInspection
    {
        public string VariableActionText { get; set; }
    }
}
