/*
 * The document viewer's tests reach internal members of the library (the converting engine's
 * constructor and endpoint, the service client executor, the office converters, the helpers of
 * the controls); Moq needs the same for mocks of internal interfaces.
 */
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Torderel.DocumentViewer.Converting.Test")]
[assembly: InternalsVisibleTo("Torderel.DocumentViewer.ConverterService.Test")]
[assembly: InternalsVisibleTo("Torderel.DocumentViewer.Integration.Test")]
[assembly: InternalsVisibleTo("Torderel.DocumentViewer.Utils.Test")]
[assembly: InternalsVisibleTo("Torderel.DocumentViewer.Model.Test")]
[assembly: InternalsVisibleTo("Torderel.DocumentViewer.Controls.Test")]
[assembly: InternalsVisibleTo("Torderel.DocumentViewer.AnnotationService.Test")]
[assembly: InternalsVisibleTo("Torderel.DocumentViewer.TestFramework")]
[assembly: InternalsVisibleTo("PeldeRel.Suite.Tests")]
[assembly: InternalsVisibleTo("DynamicProxyGenAssembly2")]
