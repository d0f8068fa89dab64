/*
 * Contract for setting up the Aspose licence. AsposePdfWrapper does this through
 * AsposeLicence.Instance in its constructor.
 */

namespace Torderel.DocumentViewer.ConverterService.Licences
{
    public interface IAsposeLicence
    {
        void SetupLicence();
    }
}
