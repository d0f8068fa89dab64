/*
 * Holds one check step: title, group allowed to perform it, the number of its paired four-eyes
 * step (0 when none), an amount, and mandatory field names.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.Company
{
	internal class InvoiceStepDefinition : IInvoiceStepDefinition
	{
		#region IInvoiceStepDefinition Members

		public string AllowedGroup { get; set; }

		public string Title { get; set; }

		public int DependendStep { get; set; }

		public float AmountAdditionalCheck { get; set; }

		public IList<string> MandatoryFields { get; set; }

		#endregion
	}
}
