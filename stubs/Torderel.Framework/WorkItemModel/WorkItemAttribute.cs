// Stand-in for the framework's work-item marker: names the work item type a class is created as.
using System;

namespace Torderel.Framework.WorkItemModel
{
    [AttributeUsage(AttributeTargets.Class)]
    public class WorkItemAttribute : Attribute
    {
        public WorkItemAttribute(Type workItemType)
        {
            WorkItemType = workItemType;
        }

        public Type WorkItemType { get; }
    }
}
