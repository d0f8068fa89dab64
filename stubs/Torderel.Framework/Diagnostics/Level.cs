// Stand-in for the framework's trace levels, from least to most detailed.
namespace Torderel.Framework.Diagnostics
{
    public enum Level
    {
        None,
        Error,
        Warning,
        Information,
        Verbose,
        All
    }
}
