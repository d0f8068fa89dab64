/*
 * Trace codes for the provider of inbound and outbound types, document types and addressor
 * recipients. Steps 1 to 6 cover fetching these lists and steps 7 to 11 the matching CreateDto
 * list steps. Create makes each code from the inherited domain, layer and component, this module
 * and the step number.
 */
using Torderel.Framework.Diagnostics.RealTimeTracing;

using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.Data;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes
{
  public sealed class InboundOutboundAddressorRecipientsDataProviderModule : SharedLayerDataProviderComponent
  {
    const Module MODULE = Module.InboundOutboundAddressorRecipientsDataProvider;

    static OPCode Create(int code, OPCodeTags tags = OPCodeTags.NONE)
    {
      return new OPCode(DOMAIN, LAYER, COMPONENT, (int)MODULE, code, tags);
    }

    public static readonly OPCode GetAllInboundTypes = Create(1);
    public static readonly OPCode GetAllOutboundTypes = Create(2);
    public static readonly OPCode GetAllInboundDocumentTypes = Create(3);
    public static readonly OPCode GetAllOutboundDocumentTypes = Create(4);
    public static readonly OPCode GetAllAddressorRecipients = Create(5);
    public static readonly OPCode GetAllAddressorRecipientsIndividual = Create(6);
    /// <summary>
    /// The CreateDto steps pair with the GetAll steps above but take their own numbers, so no code
    /// is shared.
    /// </summary>
    public static readonly OPCode CreateDtoInboundTypeList = Create(7);
    public static readonly OPCode CreateDtoOutboundTypeList = Create(8);
    public static readonly OPCode CreateDtoInboundDocumentTypeList = Create(9);
    public static readonly OPCode CreateDtoOutboundDocumentTypeList = Create(10);
    public static readonly OPCode CreateDtoAddressorRecipientList = Create(11);
  }
}
