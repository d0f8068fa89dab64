// Stand-in for the vendor framework: how a trace file listener opens its file.
namespace Torderel.Framework.Diagnostics
{
    public enum SessionFileMode
    {
        /// <summary>A new (emptied) file each time.</summary>
        AlwaysNew,
        /// <summary>Lines are added to the file.</summary>
        Append,
    }
}
