/*
 * Contract for checking requirements, directly or as a Task, and for querying the active data
 * path, export path settings and user validity.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using System.Threading.Tasks;

namespace PeldeRel.Migration.Service.Interface
{
  public interface IRequirementsWorkItem
  {
    string GetActiveDataPath();

    void CheckRequirements();
    Task StartCheckRequirementsTask();
    void UpdateDataQualityReport();

    void TransferArp();

    UserValidResult IsUserValid();

    bool IsExportPathDefined();
    string GetExportPath();
    bool IsEloExport();

    bool HasDataPathChanged();
  }
}
