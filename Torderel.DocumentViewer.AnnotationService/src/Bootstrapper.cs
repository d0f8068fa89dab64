/*
 * Runs one pass of the annotation service. It reads the annotations file named by the first
 * argument into a list of FileWithAnnotations, using an AnnotationService built from three named
 * factories and two GdPicture file loaders. It then saves that list, adding extra information when
 * the -printAdditionalInformation switch is present. Each step is wrapped in a trace scope, and an
 * exception from either step is traced and becomes process exit code 1 rather than escaping the
 * method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.DocumentViewer.AnnotationService.Factories;
using Torderel.DocumentViewer.ConverterService.ApiWrapper;
using Torderel.DocumentViewer.Contracts.RealTimeTracing;
using Torderel.DocumentViewer.Model.AnnotationService;
using Torderel.DocumentViewer.OpCodes;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.AnnotationService;

/// <summary>
/// Provides a mechanism to deserialize annotations and save them to files.
/// </summary>
public class Bootstrapper
{
    /// <summary>
    /// Factories keyed by their own class name as nameof yields it, for example "StempelFactory".
    /// The constructor fills this once, and it is handed unchanged to the service.
    /// </summary>
    private Dictionary<string, IAnnotationFactory> _annotationFactories = null!;

    public Bootstrapper()
    {
        RegisterFactories();
    }

    /// <summary>
    /// Start the deserialisation process.
    /// </summary>
    /// <param name="args">The argument files that need to be parsed. The first "file" is always the annotation xml</param>
    public void Start(string[] args)
    {
        try
        {
            // An empty args array throws here and ends in the catch below with exit code 1.
            var pathToAnnotationsFile = args[0];
            // This is an exact, case-sensitive match against every argument, so the switch may
            // stand in any position.
            var printAdditionalInformation = args.Contains("-printAdditionalInformation");


            using (var startScope = new DispatchedTraceScope(BootstrapperModule.Start, "Save Annotations to File"))
            {
                startScope.TraceInfo("Starting AnnotationService.exe");
            }

            TraceEvent.Trace(AnnotationServiceModule.AnnotationServiceStarted, "AnnotationService initialized");

            // The loaders are passed as method groups, so the service receives delegates it can
            // call to open PDF and image files itself.
            IAnnotationService annotationService = new AnnotationService(
                _annotationFactories,
                GdPicturePdfWrapper.FromFile,
                GdPictureImagingWrapper.FromFile);

            List<FileWithAnnotations> deserializedAnnotations;
            using (var scope = new TraceScope(BootstrapperModule.Start, "Deserialize Annotations"))
            {
                deserializedAnnotations = annotationService.Deserialize(pathToAnnotationsFile);
                scope.SetIntVal0(deserializedAnnotations.Count);

                scope.Done();
            }

            using (var saveScope = new DispatchedTraceScope(BootstrapperModule.Start, "Save Annotations to File"))
            {
                annotationService.SaveAnnotationsToFile(deserializedAnnotations, printAdditionalInformation);
                saveScope.TraceInfo("AnnotationService.exe finished.");
            }
        }
        catch (Exception e)
        {
            using (var scope = new DispatchedTraceScope(BootstrapperModule.Start, "AnnotationService failed."))
            {
                scope.TraceError(e);
            }

            // Only the exit code signals failure. The exception is not rethrown, so Main still
            // returns normally.
            Environment.ExitCode = 1;
        }
    }

    private void RegisterFactories()
    {
        _annotationFactories = new()
        {
            { nameof(HaftnotizFactory), new HaftnotizFactory() },
            { nameof(StempelFactory), new StempelFactory() },
            { nameof(TextmarkerFactory), new TextmarkerFactory() },
        };
    }
}
