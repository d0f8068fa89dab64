/*!
 * \file
 * \brief   Declarations of compile time constants.
 */

namespace Torderel.ZUGFeRD.Interface.Globals
{
    /// <summary>
    /// This static class is separate from the DmsApplication.Component enum; inside the OpCodes
    /// module classes the name Component still resolves to the inherited enum.
    /// </summary>
    public static class Component
    {
        public const string Id = "K0005280";

        public static class ExportedContracts
        {
            public const string XslResolver = "Torderel.Extensions.XmlTransformer.XslResolverContract";
            public const string XslExecuter = "Torderel.Extensions.XmlTransformer.XslExecuterContract";
            public const string XmlAttachments = "Torderel.Extensions.XmlTransformer.XmlAttachmentsContract";
        }
    }
}
