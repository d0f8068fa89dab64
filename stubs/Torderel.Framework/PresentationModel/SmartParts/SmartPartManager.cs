// Stand-in for the vendor framework's smart-part manager: AddNewSmartPart builds the type marked [SmartPart(typeKey)]
// (or the type of that full name) through the work item, so its [CreateNew] controller and dependencies are filled, and
// keeps it among the work item's items under the key, and fills the view's placeholders (SmartPartPlaceholder) with
// the smart parts they name, built the same way; RemoveSmartPart takes it out and disposes it.
namespace Torderel.Framework.PresentationModel.SmartParts
{
    using System;
    using System.Linq;
    using Torderel.Framework.WorkItemModel;

    public class SmartPartManager : ISmartPartManager
    {
        public ISmartPart AddNewSmartPart(string key, string typeKey, WorkItem workItem)
        {
            var type = FindType(typeKey) ?? throw new ArgumentException("No smart part is registered as " + typeKey, nameof(typeKey));
            var view = workItem.Items.AddNew(type, key);
            if (view is System.Windows.Forms.Control control)
            {
                foreach (var placeholder in Placeholders(control))
                {
                    placeholder.Show(this.AddNewSmartPart(placeholder.SmartPartName, placeholder.SmartPartName, workItem).PlatformObject as System.Windows.Forms.Control);
                }
            }

            return new SmartPart(key, view);
        }

        public object AddNewSmartPart(string key, Type type, WorkItem workItem)
        {
            return workItem.Items.AddNew(type, key);
        }

        public void RemoveSmartPart(ISmartPart smartPart, WorkItem workItem)
        {
            if (smartPart?.PlatformObject == null)
            {
                return;
            }

            workItem.Items.Remove(smartPart.PlatformObject);
            (smartPart.PlatformObject as IDisposable)?.Dispose();
        }

        private static System.Collections.Generic.IEnumerable<Torderel.Framework.Windows.Forms.SmartPartPlaceholder> Placeholders(System.Windows.Forms.Control control)
        {
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                if (child is Torderel.Framework.Windows.Forms.SmartPartPlaceholder placeholder && !string.IsNullOrEmpty(placeholder.SmartPartName))
                {
                    yield return placeholder;
                }
                else
                {
                    foreach (var inner in Placeholders(child))
                    {
                        yield return inner;
                    }
                }
            }
        }

        public ISmartPart GetSmartPart(string key, WorkItem workItem)
        {
            var view = workItem.Items.Get(key);
            return view == null ? null : view as ISmartPart ?? new SmartPart(key, view);
        }

        internal static Type FindType(string typeKey)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }

                var found = types.FirstOrDefault(t => t.FullName == typeKey)
                    ?? types.FirstOrDefault(t => t.GetCustomAttributes(typeof(SmartPartAttribute), false).Cast<SmartPartAttribute>().Any(a => a.TypeKey == typeKey));
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
