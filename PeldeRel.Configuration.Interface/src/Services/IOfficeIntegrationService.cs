namespace PeldeRel.Configuration.Interface.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using PeldeRel.Configuration.Interface.Business;
    using PeldeRel.Configuration.Interface.Business.ARP;
    using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration;
    using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes;
    using Torderel.PeldeRel.Shared.Interfaces;

    /// <summary>The configuration tool's service OfficeIntegrationService, implemented in PeldeRel.Configuration.Data.</summary>
    public interface IOfficeIntegrationService
    {
        /// <summary>
        /// Each Get returns the profiles of one of five kinds for one OiApplication. Each Write
        /// takes the full list of that kind and reports success as a bool. An Outlook send-mode
        /// string is read and written separately.
        /// </summary>
        IList<OiProfileArchive> GetOiProfilesArchive(OiApplication oiApplication);

        IList<OiProfileArchiveMail> GetOiProfilesArchiveMail(OiApplication oiApplication);

        IList<OiProfileAdd> GetOiProfilesAdd(OiApplication oiApplication);

        IList<OiProfileQuery> GetOiProfilesQuery(OiApplication oiApplication);

        IList<OiProfileInsert> GetOiProfilesInsert(OiApplication oiApplication);

        string ReadOutlookSendMode();

        /// <summary>
        /// Takes the profiles as their common base type, so all five kinds can be validated in one
        /// list. It returns OiProfileBase values keyed by string rather than a bool.
        /// </summary>
        Dictionary<string, OiProfileBase> ValidateProfiles(List<OiProfileBase> profileList);

        bool WriteOutlookSendMode(string sendMode);

        bool WriteOiArchiveProfiles(List<OiProfileArchive> profileList);

        bool WriteOiArchiveMailProfiles(List<OiProfileArchiveMail> profileList);

        bool WriteOiAddProfiles(List<OiProfileAdd> profileList);

        bool WriteOiInsertProfiles(List<OiProfileInsert> profileList);

        bool WriteOiQueryProfiles(List<OiProfileQuery> profileList);

        /// <summary>
        /// The type argument chooses the profile kind and must derive from OiProfileBase. For
        /// example, ExistProfileName&lt;OiProfileQuery&gt;(application, name) asks about query
        /// profiles.
        /// </summary>
        bool ExistProfileName<TProfile>(OiApplication application, string profileName) where TProfile : OiProfileBase;

        OfficeComponent GetSettingsOfComponent(OiApplication application);

        /// <summary>
        /// Unlike the other calls, this one takes no OiApplication.
        /// </summary>
        bool ResetSettings();
    }
}
