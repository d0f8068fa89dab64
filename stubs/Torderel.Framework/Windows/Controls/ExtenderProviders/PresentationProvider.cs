// Stand-in for the vendor framework's presentation extender: gives the controls of a view the presentation (font) of
// their owner work item's shell once the owner is known.
namespace Torderel.Framework.Windows.Controls.ExtenderProviders
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Torderel.Framework.WorkItemModel;

    public class PresentationProvider : Component, ISupportInitialize
    {
        private bool initializing;

        public PresentationProvider()
        {
        }

        public PresentationProvider(IContainer container)
        {
            container?.Add(this);
        }

        private readonly Dictionary<Control, ControlPresentation> presentations = new Dictionary<Control, ControlPresentation>();

        /// <summary>The resource key of a control's text, image and tool tip.</summary>

        public void SetPresentationKey(Control control, string value) => this.Get(control).Key = value;

        /// <summary>The resource dictionary the control's key is read from.</summary>

        public void SetPresentationResourceDictionaryKey(Control control, string value) => this.Get(control).ResourceDictionaryKey = value;

        /// <summary>The format the resource text is put into (e.g. "{0}:").</summary>

        public void SetPresentationFormat(Control control, string value) => this.Get(control).Format = value;

        public void SetUseText(Control control, bool value) => this.Get(control).UseText = value;

        public void SetUseImage(Control control, bool value) => this.Get(control).UseImage = value;

        public void SetUseToolTip(Control control, bool value) => this.Get(control).UseToolTip = value;

        private ControlPresentation Get(Control control)
        {
            if (!this.presentations.TryGetValue(control, out var presentation))
            {
                this.presentations[control] = presentation = new ControlPresentation();
            }

            return presentation;
        }

        private sealed class ControlPresentation
        {
            public string Key { get; set; }

            public string ResourceDictionaryKey { get; set; }

            public string Format { get; set; }

            public bool UseText { get; set; }

            public bool UseImage { get; set; }

            public bool UseToolTip { get; set; }
        }

        /// <summary>The work item whose presentation the controls take.</summary>
        public WorkItem OwnerWorkItem { get; set; }

        /// <summary>Whether the designer code is still setting the provider up.</summary>
        public bool IsInitializing => this.initializing;

        void ISupportInitialize.BeginInit() => this.initializing = true;

        void ISupportInitialize.EndInit() => this.initializing = false;
    }
}
