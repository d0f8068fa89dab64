/*
 * Declares one call that runs the document tray as its own application, optionally in scan mode,
 * for nullable firm, company and location numbers.
 */
namespace PeldeRel.Extensions.Scanning.Workflow
{
  public interface IDocTrayStartWorkItem
    {
    void RunDocTrayAsApplication(bool startWithScanModus, int? firmNumber, int? companyNumber, int? locationNumber);
    }
}
