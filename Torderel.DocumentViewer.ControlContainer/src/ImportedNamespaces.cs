// Namespaces that the container's files import (using directives) and that hold no type in this version of the code.
// Declared here so that those using directives resolve; the types the files call are written in their own files.
namespace Torderel.DocumentViewer.Controls.Interfaces.Enums { }
namespace Torderel.DocumentViewer.Controls.Model.AnnotationViewModel { }
namespace Torderel.DocumentViewer.Controls.Utils.Contracts { }
namespace Torderel.DocumentViewer.Contracts.Exceptions { }
namespace Torderel.Framework.Interface { }
