// Stand-in for the framework's configuration context: one configuration source and where it lies.
namespace Torderel.Framework.ConfigurationModel
{
    public interface IConfigurationContext
    {
        string Location { get; }

        /// <summary>The key (plug-in or application) whose section the context reads.</summary>
        string Key { get; }
    }
}
