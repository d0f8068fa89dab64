/*
 * The trace categories of the application components' parts (the microparts' dialogs and their services).
 */
namespace Torderel.PeldeRel.AppComponents
{
    public static class TraceCategory
    {
        public const string Microparts = "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts";
    }
}
