/*
 * Event data with an IIdentifier and a Canceled flag, both settable, so handlers can change either
 * after construction.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.Association.MasterData
{
	using System;

	using Data.Dms;

	public class ExecuteSelectIIdentifierEventArgs : EventArgs
	{
		public ExecuteSelectIIdentifierEventArgs(IIdentifier identifier)
		{
			Identifier = identifier;
		}

		public IIdentifier Identifier { get; set; }

		public bool Canceled { get; set; }
	}
}
