/*
 * Picks the single order that fits a topic and an assessment year from a list of comfort
 * assignments. After making sure the database version is current, it loads the topic's mapping
 * entries. With entries, an order matches when its year fits and its OrderType fits one entry,
 * either through a service-type mapping or through the entry's type name. Without entries, only
 * the year decides. Every match gets Dummy set to 1, but an order is returned only when exactly
 * one matched.
 */
using System;
using System.Collections.Generic;

using PeldeRel.Pea.Client.Base.InternalInterface;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment;
using Torderel.PeldeRel.DocTrayPlugIn.Public;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.DtConfigComponent;

namespace PeldeRel.Pea.Client.DmsClassic.Business
{
	[Service(typeof(IComfortAssignmentFilter))]
	public class ComfortAssignmentFilterManager : IComfortAssignmentFilter
	{
		private IPeaAssignmentMappingManager PeaAssignmentMappingManager
		{
			get
			{
				return this.peaAssignmentMappingManager ?? (this.peaAssignmentMappingManager = this.workItem.Services.Get<IPeaAssignmentMappingManager>());
			}
		}

		private ICheckVersionManager CheckVersionManager
		{
			get
			{
				return this.checkVersionManager ?? (this.checkVersionManager = this.workItem.Services.Get<ICheckVersionManager>());
			}
		}

		[InjectionConstructor]
		public ComfortAssignmentFilterManager([ServiceDependency] WorkItem workItem)
		{
			this.workItem = workItem;
		}

		/// <summary>
		/// Example: with no mapping and orders for 2021, 2022 and 2022, year 2022 gives two matches
		/// and returns null, while year 2021 returns the first order. A null list returns null
		/// before the database is touched.
		/// </summary>
		public IComfortAssignment FilterComfortAssignment(IList<IComfortAssignment> comfortAssignments, short? yearOfAssessment, string topic)
		{
			if (comfortAssignments == null)
			{
				return null;
			}
			IComfortAssignment result = null;
			int matchCount = 0;
			if (!this.CheckVersionManager.IsDbVersionOk())
			{
				this.CheckVersionManager.UpdateDatabase();
			}
			IList<Assignment> mapping = this.PeaAssignmentMappingManager.GetMapping(topic);
			foreach (IComfortAssignment comfortAssignment in comfortAssignments)
			{
				bool isMatch = false;
				if (mapping != null && mapping.Count > 0)
				{
					foreach (Assignment assignment in mapping)
					{
						// Passing true means a missing selected year does not block a match here,
						// so the type mapping alone can select an order.
						if (assignment.Type == AssignmentMappingType.NukoService && this.PeaAssignmentMappingManager.IsServiceTypeMappedToAssignmentType(assignment.Guid, comfortAssignment.OrderType) && this.IsMatchingAssignment(comfortAssignment.YearOfAssessment, yearOfAssessment, true))
						{
							isMatch = true;
						}
						else if (assignment.Type == AssignmentMappingType.NukoAssignment && this.PeaAssignmentMappingManager.GetTypeName(assignment) == comfortAssignment.OrderType && this.IsMatchingAssignment(comfortAssignment.YearOfAssessment, yearOfAssessment, true))
						{
							isMatch = true;
						}
					}
				}
				else if (this.IsMatchingAssignment(comfortAssignment.YearOfAssessment, yearOfAssessment, false))
				{
					isMatch = true;
				}
				if (isMatch)
				{
					result = comfortAssignment;
					// Set on every matching order, including when the final count leads to a null
					// result.
					comfortAssignment.Dummy = 1;
					matchCount++;
				}
			}
			if (matchCount == 1 && result != null)
			{
				return result;
			}
			return null;
		}

		/// <summary>
		/// Returns defaultReturn when no year is selected. Otherwise it is true only when the order
		/// has a year equal to the selected one: 2022 against 2022 is true, while a missing order
		/// year against 2022 is false.
		/// </summary>
		private bool IsMatchingAssignment(short? yearOfAssessment, short? selectedYearOfAssessment, bool defaultReturn)
		{
			if (selectedYearOfAssessment == null)
			{
				return defaultReturn;
			}
			int? orderYear = (yearOfAssessment != null) ? new int?((int)yearOfAssessment.GetValueOrDefault()) : null;
			int? selectedYear = (selectedYearOfAssessment != null) ? new int?((int)selectedYearOfAssessment.GetValueOrDefault()) : null;
			// The & with the presence test makes a missing order year fail even against a selected
			// year of 0, which GetValueOrDefault alone would treat as equal.
			return orderYear.GetValueOrDefault() == selectedYear.GetValueOrDefault() & orderYear != null == (selectedYear != null);
		}

		private IPeaAssignmentMappingManager peaAssignmentMappingManager;

		private ICheckVersionManager checkVersionManager;

		private readonly WorkItem workItem;
	}
}
