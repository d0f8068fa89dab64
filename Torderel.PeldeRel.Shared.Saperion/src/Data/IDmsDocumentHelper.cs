/*
 * Declares conversions of a frontend uid either into a hex uid or into a guid, the latter also
 * depending on a context string.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Data
{
    public interface IDmsDocumentHelper
    {
        string ConvertFrontendUidToHexUid(string frontendUid);
        string ConvertFrontendUidToGuid(string frontendUid, string context);
    }
}
