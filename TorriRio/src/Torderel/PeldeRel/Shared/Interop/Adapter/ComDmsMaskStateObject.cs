/*
 * Gives COM callers a per-control key-value interface for mask state whose methods do nothing.
 * Values passed to SetValue are discarded, and GetValue returns null for every handle and key.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Presentation;

// ReSharper disable GCSuppressFinalizeForTypeWithoutDestructor

namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
	/// <summary>
	/// COM-interface for 'DMS mask state object'.
	/// </summary>
	[ProgId("Torderel.PeldeRel.DmsMaskStateObject")]
	[Guid(DmsGuids.ComDmsMaskStateObject)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	public sealed class ComDmsMaskStateObject : IComDmsMaskStateObject
	{
		#region IComDmsMaskStateObject Members

		public void SetValue(int hwndChildControl, string key, string value)
		{
			// NULL-OP
		}

		public string GetValue(int hwndChildControl, string key)
		{
			// NULL-OP
			return null;
		}

		#endregion
	}
}
