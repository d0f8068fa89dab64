/*
 * Declares formatting of a string value according to the name of the field it belongs to.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Presentation.Services
{
    public interface IDmsInputFormatterService
    {
        string FormatValueByField(string fieldName, string fieldValue);
    }
}
