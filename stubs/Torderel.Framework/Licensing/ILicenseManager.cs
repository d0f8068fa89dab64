// Stand-in for the vendor framework's licence manager (service of the plug-in "Torderel.Framework.Licensing").
namespace Torderel.Framework.Licensing
{
    public interface ILicenseManager
    {
        IRunLicenseProvider GetRunLicenseProvider();
    }
}
