/*
 * Trace codes for the order data reader, covering initialisation, the last transfer timestamp,
 * moving through records with GetFirst and GetNext, reading text and date values, counting and
 * disposal. Create fixes everything except the step number, which runs from 1 to 10.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class OrderDataReaderModule : SharedLayerDataProviderComponent
  {
    /// <summary>
    /// This is a separate Module entry from OrderDataProvider, so equal step numbers in the two
    /// classes still differ in their module part.
    /// </summary>
    const Module MODULE = Module.OrderDataReader;

    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode Init = Create(1);
    public static readonly OPCode GetLastDateTimeMasterDataTransferOfChangedOrders = Create(2);
    public static readonly OPCode CancelTimeStamp = Create(3);
    public static readonly OPCode GetFirst = Create(4);
    public static readonly OPCode GetNext = Create(5);
    public static readonly OPCode GetTextValue = Create(6);
    public static readonly OPCode GetDateValue = Create(7);
    public static readonly OPCode InitCount = Create(8);
    public static readonly OPCode InitCountNo = Create(9);
    public static readonly OPCode Dispose = Create(10);
  }
}
