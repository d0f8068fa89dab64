/*
 * Trace severity levels from None to Verbose, each a distinct power of two.
 */
namespace PeldeRel.Extensions.Scanning.Processing.Diagnostics
{
    public enum Level
    {
        None = 0,
        Critical = 1,
        Error = 2,
        Warning = 4,
        Information = 8,
        Verbose = 16,
        Info = 32,
        Debug = 64
    }
}
