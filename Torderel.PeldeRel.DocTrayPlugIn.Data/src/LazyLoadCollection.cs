// The document tray plug-in's data layer (project's own), written from its callers (002's IndexMaskPresentation, 071's
// archive-data views): a pick list that reads its entries from the data access on first need.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data
{
    public abstract class LazyLoadCollection<T> : Collection<T>, Torderel.PeldeRel.DocTrayPlugIn.Common.ILazyLoadCollection
    {
        private readonly object loadLock = new object();

        public bool IsLoaded { get; private set; }

        /// <summary>Reads the whole list once; later calls do nothing.</summary>
        public void LoadFullList()
        {
            lock (this.loadLock)
            {
                if (this.IsLoaded)
                {
                    return;
                }

                foreach (T item in this.ReadAll())
                {
                    this.Add(item);
                }

                this.IsLoaded = true;
            }
        }

        public Task LoadFullListAsync() => Task.Run(() => this.LoadFullList());

        /// <summary>Makes the presentation's selected entry available (here: by reading the list); true when it was loaded.</summary>
        public bool LoadSingleValue(object presentation)
        {
            this.LoadFullList();
            return this.IsLoaded;
        }

        bool Torderel.PeldeRel.DocTrayPlugIn.Common.ILazyLoadCollection.LoadSingleValue(object presentation, bool synchronous) => this.LoadSingleValue(presentation);

        protected abstract IEnumerable<T> ReadAll();
    }
}
