namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// The PEA settings of one client variant (PeaSettings in the classic DMS client, PeaSettingsDms in the DMS client),
    /// saved and loaded through IPeaSettingsManager.
    /// </summary>
    public interface IPeaSettings
    {
    }
}
