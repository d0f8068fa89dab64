// Stand-in for the new DMS's extension types: Exception.IsSystemException for the files that import only this
// namespace. Generic, so that where the framework's own (Torderel.Framework.Diagnostics) is imported as well, the
// framework's is chosen; this one hands on to it.
namespace PeldeRel.ExtensionTypes
{
    using System;

    public static class ExceptionExtensions
    {
        public static bool IsSystemException<T>(this T exception) where T : Exception =>
            Torderel.Framework.Diagnostics.ExceptionExtensions.IsSystemException(exception);
    }
}
