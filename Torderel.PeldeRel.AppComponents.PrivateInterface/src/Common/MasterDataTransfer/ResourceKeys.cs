/*
 * Keys of the master-data transfer's images in the AppComponents resources.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Common.MasterDataTransfer
{
    /// <summary>
    /// Every value is the shared prefix Torderel_PeldeRel_AppComponents_MasterDataTransfer_
    /// followed by the constant's own name, as with IconOk; a further icon key keeps that pattern.
    /// </summary>
    public static class ResourceKeys
    {
        public const string IconInformation = "Torderel_PeldeRel_AppComponents_MasterDataTransfer_IconInformation";

        public const string IconWarning = "Torderel_PeldeRel_AppComponents_MasterDataTransfer_IconWarning";

        public const string IconOk = "Torderel_PeldeRel_AppComponents_MasterDataTransfer_IconOk";

        public const string IconError = "Torderel_PeldeRel_AppComponents_MasterDataTransfer_IconError";
    }
}
