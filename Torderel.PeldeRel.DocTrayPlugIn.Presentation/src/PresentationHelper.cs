/*
 * Static helpers that scale a size by a factor and hand an owning UI work item down a control
 * tree.
 */
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Windows.Controls;
using System.Windows.Forms;

namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
    public static class PresentationHelper
    {
		public static int CalculateNewSizeUsingResizingFactor(float resizingFactor, int size)
        {
			// A factor of exactly 1 returns the size untouched. Otherwise the product is
			// truncated, e.g. 1.5 × 75 = 112.5 becomes 112.
			if (resizingFactor != 1f)
			{
				size = (int)(size * resizingFactor);
			}
			return size;
        }

		public static void SetOwnerWorkItem(Control control, UIWorkItem uiWorkItem)
		{
			// Don't have to set Owner if the control hasn't a uiWorkItem
			if (uiWorkItem == null || control == null)
				return;

			var ctrl = control as IExtendedDflContext;
			// An owner already set is kept, so the first call to reach a control wins. The
			// recursion then walks every child collection depth-first.
			if (ctrl != null && ctrl.OwnerWorkItem == null)
				ctrl.OwnerWorkItem = uiWorkItem;
			if (control.HasChildren)
				SetOwnerWorkItem(control.Controls, uiWorkItem);
		}

		public static void SetOwnerWorkItem(Control.ControlCollection col, UIWorkItem uiWorkItem)
		{
			// Don't have to set Owner if the control hasn't a uiWorkItem
			if (uiWorkItem == null || col == null)
				return;
			foreach (Control ctrl in col)
				SetOwnerWorkItem(ctrl, uiWorkItem);
		}
	}
}
