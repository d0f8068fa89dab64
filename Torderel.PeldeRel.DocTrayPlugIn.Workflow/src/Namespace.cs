namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
   /// <summary>
   /// Holds namespace-wide settings (written as 071's and 117's Namespace classes are)
   /// </summary>
   internal sealed class Namespace
   {
      /// <summary>
      /// TraceCategory for namespace
      /// </summary>
      public static string TraceCategory = typeof(Namespace).Namespace;
   }
}
