// Stand-in for the vendor framework's presentation extender: gives the controls of a view the presentation (font) of
// their owner work item's shell once the owner is known.
namespace Torderel.Framework.Windows.Controls.ExtenderProviders
{
    using System.ComponentModel;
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

        /// <summary>The work item whose presentation the controls take.</summary>
        public WorkItem OwnerWorkItem { get; set; }

        /// <summary>Whether the designer code is still setting the provider up.</summary>
        public bool IsInitializing => this.initializing;

        void ISupportInitialize.BeginInit() => this.initializing = true;

        void ISupportInitialize.EndInit() => this.initializing = false;
    }
}
