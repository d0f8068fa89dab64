/*
 * When the selected case file changes, the case file is read by its GUID, its tax client is found,
 * and the client number is copied into the index mask. If the case file has exactly one
 * assignment, that assignment is copied too. The two data access services are fetched on first use
 * from the root work item and kept in fields, so the constructor touches no service.
 */
using System;
using Torderel.PeldeRel.DocTrayPlugIn.Phantasy;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DocTrayPlugIn.Common;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.RulesEngine.Rules
{
	internal sealed class LawfileTaxClientRule : IRule
	{
		#region Member fields

		/// <summary>
		/// Holds the root of the passed work item, so every service lookup goes through the root's
		/// Services.
		/// </summary>
		private readonly WorkItem workItem;
		private IPhantasyDataAccess phantasyDataAccess;
		private ISddDataAccess sddDataAccess;

		#endregion

		#region Construction

		public LawfileTaxClientRule(WorkItem workItem)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this,
				workItem))
			{
				this.workItem = workItem.RootWorkItem;
			}
		}

		#endregion

		#region Properties

		internal IPhantasyDataAccess PhantasyDataAccess
		{
			get 
			{
				using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
				{
					// If the lookup returns null, the field stays null and the next access queries
					// the services again.
					var returnValue = phantasyDataAccess ?? (phantasyDataAccess = workItem.Services.Get<IPhantasyDataAccess>());
					Tracer.SetMethodReturnValue(methodTrace, returnValue);
					return returnValue;
				}
			}
		}

		internal ISddDataAccess SddDataAccess
		{
			get 
			{
				using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this))
				{
					var returnValue = sddDataAccess ?? (sddDataAccess = workItem.Services.Get<ISddDataAccess>());
					Tracer.SetMethodReturnValue(methodTrace, returnValue);
					return returnValue;
				}
			}
		}

		#endregion

		#region Methods

		#region IRule Members

		public bool IsTriggered(IRuleContext ruleContext)
		{
			using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, ruleContext))
			{
				// Fires only for a PropertyChanged trigger named exactly SelectedLawfile, so
				// PropertyChanged must be non-null for such triggers.
				var returnValue = 
					ruleContext.Trigger == RuleTrigger.PropertyChanged &&
					ruleContext.PropertyChanged.Equals("SelectedLawfile");
				Tracer.SetMethodReturnValue(methodTrace, returnValue);
				return returnValue;
			}
		}

		public bool Execute(IRuleContext ruleContext)
		{
			using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, ruleContext))
			{
				var indexMaskPresentation = ruleContext.IndexMaskPresentation as IIndexMaskPresentation;
				// A context without an index mask counts as handled: nothing is changed and
				// success is reported.
				if (indexMaskPresentation == null)
				{
					if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Verbose, Namespace.TraceCategory))
		            {
		                Tracer.Verbose(Namespace.TraceCategory, "ruleContext.IndexMaskPresentation == null");
		            }
					Tracer.SetMethodReturnValue(methodTrace, true);
					return true;
				}

				// Stays null unless both the case file and its tax client resolve, so an unknown
				// or non-GUID selection clears the client number.
				ulong? clientNumber = null;
				if (Utilities.IsGuid(indexMaskPresentation.SelectedLawfile))
				{
					Guid id = new Guid(indexMaskPresentation.SelectedLawfile);
					ILawFile lawfile = PhantasyDataAccess.ReadLawFile(id);
					if (lawfile != null)
					{
						ITaxClient taxClient = SddDataAccess.Find(lawfile.BusinessTaxClientId);
						if (taxClient != null)
						{
							clientNumber = taxClient.Number;
						}

						// Only reached when the case file was read: exactly one assignment is
						// copied, while zero or several clear it. A case file that is not found
						// leaves the current assignment untouched.
						indexMaskPresentation.SelectedAssignment = lawfile.LawFileAssignments.Count == 1 ? lawfile.LawFileAssignments[0].YearOfAssignmentAndNumber : null;
					}
				}

				// Assigned even when null, which clears any earlier client number.
				indexMaskPresentation.SelectedClientNumber = clientNumber;

				// True when the presentation kept the value as set; a setter that alters or
				// refuses it makes Execute return false.
				var returnValue =
					indexMaskPresentation.SelectedClientNumber == clientNumber;
				Tracer.SetMethodReturnValue(methodTrace, returnValue);
				return returnValue;
			}
		}
		#endregion
		#endregion
	}
}
