// Stand-in for the vendor framework's configuration context: the configuration of one key (a plug-in or program part).
namespace Torderel.Framework.ConfigurationModel
{
    public interface IConfigurationContext
    {
        string Key { get; }

        /// <summary>The file the context is read from.</summary>
        string Location { get; }

        /// <summary>The profile the context is read through (null: the file at Location).</summary>
        IConfigurationProfile Profile { get; }
    }
}
