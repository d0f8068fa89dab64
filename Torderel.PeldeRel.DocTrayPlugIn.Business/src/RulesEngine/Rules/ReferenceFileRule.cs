/*
 * Sets the reference-file flag of the index mask from the selected index data type, both when the
 * mask loads and whenever SelectedIndexDataType changes.
 */
using Torderel.Framework.Diagnostics;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.RulesEngine.Rules
{
	internal sealed class ReferenceFileRule : IRule
	{
		#region Methods

		#region IRule Members

		public bool IsTriggered(IRuleContext ruleContext)
		{
			using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, ruleContext))
			{
				// Load needs no property name, and the short-circuit means PropertyChanged is only
				// read for PropertyChanged triggers.
				var returnValue = ruleContext.Trigger == RuleTrigger.Load ||
								  (ruleContext.Trigger == RuleTrigger.PropertyChanged &&
								   ruleContext.PropertyChanged.Equals("SelectedIndexDataType"));
				Tracer.SetMethodReturnValue(methodTrace, returnValue);
				return returnValue;
			}
		}

		public bool Execute(IRuleContext ruleContext)
		{
			using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, ruleContext))
			{
				IIndexMaskPresentation indexMaskPresentation = ruleContext.IndexMaskPresentation as IIndexMaskPresentation;
				if (indexMaskPresentation == null)
				{
					if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Verbose, Namespace.TraceCategory))
					{
						Tracer.Verbose(Namespace.TraceCategory, "ruleContext.IndexMaskPresentation == null");
					}
					Tracer.SetMethodReturnValue(methodTrace, true);
				    return true;
				}

				// For the case file type the flag is set true, and the flag read back becomes the
				// result, so true means the setter kept it.
				if (indexMaskPresentation.SelectedIndexDataType == "LAWFILE")
			    {
			        indexMaskPresentation.ReferenceFile = true;
			        var returnValue = indexMaskPresentation.ReferenceFile;
					Tracer.SetMethodReturnValue(methodTrace, returnValue);
			        return returnValue;
			    }
			    if (indexMaskPresentation.SelectedIndexDataType == "TAXCLIENT")
			    {
			        indexMaskPresentation.ReferenceFile = false;
			        // Negated, so success again reads as true once the flag is false.
			        var returnValue = !indexMaskPresentation.ReferenceFile;
					Tracer.SetMethodReturnValue(methodTrace, returnValue);
					return returnValue;
			    }
			    {
			        // Any other type, including null, leaves the flag unchanged and reports false.
			        Tracer.SetMethodReturnValue(methodTrace, false);
			        return false;
			    }
			}			
		}
		#endregion
		#endregion
	}
}
