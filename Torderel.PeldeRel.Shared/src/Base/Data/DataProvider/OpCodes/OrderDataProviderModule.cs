/*
 * Trace codes for the order data provider. They cover checking and reading the last transfer time
 * of changed orders, and creating readers for all orders or for one filter: changed orders, order
 * year, client, order types of clients having a case file, or one specific order. A version check
 * is step 9. Create supplies everything but the step number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class OrderDataProviderModule : SharedLayerDataProviderComponent
  {
    const Module MODULE = Module.OrderDataProvider;

    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode GetLastDateTimeForMasterDataTransferOfChangedOrders = Create(1);
    public static readonly OPCode ExistsLastDateTimeForMasterDataTransferOfChangedOrders = Create(2);
    public static readonly OPCode CreateReaderAllOrders = Create(3);
    public static readonly OPCode CreateReaderFilterChangedOrders = Create(4);
    public static readonly OPCode CreateReaderFilterOrderYear = Create(5);
    public static readonly OPCode CreateReaderFilterClient = Create(6);
    public static readonly OPCode CreateReaderFilterAllOrderTypeClientHavingCaseFile = Create(7);
    public static readonly OPCode CreateReaderFilterSpecificOrder = Create(8);
    public static readonly OPCode CheckKisVersion = Create(9);
  }
}
