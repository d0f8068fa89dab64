// The document tray plug-in's data layer (project's own), written from its caller (002's IndexMaskPresentation): the
// clients' pick list, read from the Sdd data access.
using System.Collections.Generic;
using System.Linq;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Sdd
{
    public class SddLazyLoadCollection<T> : LazyLoadCollection<T>
    {
        private readonly ISddDataAccess sddDataAccess;

        public SddLazyLoadCollection(ISddDataAccess sddDataAccess)
        {
            this.sddDataAccess = sddDataAccess;
        }

        protected override IEnumerable<T> ReadAll() => this.sddDataAccess.ReadAllClients(ClientState.AllClients).Cast<T>();
    }
}
