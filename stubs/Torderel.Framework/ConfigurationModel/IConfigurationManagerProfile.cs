// Stand-in for the vendor framework's configuration-manager profile: the profile an application hands its
// configuration manager (the XML profiles are such profiles).
namespace Torderel.Framework.ConfigurationModel
{
    public interface IConfigurationManagerProfile : IConfigurationProfile
    {
    }
}
