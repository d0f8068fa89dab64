/*
 * The multi-index partner configuration's data: the partner and the field handlers it configures.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts
{
    public interface IDmsMultiIndexPartnerSetupData
    {
        IPartner Partner { get; }

        IReadOnlyCollection<IFieldHandler> FieldHandlerList { get; }
    }
}
