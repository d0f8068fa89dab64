/*
 * Holds the current native mask (TorriRio.CStammdaten.SetActSapMask) and, per mask, the client, order and case-file
 * data put into its data cache. A mask handed in again finds its cache again; the cache goes with the mask object.
 */
using System;
using System.Runtime.CompilerServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Presentation
{
    [DmsService(typeof(IMaskDataPresetService))]
    public class DmsMaskDataPresetService : IMaskDataPresetService
    {
        private sealed class MaskDataCache
        {
            public IClient Client;
            public IOrder Order;
            public ICaseFile CaseFile;
        }

        private readonly ConditionalWeakTable<object, MaskDataCache> _caches = new ConditionalWeakTable<object, MaskDataCache>();
        private MaskDataCache _current;

        public void SetCurrentMask(object saperionMask)
        {
            if (saperionMask == null)
            {
                throw new ArgumentNullException(nameof(saperionMask));
            }
            _current = _caches.GetOrCreateValue(saperionMask);
        }

        public IClient GetClientData() => Current.Client;

        public void SetClientData(IClient client) => Current.Client = client;

        public void SetOrderData(IOrder order) => Current.Order = order;

        public void SetCaseFileData(ICaseFile caseFile) => Current.CaseFile = caseFile;

        private MaskDataCache Current => _current ?? throw new InvalidOperationException("NO current mask: SetCurrentMask first");
    }
}
