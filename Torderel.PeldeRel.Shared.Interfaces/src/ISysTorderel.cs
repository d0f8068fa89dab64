/*
 * Holds system-wide settings: the master data source, switches for outbound, inbound, mobile and
 * external case files, and default cost centre, branch, subject group and company. It also holds
 * placeholder texts for client and order values and the common Sys fields.
 */
using System;



namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  public interface ISysTorderel : IDmsBaseDto
  {
    bool Pocket { get; set; }
    MasterDataSystems MasterDataSystem { get; set; }
    string DdmaArchiveMask { get; set; }
    string DmsModelVersion { get; set; }
    bool UseOutbound { get; set; }
    bool UseInbound { get; set; }
    string Build { get; set; }
    bool OutboundReadonly { get; set; }
    bool OutboundCentral { get; set; }
    string DefaultCostCentre { get; set; }
    string DefaultBranch { get; set; }
    string DefaultSubjectGroup { get; set; }
    string DefaultCompany { get; set; }
    string EmployeeOrder { get; set; }
    /// <summary>
    /// Unlike the Sys timestamp this date is nullable, so a missing sync date is null rather than a
    /// sentinel value.
    /// </summary>
    DateTime? CaseFileSyncDate { get; set; }
    string Scheme { get; set; }
    string PlaceholderClientIdentifier { get; set; }
    string PlaceholderClientNumber { get; set; }
    string PlaceholderClientName { get; set; }
    string PlaceholderOrderYearNumber { get; set; }
    string PlaceholderOrderName { get; set; }
    bool ExternalCaseFiles { get; set; }
    bool COPYGERBEZEICHNUNG1 { get; set; }
    bool MobileExtension { get; set; }
    DateTime SysTimeStamp { get; set; }
    string SysModifyUser { get; set; }
    int SysIndexState { get; set; }
        bool GuidIdMapping { get; set; }
    }
}
