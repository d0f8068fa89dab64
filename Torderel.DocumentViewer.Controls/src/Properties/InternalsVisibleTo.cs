/*
 * The controls' tests reach the mail helpers, which are internal (EmlHelper, EmlWriter,
 * Attachment); Moq needs the same for mocks of internal types.
 */
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Torderel.DocumentViewer.Controls.Test")]
[assembly: InternalsVisibleTo("Torderel.DocumentViewer.Integration.Test")]
[assembly: InternalsVisibleTo("PeldeRel.Suite.Tests")]
[assembly: InternalsVisibleTo("DynamicProxyGenAssembly2")]
