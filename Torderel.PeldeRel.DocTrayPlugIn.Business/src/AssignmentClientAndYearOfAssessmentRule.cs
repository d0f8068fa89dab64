/*
 * Reacts when the mask's SelectedAssignment property has changed. It looks up the assignment with
 * that id among the mask's assignments and copies its client number and assessment year into the
 * mask. IsTriggered selects the AfterPropertyChanged trigger for that property name, and Execute
 * does the copying and reports whether the mask's year now matches the assignment's.
 */
#region Using

using System.Collections.Generic;
using System.Linq;

using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.Framework.Diagnostics;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// Prüfung des Arbeitsschritts, ob es sich bei der Auswahl um eine Vorlauf-Nummer handelt.
  /// Wenn ja, so werden die Mandantennummer als auch das Veranlagungsjahr bestimmt.
  /// </summary>
  internal sealed class AssignmentClientAndYearOfAssessmentRule : IRule
  {    
    public bool IsTriggered(IRuleContext ruleContext)
    {
      using (IMethodTrace trace = Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, ruleContext)) {
        bool triggered = ruleContext.Trigger == RuleTrigger.AfterPropertyChanged && ruleContext.PropertyChanged.Equals("SelectedAssignment");
        Tracer.SetMethodReturnValue(trace, triggered);
        return triggered;
      } // using
    }
    
    public bool Execute(IRuleContext ruleContext)
    {
      using (IMethodTrace trace = Tracer.TraceMethod(Level.Detailed, Namespace.TraceCategory, this, ruleContext)) {
        var indexDataKeyPresentationHost = ruleContext.IndexMaskPresentation as IIndexMaskPresentation;
        
        if (indexDataKeyPresentationHost == null) {
          if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Detailed, Namespace.TraceCategory)) {
            Tracer.Verbose(Namespace.TraceCategory, "ruleContext.IndexMaskPresentation == null");
          }
          
          Tracer.SetMethodReturnValue(trace, true);
          // An absent mask, or one that is not an IIndexMaskPresentation, yields true without any
          // changes.
          return true;
        }

        // Ids are compared with exact, case-sensitive string equality, and only the first match is
        // used.
        IEnumerable<Data.Assignment.IComfortAssignment> filteredAssignment = 
          from a in indexDataKeyPresentationHost.Assignments
          where a.YearOfAssignmentAndNumber == indexDataKeyPresentationHost.SelectedAssignment
          select a;

        Data.Assignment.IComfortAssignment firstAssignment = filteredAssignment.FirstOrDefault();

        if (firstAssignment != null) {
          // Setzen des Mandantens, aber nur, wenn seine Nummer größer ZERO ist.
          if (indexDataKeyPresentationHost.SelectedClientNumber != firstAssignment.ClientNumber) {
            // The id is read before the client is changed and written back afterwards, so the
            // selection ends on the matched id whatever the client setter does to it.
            string assignmentId = firstAssignment.YearOfAssignmentAndNumber ?? null;
            
            // A client number of 0 is not copied, so the mask keeps its current client.
            if ((firstAssignment.ClientNumber > 0ul)) 
              indexDataKeyPresentationHost.SelectedClientNumber = firstAssignment.ClientNumber;

            indexDataKeyPresentationHost.SelectedAssignment = assignmentId;
          }

          // Setzen des Veranlagungsjahres, aber nur, wenn der Vorlauf eines enthält
          if (firstAssignment.YearOfAssessment != null) {
            indexDataKeyPresentationHost.SelectedYearOfAssessment = firstAssignment.YearOfAssessment;
          }

          // Example: if the assignment has year Y, Y is copied and the result is true. An
          // assignment without a year leaves the mask's year as it is, and the result is true only
          // if that year is also null.
          bool resultValue = ((int?)indexDataKeyPresentationHost.SelectedYearOfAssessment == (int?)firstAssignment.YearOfAssessment); 
          Tracer.SetMethodReturnValue(trace, resultValue);
          return resultValue;
        }

        // No assignment with the selected id yields false.
        Tracer.SetMethodReturnValue(trace, false);
        return false;
      } // using
    }
  }
}
