// Stand-in for Aspose.Pdf.Page.
using System.Collections.Generic;
using Aspose.Pdf.Annotations;

namespace Aspose.Pdf
{
    public class Page
    {
        public Rectangle MediaBox { get; set; }
        /// <summary>
        /// This list is zero-based here, while the Aspose.Pdf annotation collection is 1-based.
        /// </summary>
        public IList<Annotation> Annotations { get; } = new List<Annotation>();
    }
}
