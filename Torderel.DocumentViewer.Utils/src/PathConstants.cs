/*
 * Where the viewer's helper programs live: the control container sets the base path and the paths
 * of the print and annotation service programs from its program path; the process starters read
 * them.
 */
namespace Torderel.DocumentViewer.Utils
{
    public static class PathConstants
    {
        public static string BasePath { get; set; }

        public static string PrintServiceHostApplication { get; set; }

        public static string AnnotationServiceHostApplication { get; set; }
    }
}
