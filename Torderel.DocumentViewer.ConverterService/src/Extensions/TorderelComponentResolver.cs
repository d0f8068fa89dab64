/*
 * Finds the folder of an installed product component: components live below the program path
 * that the environment variable TorderelPP names, one folder per component id. Without that
 * variable, or without the folder, the component is not installed and the answer is null.
 */
using System;
using System.IO;
using Torderel.DocumentViewer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.ConverterService.Extensions
{
    public class TorderelComponentResolver
    {
        private const string ProgramPathVariable = "TorderelPP";

        public static TorderelComponentResolver Instance { get; } = new TorderelComponentResolver();

        public string LocateComponent(string componentId)
        {
            using (var traceScope = new TraceScope(TorderelComponentResolverModule.LocateComponent, $"componentId: {componentId}"))
            {
                var programPath = Environment.GetEnvironmentVariable(ProgramPathVariable);
                var directory = string.IsNullOrEmpty(programPath) ? null : Path.Combine(programPath, componentId);
                traceScope.Done();
                return directory != null && Directory.Exists(directory) ? directory : null;
            }
        }
    }
}
