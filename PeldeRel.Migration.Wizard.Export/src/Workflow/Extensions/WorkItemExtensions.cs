/*
 * Casts a work item to a required type and turns a mismatch into a wizard error.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.Wizard.Base.Interface.Exceptions;

namespace PeldeRel.Migration.Wizard.Export.Workflow.Extensions
{
   public static class WorkItemExtensions
   {
      public static T As<T>(this WorkItem workItem) where T : class
      {
         // A null work item also fails this test, so it throws MigrationWizardException rather
         // than returning null.
         if (!(workItem is T result))
            throw new MigrationWizardException($"WorkItem should be of type {typeof(T)}");

         return result;
      }
   }
}
