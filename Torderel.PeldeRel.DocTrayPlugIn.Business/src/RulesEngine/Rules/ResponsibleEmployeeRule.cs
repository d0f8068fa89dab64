/*
 * Fills the responsible employee of the index mask whenever the case file, client or assignment
 * changes, and also the folder when IsEoClassicInstalled is true. Execute first resolves the
 * selected items from the mask's own lists. It then tries sources in a fixed priority: the case
 * file's clerk, the assignment's first responsible employee, a folder-dependent client
 * responsibility, the client's MV responsibility, and finally the user number of the current
 * thread principal. Services and the environment flag are looked up from the root work item on
 * first use and cached for the life of the rule.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Common;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Security;
using Torderel.Framework.WorkItemModel;
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;
using System;
using System.Linq;
using System.Threading;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd;
using Torderel.PeldeRel.DocTrayPlugIn.Phantasy;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.RulesEngine.Rules
{
	internal sealed class ResponsibleEmployeeRule : IRule
	{
		#region Member fields

		private readonly WorkItem _workItem;
		private IPhantasyDataAccess _phantasyDataAccess;
		private ISddDataAccess _sddDataAccess;
		private IInstalledEnvironmentManager _installedEnvironmentManager;
		private IDocTrayPlugInComponentManager _docTrayPlugInComponentManager;
		/// <summary>
		/// Null until first read, so the environment check runs once per rule instance.
		/// </summary>
		private bool? _isEoClassicInstalled;

		#endregion

		#region Construction

		public ResponsibleEmployeeRule(WorkItem workItem)
		{
			using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, workItem))
			{
				_workItem = workItem.RootWorkItem;
			}
		}

		#endregion

		#region Properties

		private bool IsEoClassicInstalled
		{
			get
			{
				if (!_isEoClassicInstalled.HasValue)
				{
					// True if the installed environment reports IsEOClassic or IsEOClassicPro;
					// GetInstalledEnvironment is called a second time when the first check is
					// false.
					_isEoClassicInstalled = InstalledEnvironmentManager.GetInstalledEnvironment().IsEOClassic || InstalledEnvironmentManager.GetInstalledEnvironment().IsEOClassicPro;
					Tracer.Verbose(Namespace.TraceCategory, "ResponsibleEmployeeRule::IsEoClassicInstalled: '{0}'", _isEoClassicInstalled);
				}

				return _isEoClassicInstalled.Value;
			}
		}

		private IPhantasyDataAccess PhantasyDataAccess
		{
			get { return _phantasyDataAccess ?? (_phantasyDataAccess = _workItem.Services.Get<IPhantasyDataAccess>(true)); }
		}

		private ISddDataAccess SddDataAccess
		{
			get { return _sddDataAccess ?? (_sddDataAccess = _workItem.Services.Get<ISddDataAccess>(true)); }
		}

		private IInstalledEnvironmentManager InstalledEnvironmentManager
		{
			get { return _installedEnvironmentManager ?? (_installedEnvironmentManager = _workItem.Services.Get<IInstalledEnvironmentManager>(true)); }
		}


		private IDocTrayPlugInComponentManager DocTrayPlugInComponentManager
		{
			get { return _docTrayPlugInComponentManager ?? (_docTrayPlugInComponentManager = _workItem.Services.Get<IDocTrayPlugInComponentManager>(true)); }
		}

		/// <summary>
		/// Read through the component manager, which caches the setting itself.
		/// </summary>
		private bool UseResponsibilityBpFolderTax
		{
			get
			{
				return DocTrayPlugInComponentManager.UseResponsibilityBpFolderTaxIndexMask;
			}
		}

		#endregion

		#region Methods

		#region IRule Members

		public bool IsTriggered(IRuleContext ruleContext)
		{
			using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, ruleContext?.Trigger, ruleContext?.PropertyChanged))
			{
				// The trace arguments use ?. so that a null context is traced before the guard
				// rejects it.
				Guard.ArgumentNotNull(ruleContext, nameof(ruleContext));

				// The SelectedOrdner check comes last, so the environment lookup only runs when
				// none of the three other names matched.
				var returnValue = ruleContext?.Trigger == RuleTrigger.PropertyChanged &&
						(ruleContext.PropertyChanged.Equals("SelectedLawfile") ||
						 ruleContext.PropertyChanged.Equals("SelectedClientNumber") ||
						 ruleContext.PropertyChanged.Equals("SelectedAssignment") ||
						 //Besondere Regelung für IEO Classic + bearbeitet / neue SBE + "Am-Plaetzen" oder "In-den-Plaetzen":
						 //Änderung in 'SelectedOrdner' --> Absatz/Ordner --> Rubriken
						 (IsEoClassicInstalled && ruleContext.PropertyChanged.Equals("SelectedOrdner")));
				Tracer.SetMethodReturnValue(methodTrace, returnValue);
				return returnValue;
			}
		}

		public bool Execute(IRuleContext ruleContext)
		{
			using (var methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, ruleContext, ruleContext?.Trigger, ruleContext?.PropertyChanged))
			{
				var indexMaskPresentation = ruleContext?.IndexMaskPresentation as IIndexMaskPresentation;
				if (indexMaskPresentation == null)
				{
					if (Tracer.IsTracingEnabled() && Tracer.ShouldTrace(Level.Verbose, Namespace.TraceCategory))
					{
						Tracer.Verbose(Namespace.TraceCategory, "ruleContext.IndexMaskPresentation == null");
					}

					Tracer.SetMethodReturnValue(methodTrace, true);
					return true;
				}

				uint? employee = null;
				// Each FirstOrDefault gives null when nothing matches, for example a null
				// selection or one not in the list. These nulls decide which sources below are
				// tried.
				var client = indexMaskPresentation.Clients.FirstOrDefault(c => c.Number == indexMaskPresentation.SelectedClientNumber);
				var lawfile = indexMaskPresentation.Lawfiles.FirstOrDefault(l => l.ID == indexMaskPresentation.SelectedLawfile);
				var assignment = indexMaskPresentation.Assignments.FirstOrDefault(a => a.YearOfAssignmentAndNumber == indexMaskPresentation.SelectedAssignment);
				var folder = indexMaskPresentation.Ordner.FirstOrDefault(o => o.ID == indexMaskPresentation.SelectedOrdner);

				// The case file's clerk is only consulted when the mask indexes to the case file
				// type.
				if (lawfile != null && indexMaskPresentation.SelectedIndexDataType == "LAWFILE")
				{
					employee = GetEmployeeForLawFile(lawfile);
				}
				// The assignment is tried for any index type, including TAXCLIENT.
				if (employee == null && assignment != null)
				{
					employee = GetEmployeeForAssignment(assignment);
				}

				// The folder description picks a responsibility code by upper-cased substring,
				// checked in this order, so a description containing both LOHN and STEUER yields
				// Lohn. For example, with the BP setting on, "Steuererklärungen" becomes
				// "STEUERERKLÄRUNGEN" and asks for BP.
				if (IsEoClassicInstalled && employee == null && client != null && folder != null && !string.IsNullOrEmpty(folder.Description))
				{
					var zustaendigkeit = string.Empty;
					if (folder.Description.ToUpper().Contains("LOHN"))
					{
						zustaendigkeit = "Lohn";
					}
					else if (folder.Description.ToUpper().Contains("FINANZ") || folder.Description.ToUpper().Contains("FIBU"))
					{
						zustaendigkeit = "Fibu";
					}
					else if (folder.Description.ToUpper().Contains("ABSCHL"))
					{
						zustaendigkeit = "JA";
					}
					else if (folder.Description.ToUpper().Contains("STEUER"))
					{
						if (UseResponsibilityBpFolderTax)
							zustaendigkeit = "BP";
						else
							zustaendigkeit = "SE";
					}
					if (!string.IsNullOrEmpty(zustaendigkeit))
					{
						employee = GetEmployeeForTaxClient(client, zustaendigkeit);
					}
					// With the BP setting on, a tax folder whose client has no BP responsibility
					// falls back to SE, the code used when the setting is off.
					if (UseResponsibilityBpFolderTax && employee == null && folder.Description.ToUpper().Contains("STEUER"))
					{
						employee = GetEmployeeForTaxClient(client, "SE");
					}
				}
				// MV is only asked for the client index type, after every earlier source has
				// failed.
				if (employee == null && client != null && indexMaskPresentation.SelectedIndexDataType == "TAXCLIENT")
				{
					employee = GetEmployeeForTaxClient(client, "MV");
				}

				// As a last resort the current user's number is used. If the principal is not a
				// NukoPrincipal or the number does not parse, employee stays null and the mask's
				// employee is cleared.
				if (employee == null)
				{
					var authenticationData = Thread.CurrentPrincipal as NukoPrincipal;
					if (authenticationData != null)
					{
						if (uint.TryParse(authenticationData.Identity.UserNumber, out var userNumber))
						{
							employee = userNumber;
						}
					}
				}

				indexMaskPresentation.SelectedEmployee = employee;

				var returnValue =
					indexMaskPresentation.SelectedEmployee == employee;
				Tracer.SetMethodReturnValue(methodTrace, returnValue);
				return returnValue;
			}
		}

		private uint? GetEmployeeForAssignment(IComfortAssignment assignment)
		{
			// The lifted comparison is false for a null assignment, so a missing assignment or a
			// number of zero or less gives null.
			return assignment?.ResponsibleEmployee1Number > 0 ? (uint)assignment.ResponsibleEmployee1Number : (uint?)null;
		}

		private uint? GetEmployeeForTaxClient(IBrowseClient taxClient, string zustaendigkeit)
		{
			uint? employee = null;
			// A null, empty or non-numeric responsibility string fails TryParse and gives null.
			var employeeString = taxClient != null ? SddDataAccess.GetEmployeeForResponsibility(taxClient.ID, zustaendigkeit) : string.Empty;
			if (uint.TryParse(employeeString, out var employeeNumber))
			{
				employee = employeeNumber;
			}
			return employee;
		}

		private uint? GetEmployeeForLawFile(IBrowseLawfile browseLawFile)
		{
			// Non-GUID IDs are rejected here because the Guid constructor throws on them.
			if (browseLawFile != null && Utilities.IsGuid(browseLawFile.ID))
			{
				var id = new Guid(browseLawFile.ID);
				var lawfile = PhantasyDataAccess.ReadLawFile(id);
				if (lawfile != null)
				{
					// The clerk number is mapped to an employee number string; a result that does
					// not parse gives null.
					if (uint.TryParse(PhantasyDataAccess.GetEmployeeNumberForClerk(lawfile.ClerkNumber), out var clerk))
					{
						return clerk;
					}
				}
			}

			return null;
		}

		#endregion

		#endregion
	}
}
