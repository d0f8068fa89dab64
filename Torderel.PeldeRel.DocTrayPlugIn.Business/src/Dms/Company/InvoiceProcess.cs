/*
 * Holds one assembled invoice check process: its name, states before and after the check, step
 * count, the amount for an additional step (-1 when there is none), step definitions, matching
 * conditions, and whether it is the default.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.Company
{
	/// <summary>
	/// Enthält die Infos des zu startenden Pruefungsprozess
	/// </summary>
	public class InvoiceProcess : IInvoiceProcess
	{
		#region IInvoiceProcess Members

		public string Name { get; set; }
		public string StateBeforeCheck { get; set; }
		public string StateAfterCheck { get; set; }
		/// <summary>
		/// Can be one less than StepDefinitions.Count when an additional amount step is configured.
		/// </summary>
		public int InvoiceStepCount { get; set; }
		public float AmountAdditionalCheck { get; set; }
		public IList<IInvoiceStepDefinition> StepDefinitions { get; set; }
		public IDictionary<string, string> Conditions { get; set; }
		public bool IsDefault { get; set; }

		#endregion
	}
}
