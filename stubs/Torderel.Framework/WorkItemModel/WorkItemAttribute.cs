// Stand-in for the vendor framework: registers a work item class under an interface or key when its plug-in is
// loaded; IWorkItemManager.GetWorkItem creates it (once, where Singleton).
namespace Torderel.Framework.WorkItemModel
{
    using System;
    using Torderel.Framework.Collections;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class WorkItemAttribute : TypeCatalogEntryAttribute
    {
        public WorkItemAttribute(Type registrationType) : base(registrationType)
        {
        }

        public WorkItemAttribute(string registrationKey) : base(registrationKey)
        {
        }

        public bool Singleton { get; set; }

        public Type WorkItemType => this.RegistrationType;
    }
}
