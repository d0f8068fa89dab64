// The document tray plug-in's data layer (project's own), written from its caller (002's IndexMaskPresentation): the
// case files' pick list (with its empty first entry), read from the case-file data access.
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.DocTrayPlugIn.Data;

namespace Torderel.PeldeRel.DocTrayPlugIn.Phantasy
{
    public class LawfileLazyLoadCollection<T> : LazyLoadCollection<T>
    {
        private readonly IPhantasyDataAccess phantasyDataAccess;

        public LawfileLazyLoadCollection(IPhantasyDataAccess phantasyDataAccess)
        {
            this.phantasyDataAccess = phantasyDataAccess;
        }

        protected override IEnumerable<T> ReadAll() => this.phantasyDataAccess.ReadAllLawfiles(true, LawfileState.All).Cast<T>();
    }
}
