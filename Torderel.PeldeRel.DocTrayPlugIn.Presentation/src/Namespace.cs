namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
   /// <summary>
   /// Holds namespace-wide settings
   /// </summary>
   internal sealed class Namespace
   {
      /// <summary>
      /// TraceCategory for namespace
      /// </summary>
      public static string TraceCategory = typeof(Namespace).Namespace;
   }
}
