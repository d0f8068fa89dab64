namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company
{
   /// <summary>
   /// Holds namespace-wide settings (written as the folder's Workflow Namespace class is)
   /// </summary>
   internal sealed class Namespace
   {
      /// <summary>
      /// TraceCategory for namespace
      /// </summary>
      public static string TraceCategory = typeof(Namespace).Namespace;
   }
}
