/*
 * Entry point that creates the bootstrapper and runs it inside a trace scope. Because Start
 * catches its own failures, the scope is marked done even when Start fails, and the exit code is
 * whatever Start set.
 */
using System;
using System.Windows;
using Torderel.DocumentViewer.Model.AnnotationService;
using Torderel.DocumentViewer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.AnnotationService
{
    class Program
    {
        /// <summary>
        /// WPF controls must be created on a single-threaded apartment thread, and the factories
        /// create them on this thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            using (var scope = new TraceScope(AnnotationServiceModule.AnnotationServiceStarted, "AnnotationService.exe Startup"))
            {
                var bootstrapper = new Bootstrapper();
                TraceEvent.Trace(AnnotationServiceModule.AnnotationServiceStarted, "Bootstrapper initialized");
                bootstrapper.Start(args);
                scope.Done();
            }
        }
    }
}
