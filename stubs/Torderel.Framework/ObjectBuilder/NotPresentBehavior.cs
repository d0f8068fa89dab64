// Stand-in for the vendor framework's object builder: what a [Dependency] (and ISettingsManager.ReadSettings) does when nothing is
// registered (kept).
namespace Torderel.Framework.ObjectBuilder
{
    public enum NotPresentBehavior
    {
        /// <summary>Build a new object of the dependency's type and register it under its name.</summary>
        CreateNew,
        /// <summary>Give null (default of the type).</summary>
        ReturnNull,
        /// <summary>Throw a DependencyMissingException.</summary>
        Throw,
        Create = CreateNew,
        Build = CreateNew,
        ReturnDefault = ReturnNull,
        Empty = ReturnNull,
        Ignore = ReturnNull,
        Standard = CreateNew,
        ReturnNewSettings = CreateNew,
    }
}
