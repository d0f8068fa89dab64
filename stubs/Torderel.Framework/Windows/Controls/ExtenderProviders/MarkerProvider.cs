// Stand-in for the vendor framework's marker extender: marks a view's controls as mandatory or as legacy (sticky)
// fields; the view paints the marks.
namespace Torderel.Framework.Windows.Controls.ExtenderProviders
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class MarkerProvider : Component, ISupportInitialize
    {
        private readonly HashSet<Control> mandatory = new HashSet<Control>();
        private readonly HashSet<Control> legacyFields = new HashSet<Control>();

        public bool GetMandatory(Control control) => this.mandatory.Contains(control);

        public void SetMandatory(Control control, bool value)
        {
            if (value) this.mandatory.Add(control); else this.mandatory.Remove(control);
        }

        private readonly Dictionary<Control, string> noteTexts = new Dictionary<Control, string>();
        private readonly Dictionary<Control, string> noteLinkTexts = new Dictionary<Control, string>();

        /// <summary>The note shown at a control's mark.</summary>

        public void SetNoteText(Control control, string value) => this.noteTexts[control] = value ?? string.Empty;

        /// <summary>The link text of a control's note.</summary>

        public void SetNoteLinkText(Control control, string value) => this.noteLinkTexts[control] = value ?? string.Empty;

        public bool GetLegacyField(Control control) => this.legacyFields.Contains(control);

        public void SetLegacyField(Control control, bool value)
        {
            if (value) this.legacyFields.Add(control); else this.legacyFields.Remove(control);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
