/*
 * Inspection result that attaches a RemoteDataQualityReport, which stays null until assigned.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteInspectionDataQuality : RemoteInspection
    {
        public RemoteDataQualityReport DataQualityReport { get; set; }
    }
}
