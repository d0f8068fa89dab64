/*
 * The partner a multi-index configuration is for (element Partner of MultiIndexPartner).
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    public interface IPartner
    {
        string Name { get; }
    }
}
