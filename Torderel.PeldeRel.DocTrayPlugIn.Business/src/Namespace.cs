/*
 * Supplies TraceCategory, the namespace name of this class, which the Tracer calls throughout
 * these classes pass as their category.
 */
#region Usings
using System.Diagnostics.CodeAnalysis;
#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
  [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1201:ElementsShouldAppearInTheCorrectOrder", 
    Justification = "Reviewed.")]
  internal sealed class Namespace
  {
    public static string TraceCategory = typeof(Namespace).Namespace;
  }
}
