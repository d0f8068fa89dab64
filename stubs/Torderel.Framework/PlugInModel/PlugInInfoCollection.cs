// Stand-in for the vendor framework: the plug-ins added to the plug-in manager (loaded or waiting for ActivatePlugIns).
namespace Torderel.Framework.PlugInModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public class PlugInInfoCollection : ICollection<IPlugInInfo>
    {
        private readonly List<IPlugInInfo> plugIns = new List<IPlugInInfo>();

        public int Count
        {
            get
            {
                lock (this.plugIns)
                {
                    return this.plugIns.Count;
                }
            }
        }

        public void Add(IPlugInInfo plugIn)
        {
            if (plugIn == null)
            {
                throw new ArgumentNullException(nameof(plugIn));
            }

            lock (this.plugIns)
            {
                if (!this.plugIns.Any(p => string.Equals(p.PlugInName, plugIn.PlugInName, StringComparison.OrdinalIgnoreCase)))
                {
                    this.plugIns.Add(plugIn);
                }
            }
        }

        public bool Contains(string plugInName)
        {
            lock (this.plugIns)
            {
                return this.plugIns.Any(p => string.Equals(p.PlugInName, plugInName, StringComparison.OrdinalIgnoreCase));
            }
        }

        public bool IsReadOnly => false;

        public bool Contains(IPlugInInfo item) => item != null && this.Contains(item.PlugInName);

        public bool Remove(IPlugInInfo item)
        {
            lock (this.plugIns)
            {
                return this.plugIns.Remove(item);
            }
        }

        public void Clear()
        {
            lock (this.plugIns)
            {
                this.plugIns.Clear();
            }
        }

        public void CopyTo(IPlugInInfo[] array, int arrayIndex)
        {
            lock (this.plugIns)
            {
                this.plugIns.CopyTo(array, arrayIndex);
            }
        }

        public IPlugInInfo this[string plugInName]
        {
            get
            {
                lock (this.plugIns)
                {
                    return this.plugIns.FirstOrDefault(p => string.Equals(p.PlugInName, plugInName, StringComparison.OrdinalIgnoreCase));
                }
            }
        }

        public IEnumerator<IPlugInInfo> GetEnumerator()
        {
            lock (this.plugIns)
            {
                return this.plugIns.ToList().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
