// Stand-in for the vendor framework's marker extender: marks a view's controls as mandatory or as legacy (sticky)
// fields; the view paints the marks.
namespace Torderel.Framework.Windows.Controls.ExtenderProviders
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class MarkerProvider : Component
    {
        private readonly HashSet<Control> mandatory = new HashSet<Control>();
        private readonly HashSet<Control> legacyFields = new HashSet<Control>();

        public bool GetMandatory(Control control) => this.mandatory.Contains(control);

        public void SetMandatory(Control control, bool value)
        {
            if (value) this.mandatory.Add(control); else this.mandatory.Remove(control);
        }

        public bool GetLegacyField(Control control) => this.legacyFields.Contains(control);

        public void SetLegacyField(Control control, bool value)
        {
            if (value) this.legacyFields.Add(control); else this.legacyFields.Remove(control);
        }
    }
}
