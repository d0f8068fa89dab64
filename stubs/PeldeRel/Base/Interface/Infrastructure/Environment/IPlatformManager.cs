// Stand-in for the new DMS's platform manager: whether a component of the installed environment is installed.
namespace PeldeRel.Base.Interface.Infrastructure.Environment
{
    public interface IPlatformManager
    {
        bool IsComponentInstalled(string componentId);

        /// <summary>True on the BO edition (the setting "PeldeRel.Platform.IsBo").</summary>
        bool IsBo { get; }

        /// <summary>True on the Mittelstand edition (the setting "PeldeRel.Platform.IsMittelstand").</summary>
        bool IsMittelstand { get; }
    }
}
