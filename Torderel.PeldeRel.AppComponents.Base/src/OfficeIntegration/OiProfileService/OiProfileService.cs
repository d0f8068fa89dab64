/*
 * Builds office add-in profile objects from configuration sections, one section per host program,
 * and hands them out filtered by activity and, on one path, user rights. The public
 * GetApplicationProfiles overloads pick the section for the program and call a ReadProfiles
 * variant. ReadProfiles reads the per-kind counts from the section's Setup entry and calls one
 * Read…Profiles method for each numbered entry. Add profiles resolve their linked query and
 * archive profiles by name through the service provider, so reading add profiles re-reads those
 * other kinds. Every ReadProfiles run ends with ValidateProfiles, which marks profiles whose
 * mandatory properties are blank by setting their Status, and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.AppComponents.Base.Services.OpCodes;
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileServices;
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes;
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration;
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.MetaData;
using Torderel.PeldeRel.Shared.Saperion;
using Torderel.PeldeRel.Shared.Saperion.Data;
using Torderel.PeldeRel.Shared.Saperion.LowLevel.Api;

namespace Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService
{
    /// <summary>
    /// Registered as the IOiProfileService implementation. The class holds no instance state beyond
    /// the section constants, so every call reads the configuration handler afresh.
    /// </summary>
    [DmsServiceAttribute(typeof(IOiProfileService))]
    public class OiProfileService : IOiProfileService
    {
        /// <summary>
        /// Section prefixes, one per host program. Counts live under prefix + ".Setup" (AddCount,
        /// ArchiveCount, InsertCount, QueryCount), and each profile lives under prefix + ".Add.n",
        /// ".Archive.n", ".Insert.n" or ".Query.n"; for example, MsOffice.Word.Archive.2 holds the
        /// second Word archive profile.
        /// </summary>
        private const string SectionWord = "MsOffice.Word";
        private const string SectionExcel = "MsOffice.Excel";
        private const string SectionPowerPoint = "MsOffice.PowerPoint";
        private const string SectionOutlook = "MsOffice.Outlook";

        /// <summary>
        /// Returns all profile of given type, which are all ACTIVE
        /// </summary>
        /// <typeparam name="TProfile">Type of OI-profile</typeparam>
        /// <param name="application">The application.</param>
        /// <returns>List of OI-Profiles</returns>
        public IEnumerable<TProfile> GetApplicationProfiles<TProfile>(OiApplication application) where TProfile : OiProfileBase
        {
            // Delegates with getOnlyActiveProfiles set to true. No user-rights filtering happens
            // on this generic path, so every active profile is returned whatever its UserList and
            // GroupList hold.
            return GetApplicationProfiles<TProfile>(application, true);
        }

        /// <summary>
        /// Returns all profile of given type in the specified section
        /// </summary>
        /// <typeparam name="TProfile">Type of OI-profile</typeparam>
        /// <param name="application">The application.</param>
        /// <param name="getOnlyActiveProfiles">True if get only ACTIVE profiles else get alle even if not ACTIVE</param>
        /// <returns>List of OI-Profiles</returns>
        public IEnumerable<TProfile> GetApplicationProfiles<TProfile>(OiApplication application, Boolean getOnlyActiveProfiles) where TProfile : OiProfileBase
        {
            // The recording scope wraps the whole call. The catch below records any exception with
            // Reasons.Error and then rethrows it unchanged, so callers still see the original
            // exception type.
            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    // Stays empty for OiApplication.None or any value the switch does not handle,
                    // so the method returns an empty list rather than null.
                    IList<TProfile> profiles = new List<TProfile>();

                    // The four cases differ only in the section constant. Each reads every profile
                    // of TProfile for that section and copies it over, dropping a profile whose
                    // Active is false only when getOnlyActiveProfiles is set. ReadProfiles has
                    // already run ValidateProfiles, so the returned profiles carry their Status
                    // whether they are active or not.
                    switch (application)
                    {
                        case OiApplication.MSWord:
                            {
                                // Returns profiles only when TProfile is exactly one of the
                                // concrete profile types. For Word, asking for
                                // OiProfileArchiveMail yields nothing, because ReadProfiles reads
                                // that type only for Outlook.
                                IEnumerable<TProfile> appProfiles = ReadProfiles<TProfile>(application, SectionWord);
                                foreach (var profile in appProfiles)
                                {
                                    if (getOnlyActiveProfiles)
                                    {
                                        if (profile.Active)
                                        {
                                            profiles.Add(profile);
                                        }
                                    }
                                    else
                                        profiles.Add(profile);
                                }
                            }
                            break;

                        case OiApplication.MSExcel:
                            {
                                IEnumerable<TProfile> appProfiles = ReadProfiles<TProfile>(application, SectionExcel);
                                foreach (var profile in appProfiles)
                                {
                                    if (getOnlyActiveProfiles)
                                    {
                                        if (profile.Active)
                                        {
                                            profiles.Add(profile);
                                        }
                                    }
                                    else
                                        profiles.Add(profile);
                                }
                            }
                            break;

                        case OiApplication.MSPowerPoint:
                            {
                                IEnumerable<TProfile> appProfiles = ReadProfiles<TProfile>(application, SectionPowerPoint);
                                foreach (var profile in appProfiles)
                                {
                                    if (getOnlyActiveProfiles)
                                    {
                                        if (profile.Active)
                                        {
                                            profiles.Add(profile);
                                        }
                                    }
                                    else
                                        profiles.Add(profile);
                                }

                            }
                            break;

                        case OiApplication.MSOutlook:
                            {
                                // For Outlook the archive kind is OiProfileArchiveMail, so asking
                                // for OiProfileArchive here yields an empty list.
                                IEnumerable<TProfile> appProfiles = ReadProfiles<TProfile>(application, SectionOutlook);
                                foreach (var profile in appProfiles)
                                {
                                    if (getOnlyActiveProfiles)
                                    {
                                        if (profile.Active)
                                        {
                                            profiles.Add(profile);
                                        }
                                    }
                                    else
                                        profiles.Add(profile);
                                }
                            }
                            break;
                        // OiApplication.None and any unlisted value fall through with no profiles.
                        default:
                            break;
                    }
                    // A new list is built on every call, so a caller that changes it does not
                    // affect later reads.
                    return profiles;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.Error, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns all profiles of the given type in the specific section
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="oiProfileType">OI-Profile to read</param>
        /// <param name="userName">Filter result for correct user rights</param>
        /// <returns>List of OI-Profiles</returns>
        public IEnumerable<OiProfileBase> GetApplicationProfiles(OiApplication application, Type oiProfileType, string userName)
        {
            // Delegates with getOnlyActiveProfiles set to true. Unlike the generic overload, this
            // path checks the user name against each profile's user and group lists.
            return GetApplicationProfiles(application, oiProfileType, true, userName);
        }

        /// <summary>
        /// Returns all profiles of the given type in the specific section
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="getOnlyActiveProfiles">True if get only ACTIVE profiles else get alle even if not ACTIVE</param>
        /// <param name="oiProfileType">OI-Profile to read</param>
        /// <param name="userName">Filter result for correct user rights</param>
        /// <returns>List of OI-Profiles</returns>
        public IEnumerable<OiProfileBase> GetApplicationProfiles(OiApplication application, Type oiProfileType, Boolean getOnlyActiveProfiles, string userName)
        {
            // The arguments are checked before the recording scope opens, so these exceptions are
            // not recorded by this class.
            if (application == OiApplication.None)
                throw new ArgumentException("INVALID application!", "application");
            if (oiProfileType == null)
                throw new ArgumentNullException("oiProfileType", "NO OI-profile-type given!");

            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    IEnumerable<OiProfileBase> profiles = null;

                    // Maps each supported program to its section and is rebuilt on every call. An
                    // application missing from the map leaves profiles null, so the method then
                    // returns null rather than an empty list.
                    IDictionary<OiApplication, string> sections = new Dictionary<OiApplication, string> { { OiApplication.MSWord, SectionWord }, { OiApplication.MSExcel, SectionExcel }, { OiApplication.MSPowerPoint, SectionPowerPoint }, { OiApplication.MSOutlook, SectionOutlook } };

                    // ReadProfiles can itself return null. This happens when the count entry for
                    // the requested kind does not parse, or when the archive kind does not fit the
                    // program.
                    if (sections.ContainsKey(application))
                        profiles = ReadProfiles(application, oiProfileType, sections[application], getOnlyActiveProfiles, userName);

                    return profiles;
                }
                catch (Exception e)
                {
                    // Exceptions for which IsSystemException() is true are rethrown without being
                    // recorded. All other exceptions are recorded under Reasons.ProductivePath and
                    // then rethrown.
                    if (e.IsSystemException()) throw;
                    DmsRecorder.RecordError(Reasons.ProductivePath, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets the application profile by name.
        /// </summary>
        /// <typeparam name="TProfile">Type of OI-profile.</typeparam>
        /// <param name="application">The application.</param>
        /// <param name="name">The profile name.</param>
        /// <returns>Requested profile by name or NULL.</returns>
        public TProfile GetApplicationProfileByName<TProfile>(OiApplication application, string name) where TProfile : OiProfileBase
        {
            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    // Resolves the registered IOiProfileService instead of calling this instance
                    // directly. It asks for inactive profiles too, so a linked profile is found
                    // even when its own Active is false; an archive profile with AddModeOnly set
                    // and no Active entry is one such case.
                    IEnumerable<TProfile> profiles = DmsServiceProvider.GetService<IOiProfileService>().GetApplicationProfiles<TProfile>(application, false);
                    TProfile profile = default(TProfile);
                    // Reuses the result when it already is a list, which avoids enumerating it a
                    // second time.
                    IList<TProfile> tempList = profiles as IList<TProfile> ?? profiles.ToList();
                    // Names are compared with ==, which is ordinal and case sensitive. When no
                    // name matches, SingleOrDefault returns default(TProfile), which is null for
                    // these reference types. When two profiles share the name it throws
                    // InvalidOperationException, and the catch below records and rethrows that
                    // exception.
                    if (tempList.Any())
                        profile = tempList.SingleOrDefault(c => c.Name == name);
                    return profile;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.Error, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the values from the profiles and instantiates a new OI-OprofileXX for each occurrence.
        /// </summary>
        /// <typeparam name="TProfile">Type of OI-profile</typeparam>
        /// <param name="application">The application.</param>
        /// <param name="sectionKeyOfApplication">The section key of application.</param>
        /// <returns>List of OI-OprofileXXXXXXXX.</returns>
        private IEnumerable<TProfile> ReadProfiles<TProfile>(OiApplication application, string sectionKeyOfApplication) where TProfile : OiProfileBase
        {
            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    IList<TProfile> profiles = new List<TProfile>();

                    // The configuration handler is resolved on every call. Every count and value
                    // below is read as a string, with a fallback default when the entry is
                    // missing.
                    var configHander = DmsServiceProvider.GetService<IDmsConfigurationHandler>();
                    // Only the count that matches TProfile drives a loop. A missing entry falls
                    // back to "0", which produces no profiles of that kind.
                    var add = configHander.GetConfigurationValue(sectionKeyOfApplication + ".Setup", "AddCount", "0");
                    var archive = configHander.GetConfigurationValue(sectionKeyOfApplication + ".Setup", "ArchiveCount", "0");
                    var insert = configHander.GetConfigurationValue(sectionKeyOfApplication + ".Setup", "InsertCount", "0");
                    var query = configHander.GetConfigurationValue(sectionKeyOfApplication + ".Setup", "QueryCount", "0");
                    // Counts are parsed as short. Text that is not a whole number, or a value
                    // above 32767, fails TryParse and yields no profiles of that kind, and a zero
                    // or negative count leaves the loop unrun.
                    short profileCount = 0;

                    // Kinds are chosen by exact type equality, so at most one block runs; a
                    // TProfile that is a subclass, or OiProfileBase itself, matches none of them
                    // and the result is empty. The (TProfile)(object) casts pass through object
                    // because the compiler cannot convert a concrete profile type straight to the
                    // generic parameter, and the equality test makes them succeed at run time.
                    if (typeof(TProfile) == typeof(OiProfileAdd))
                    {
                        if (short.TryParse(add, out profileCount))
                        {
                            // Entries are numbered from 1, so for Word an AddCount of "3" reads
                            // MsOffice.Word.Add.1 through MsOffice.Word.Add.3. Every profile read
                            // is added; there is no null, activity or rights check here.
                            for (int n = 1; n <= profileCount; n++)
                            {
                                profiles.Add((TProfile)(object)ReadAddProfiles(application, sectionKeyOfApplication, n));
                            }
                        }
                    }

                    // Outlook stores its archive entries as OiProfileArchiveMail and every other
                    // program as OiProfileArchive, both under the same .Archive.n keys. Asking for
                    // the archive type that does not belong to the program gives nothing.
                    if (application == OiApplication.MSOutlook)
                    {
                        if (typeof(TProfile) == typeof(OiProfileArchiveMail))
                        {
                            if (short.TryParse(archive, out profileCount))
                            {
                                for (int n = 1; n <= profileCount; n++)
                                {
                                    profiles.Add((TProfile)(object)ReadArchiveMailProfiles(application, sectionKeyOfApplication, n));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (typeof(TProfile) == typeof(OiProfileArchive))
                        {
                            if (short.TryParse(archive, out profileCount))
                            {
                                for (int n = 1; n <= profileCount; n++)
                                {
                                    profiles.Add((TProfile)(object)ReadArchiveProfiles(application, sectionKeyOfApplication, n));
                                }
                            }
                        }
                    }

                    if (typeof(TProfile) == typeof(OiProfileInsert))
                    {
                        if (short.TryParse(insert, out profileCount))
                        {
                            for (int n = 1; n <= profileCount; n++)
                            {
                                profiles.Add((TProfile)(object)ReadInsertProfiles(application, sectionKeyOfApplication, n));
                            }
                        }
                    }

                    if (typeof(TProfile) == typeof(OiProfileQuery))
                    {
                        if (short.TryParse(query, out profileCount))
                        {
                            for (int n = 1; n <= profileCount; n++)
                            {
                                profiles.Add((TProfile)(object)ReadQueryProfiles(application, sectionKeyOfApplication, n));
                            }
                        }
                    }
                    // Validation runs on a copy of the list, but the copy holds the same profile
                    // objects, so the Status it sets is visible on the returned profiles. The
                    // dictionary it returns is discarded.
                    ValidateProfiles(profiles.Cast<OiProfileBase>().ToList());
                    return profiles;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.Error, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the profiles.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="oiProfileType">Type of the oi profile.</param>
        /// <param name="sectionKeyOfApplication">The section key of application.</param>
        /// <param name="getOnlyActiveProfiles">True if get only <strong>Active</strong> profiles.</param>
        /// <param name="userName">Filter result for correct user rights</param>
        /// <returns>List of OI-Profiles</returns>
        private IEnumerable<OiProfileBase> ReadProfiles(OiApplication application, Type oiProfileType, string sectionKeyOfApplication, Boolean getOnlyActiveProfiles, string userName)
        {
            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    // Stays null unless the count entry for the requested kind parses. In that
                    // case the method returns null, and GetApplicationProfiles passes it straight
                    // on to its caller.
                    IEnumerable<OiProfileBase> profiles = null;

                    var configHander = DmsServiceProvider.GetService<IDmsConfigurationHandler>();
                    var add = configHander.GetConfigurationValue(sectionKeyOfApplication + ".Setup", "AddCount", "0");
                    var archive = configHander.GetConfigurationValue(sectionKeyOfApplication + ".Setup", "ArchiveCount", "0");
                    var insert = configHander.GetConfigurationValue(sectionKeyOfApplication + ".Setup", "InsertCount", "0");
                    var query = configHander.GetConfigurationValue(sectionKeyOfApplication + ".Setup", "QueryCount", "0");
                    // Counts are parsed as Int32 here, so values above 32767, which the generic
                    // reader rejects, are accepted.
                    Int32 profileCount = 0;

                    if (oiProfileType == typeof(OiProfileAdd))
                    {
                        IList<OiProfileAdd> lOiProfileAdd = new List<OiProfileAdd>();
                        if (Int32.TryParse(add, out profileCount))
                        {
                            for (int z = 1; z <= profileCount; z++)
                            {
                                OiProfileAdd oOiProfileAdd = ReadAddProfiles(application, sectionKeyOfApplication, z);

                                // Add, insert and query profiles are filtered by null and user
                                // rights only. getOnlyActiveProfiles has no effect on these kinds,
                                // so inactive profiles are returned too.
                                if (oOiProfileAdd != null && CheckRightsToAdd(oOiProfileAdd, userName))
                                {
                                    lOiProfileAdd.Add(oOiProfileAdd);
                                }
                            }
                            profiles = lOiProfileAdd;
                        }
                    }
                    // The else if binds to the Outlook test. OiProfileArchive is therefore read
                    // only for programs other than Outlook, and OiProfileArchiveMail only for
                    // Outlook; the mismatched pair leaves profiles null.
                    if (application == OiApplication.MSOutlook)
                    {
                        if (oiProfileType == typeof(OiProfileArchiveMail))
                        {
                            IList<OiProfileArchiveMail> lOiProfileArchive = new List<OiProfileArchiveMail>();
                            if (Int32.TryParse(archive, out profileCount))
                            {
                                for (int z = 1; z <= profileCount; z++)
                                {
                                    OiProfileArchiveMail oOiProfileArchieve = ReadArchiveMailProfiles(application, sectionKeyOfApplication, z);

                                    // For archive kinds, getOnlyActiveProfiles controls both
                                    // filters at once. When it is true, a profile must be active
                                    // and pass the rights check; when it is false, every profile
                                    // is kept and the user name is never consulted.
                                    if (getOnlyActiveProfiles)
                                    {
                                        if (oOiProfileArchieve.Active && CheckRightsToAdd(oOiProfileArchieve, userName))
                                        {
                                            lOiProfileArchive.Add(oOiProfileArchieve);
                                        }
                                    }
                                    else
                                        lOiProfileArchive.Add(oOiProfileArchieve);
                                }
                                profiles = lOiProfileArchive;
                            }
                        }
                    }
                    else if (oiProfileType == typeof(OiProfileArchive))
                    {
                        IList<OiProfileArchive> lOiProfileArchive = new List<OiProfileArchive>();
                        if (Int32.TryParse(archive, out profileCount))
                        {
                            for (int z = 1; z <= profileCount; z++)
                            {
                                OiProfileArchive oOiProfileArchieve = ReadArchiveProfiles(application, sectionKeyOfApplication, z);

                                if (getOnlyActiveProfiles)
                                {
                                    if (oOiProfileArchieve.Active && CheckRightsToAdd(oOiProfileArchieve, userName))
                                    {
                                        lOiProfileArchive.Add(oOiProfileArchieve);
                                    }
                                }
                                else
                                    lOiProfileArchive.Add(oOiProfileArchieve);
                            }
                            profiles = lOiProfileArchive;
                        }
                    }

                    if (oiProfileType == typeof(OiProfileInsert))
                    {
                        IList<OiProfileInsert> lOiProfileInsert = new List<OiProfileInsert>();
                        if (Int32.TryParse(insert, out profileCount))
                        {
                            for (int z = 1; z <= profileCount; z++)
                            {
                                OiProfileInsert oOiProfileInsert = ReadInsertProfiles(application, sectionKeyOfApplication, z);

                                if (oOiProfileInsert != null && CheckRightsToAdd(oOiProfileInsert, userName))
                                {
                                    lOiProfileInsert.Add(oOiProfileInsert);
                                }
                            }
                            profiles = lOiProfileInsert;
                        }
                    }

                    if (oiProfileType == typeof(OiProfileQuery))
                    {
                        IList<OiProfileQuery> lOiProfileQuery = new List<OiProfileQuery>();
                        if (Int32.TryParse(query, out profileCount))
                        {
                            for (int z = 1; z <= profileCount; z++)
                            {
                                OiProfileQuery oOiProfileQuery = ReadQueryProfiles(application, sectionKeyOfApplication, z);

                                if (oOiProfileQuery != null && CheckRightsToAdd(oOiProfileQuery, userName))
                                {
                                    lOiProfileQuery.Add(oOiProfileQuery);
                                }
                            }
                            profiles = lOiProfileQuery;
                        }
                    }

                    // A List<OiProfileAdd> is not an IList<OiProfileBase>, because IList<T> is not
                    // covariant, so the as-cast fails and ToList() builds a new list of the same
                    // profile objects. When profiles is null, tempList is null as well and
                    // validation is skipped.
                    IList<OiProfileBase> tempList = profiles as IList<OiProfileBase> ?? profiles?.ToList();
                    // ValidateProfiles sets Status on the shared profile objects. The dictionary
                    // it returns is not used here.
                    if (profiles != null) ValidateProfiles(tempList.ToList());
                    return tempList;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.ProductivePath, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Check rights for current user on the profile.
        /// </summary>
        /// <param name="profile">Profile to check</param>
        /// <param name="userName">Filter result for correct user rights</param>
        /// <returns>True if current user has rights on the given profile.</returns>
        private bool CheckRightsToAdd(OiProfileBase profile, string userName)
        {
            // Grants access when both lists are empty, when UserList contains the user name, or
            // when GroupList contains any of the user's groups. Every other case, including a null
            // profile, reaches the false at the end of the method.
            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    if (profile != null)
                    {
                        // UserList and GroupList are split at ';' and each trimmed entry is
                        // compared whole: with UserList "userA;userB", "userA" passes and "user"
                        // does not. A null userName matches no entry.
                        if (String.IsNullOrEmpty(profile.UserList) && String.IsNullOrEmpty(profile.GroupList))
                            return true;
                        else
                        if (!String.IsNullOrEmpty(profile.UserList) && profile.UserList.Split(';').Select(u => u.Trim()).Contains(userName))
                            return true;
                        else
                        if (!String.IsNullOrEmpty(profile.GroupList))
                        {
                            // The group lookup happens only when the user list did not already
                            // match and a group list exists. If the user is not found, or has no
                            // Groups value, oGroups stays null and the method returns false.
                            IUser oUser = DmsServiceProvider.GetService<ISaperionApplication>().SearchUser(userName);
                            // The user's groups arrive as one ';'-separated string, and each
                            // non-blank part is compared with the entries of GroupList. With Groups
                            // "g1;g2" and GroupList "g2;g3", the part "g2" matches and access is
                            // granted.
                            IEnumerable<string> oGroups = oUser?.Groups?.Split(';').AsEnumerable();

                            if (oGroups != null)
                            {
                                foreach (string e in oGroups)
                                {
                                    if (!String.IsNullOrWhiteSpace(e) && profile.GroupList.Split(';').Select(g => g.Trim()).Contains(e.Trim()))
                                        return true;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.ProductivePath, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
            // Reached when the profile is null or neither list grants access.
            return false;
        }

        /// <summary>
        /// Reads the add profiles.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="sectionKey">The section key.</param>
        /// <param name="index">The index.</param>
        /// <returns>The Add-PRofile-Object</returns>
        private OiProfileAdd ReadAddProfiles(OiApplication application, string sectionKey, int index)
        {
            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    var configHander = DmsServiceProvider.GetService<IDmsConfigurationHandler>();
                    // The profile's own key is sectionKey + ".Add." + index, for example
                    // MsOffice.Excel.Add.1. SectionKey keeps that key so ValidateProfiles can name
                    // the entry in its results.
                    OiProfileAdd profile = new OiProfileAdd(application);
                    string key = sectionKey + ".Add." + index;
                    profile.SectionKey = key;
                    profile.Name = configHander.GetConfigurationValue(key, "Name", String.Empty);
                    // The QueryProfile entry names another profile, which is looked up among all
                    // query profiles of the same program, active or not; every add profile repeats
                    // that full read. If no profile matches, QueryProfile stays null and Ddc is
                    // left unset, while a found profile supplies the Ddc.
                    profile.QueryProfile = GetApplicationProfileByName<OiProfileQuery>(application,
                        configHander.GetConfigurationValue(key, "QueryProfile", String.Empty));
                    if (profile.QueryProfile != null)
                    {
                        profile.Ddc = profile.QueryProfile.Ddc;
                    }
                    // Add profiles take their Mask from the linked archive profile, not from their
                    // own entry. Outlook links an archive mail profile and every other program a
                    // plain archive profile, both named by the ArchiveProfile entry, so only one
                    // of ArchiveMailProfile and ArchiveProfile is set here.
                    if (application == OiApplication.MSOutlook)
                    {
                        profile.ArchiveMailProfile = GetApplicationProfileByName<OiProfileArchiveMail>(application, 
                            configHander.GetConfigurationValue(key, "ArchiveProfile", String.Empty));
                        if (profile.ArchiveMailProfile != null)
                        {
                            profile.Mask = profile.ArchiveMailProfile.Mask;
                        }
                    }
                    else
                    {
                        profile.ArchiveProfile = GetApplicationProfileByName<OiProfileArchive>(application,
                            configHander.GetConfigurationValue(key, "ArchiveProfile", String.Empty));
                        if (profile.ArchiveProfile != null)
                        {
                            profile.Mask = profile.ArchiveProfile.Mask;
                        }
                    }
                    // Add entries use the keys HideAddMask and HideAddComment to fill HideMask and
                    // HideRevisionComment, which differ from the key names archive entries use.
                    // Boolean strings are converted by IDmsTypeConverter, with "false" as the
                    // fallback when an entry is missing.
                    profile.SysClient = configHander.GetConfigurationValue(key, "SysClient", String.Empty);
                    profile.AskForFilename = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "AskForFilename", "false"));
                    profile.HideMask = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "HideAddMask", "false"));
                    profile.HideRevisionComment = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "HideAddComment", "false"));
                    profile.GroupList = configHander.GetConfigurationValue(key, "GroupList", String.Empty);
                    profile.UserList = configHander.GetConfigurationValue(key, "UserList", String.Empty);
                    return profile;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.Error, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the archive profiles.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="sectionKey">The section key.</param>
        /// <param name="index">The index.</param>
        /// <returns>The Archive-Profil-Object</returns>
        private OiProfileArchive ReadArchiveProfiles(OiApplication application, string sectionKey, int index)
        {
            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    var configHander = DmsServiceProvider.GetService<IDmsConfigurationHandler>();
                    OiProfileArchive profile = new OiProfileArchive(application);
                    // Key example: MsOffice.Word.Archive.2. The Mappings set at the end come from
                    // the FieldCount, SaperionField.n, SourceType.n and Source.n entries under
                    // this same key.
                    string key = sectionKey + ".Archive." + index;
                    profile.SectionKey = key;
                    profile.Name = configHander.GetConfigurationValue(key, "Name", String.Empty);
                    profile.Ddc = configHander.GetConfigurationValue(key, "Ddc", String.Empty);
                    profile.Mask = configHander.GetConfigurationValue(key, "Mask", String.Empty);
                    profile.SysClient = configHander.GetConfigurationValue(key, "SysClient", String.Empty);
                    // The entries HideRevMask and HideRevComment fill HideRevisionMask and
                    // HideRevisionComment, and RevComment further down fills DefaultComment.
                    profile.HideMask = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "HideMask", "false"));
                    profile.AskForFilename = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "AskForFilename", "false"));
                    profile.HideRevisionMask = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "HideRevMask", "false"));
                    profile.HideRevisionComment = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "HideRevComment", "false"));
                    profile.AddModeOnly = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "AddModeOnly", "false"));
                    // The second operand of && is true whatever AddModeOnly holds, so only a
                    // missing or empty Active entry decides the branch. In that case Active is the
                    // inverse of AddModeOnly: with AddModeOnly "true" and no Active, the profile
                    // is inactive and dropped by active-only reads, yet
                    // GetApplicationProfileByName still finds it for add profiles. An explicit
                    // Active entry always decides.
                    if (String.IsNullOrEmpty(configHander.GetConfigurationValue(key, "Active", "")) && (profile.AddModeOnly || !profile.AddModeOnly))
                        profile.Active = !profile.AddModeOnly;
                    else
                        profile.Active = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "Active", "false"));
                    profile.ArchiveAndClose = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "ArchiveAndClose", "false"));
                    profile.GroupList = configHander.GetConfigurationValue(key, "GroupList", String.Empty);
                    profile.UserList = configHander.GetConfigurationValue(key, "UserList", String.Empty);
                    profile.DefaultComment = configHander.GetConfigurationValue(key, "RevComment", String.Empty);
                    profile.Mappings = GetFieldMapping(key);
                    return profile;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.Error, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the archive profiles.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="sectionKey">The section key.</param>
        /// <param name="index">The index.</param>
        /// <returns>The Archive-Profil-Object</returns>
        private OiProfileArchiveMail ReadArchiveMailProfiles(OiApplication application, string sectionKey, int index)
        {
            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    var configHander = DmsServiceProvider.GetService<IDmsConfigurationHandler>();
                    // Reads the same .Archive.n entries as ReadArchiveProfiles plus the mail
                    // options. HideRevMask is not read for mail profiles.
                    OiProfileArchiveMail profile = new OiProfileArchiveMail(application);
                    string key = sectionKey + ".Archive." + index;
                    profile.SectionKey = key;
                    profile.Name = configHander.GetConfigurationValue(key, "Name", String.Empty);
                    profile.Ddc = configHander.GetConfigurationValue(key, "Ddc", String.Empty);
                    profile.Mask = configHander.GetConfigurationValue(key, "Mask", String.Empty);
                    profile.SysClient = configHander.GetConfigurationValue(key, "SysClient", String.Empty);
                    profile.HideMask = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "HideMask", "false"));
                    profile.AskForFilename = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "AskForFilename", "false"));
                    profile.HideRevisionComment = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "HideRevComment", "false"));
                    profile.AddModeOnly = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "AddModeOnly", "false"));
                    // Uses the same Active default as plain archive profiles: a missing Active
                    // entry means active unless AddModeOnly is set.
                    if (String.IsNullOrEmpty(configHander.GetConfigurationValue(key, "Active", "")) && (profile.AddModeOnly || !profile.AddModeOnly))
                        profile.Active = !profile.AddModeOnly;
                    else
                        profile.Active = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "Active", "false"));
                    profile.ArchiveAndClose = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "ArchiveAndClose", "false"));
                    profile.ArchiveAndDelete = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "ArchiveAndDelete", "false"));
                    profile.BulkMode = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "BulkMode", "false"));
                    profile.ArchiveOriginal = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "ArchiveOriginal", "false"));
                    profile.ArchiveAttachments = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "ArchiveAttachments", "false"));
                    profile.AttachmentSelection = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "AttachmentSelection", "false"));
                    profile.AttachmentsOnlyFiles = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "AttachmentsOnlyFiles", "false"));
                    // The attachment rule is converted from its text, with an empty fallback. If
                    // the result is AttachmentsRuleType.None, IncludeList is used instead, so None
                    // never leaves this method.
                    profile.AttachmentsRule = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, AttachmentsRuleType>(configHander.GetConfigurationValue(key, "AttachmentsRule", ""));
                    if (profile.AttachmentsRule == AttachmentsRuleType.None)
                        profile.AttachmentsRule = AttachmentsRuleType.IncludeList;
                    profile.AttachmentsList = configHander.GetConfigurationValue(key, "AttachmentsList", String.Empty);
                    profile.GroupList = configHander.GetConfigurationValue(key, "GroupList", String.Empty);
                    profile.UserList = configHander.GetConfigurationValue(key, "UserList", String.Empty);
                    // Field mappings are read the same way as for plain archive profiles, from
                    // this same .Archive.n key.
                    profile.Mappings = GetFieldMapping(key);
                    return profile;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.Error, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the insert profiles.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="sectionKey">The section key.</param>
        /// <param name="index">The index.</param>
        /// <returns>The Insert-Profil-Object</returns>
        private OiProfileInsert ReadInsertProfiles(OiApplication application, string sectionKey, int index)
        {
            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    var configHander = DmsServiceProvider.GetService<IDmsConfigurationHandler>();
                    OiProfileInsert profile = new OiProfileInsert(application);
                    // Key example: MsOffice.PowerPoint.Insert.1. Active and field mappings are not
                    // read here, so Active keeps whatever value the constructor gives it.
                    string key = sectionKey + ".Insert." + index;
                    profile.SectionKey = key;
                    profile.Name = configHander.GetConfigurationValue(key, "Name", String.Empty);
                    profile.Ddc = configHander.GetConfigurationValue(key, "Ddc", String.Empty);
                    profile.Mask = configHander.GetConfigurationValue(key, "Mask", String.Empty);
                    profile.SysClient = configHander.GetConfigurationValue(key, "SysClient", String.Empty);
                    profile.GroupList = configHander.GetConfigurationValue(key, "GroupList", String.Empty);
                    profile.UserList = configHander.GetConfigurationValue(key, "UserList", String.Empty);
                    profile.AttachAsOriginalFile = DmsServiceProvider.GetService<IDmsTypeConverter>().ConvertTo<String, Boolean>(configHander.GetConfigurationValue(key, "AttachAsOriginalFile", "false"));

                    // set to likely situation
                    {
                        // A non-blank InsertMode overrides the AttachAsOriginalFile entry read
                        // above: "1" sets it to true, "4" sets it to false, and any other text
                        // leaves the earlier value. For example, with AttachAsOriginalFile "false"
                        // and InsertMode "1", the result is true.
                        string strInsertMode = configHander.GetConfigurationValue(key, "InsertMode", String.Empty);
                        if (!string.IsNullOrWhiteSpace(strInsertMode))
                        {
                            if (strInsertMode == "1")
                            {
                                profile.AttachAsOriginalFile = true;
                            }
                            else if (strInsertMode == "4")
                            {
                                profile.AttachAsOriginalFile = false;
                            }
                        }
                    }

                    return profile;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.Error, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the query profiles.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="sectionKey">The section key.</param>
        /// <param name="index">The index.</param>
        /// <returns>The Query-Profil-Object</returns>
        private OiProfileQuery ReadQueryProfiles(OiApplication application, string sectionKey, int index)
        {
            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    var configHander = DmsServiceProvider.GetService<IDmsConfigurationHandler>();
                    OiProfileQuery profile = new OiProfileQuery(application);
                    // Key example: MsOffice.Word.Query.1. Query profiles supply Ddc to the add
                    // profiles that name them, and Active is not read here.
                    string key = sectionKey + ".Query." + index;
                    profile.SectionKey = key;
                    profile.Name = configHander.GetConfigurationValue(key, "Name", String.Empty);
                    profile.Ddc = configHander.GetConfigurationValue(key, "Ddc", String.Empty);
                    profile.Mask = configHander.GetConfigurationValue(key, "Mask", String.Empty);
                    profile.SysClient = configHander.GetConfigurationValue(key, "SysClient", String.Empty);
                    profile.GroupList = configHander.GetConfigurationValue(key, "GroupList", String.Empty);
                    profile.UserList = configHander.GetConfigurationValue(key, "UserList", String.Empty);
                    return profile;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.Error, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets the field mapping.
        /// </summary>
        /// <param name="sectionKey">The section key.</param>
        /// <returns>A list of mapping tupels or NULL</returns>
        private IReadOnlyCollection<FieldMapping> GetFieldMapping(string sectionKey)
        {
            using (DmsRecorder.RecordScope(Reasons.ProductivePath, BaseServicesModule.OiProfileService, System.Reflection.MethodBase.GetCurrentMethod().Name, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", this))
            {
                try
                {
                    // Returns an empty list, never null, when FieldCount is missing, empty or not
                    // a number. List<T> implements IReadOnlyCollection<T>, so the as-cast at the
                    // end keeps the list.
                    IList<FieldMapping> mapping = new List<FieldMapping>();
                    var configHander = DmsServiceProvider.GetService<IDmsConfigurationHandler>();
                    // Count = FieldCount
                    string strCount = configHander.GetConfigurationValue(sectionKey, "FieldCount", String.Empty);
                    int count = 0;
                    if (!string.IsNullOrEmpty(strCount) && int.TryParse(strCount, out count))
                    {
                        // Mapping i reads SaperionField.i into MaskField, and reads SourceType.i
                        // and Source.i from the same key. With FieldCount "2", two mappings are
                        // built from the .1 and .2 entries, and blank entries still produce a
                        // mapping holding empty strings.
                        for (int i = 1; i <= count; i++)
                        {
                            FieldMapping field = new FieldMapping();
                            // Feld : 3RD_SAPERION bzw 3RD_SAPERION_$ffff
                            // Maske: Source
                            // Typ : SourceType convert to Enum
                            field.MaskField = configHander.GetConfigurationValue(sectionKey, "SaperionField." + i, string.Empty);
                            string strSourceType = configHander.GetConfigurationValue(sectionKey, "SourceType." + i, string.Empty);
                            SourceType sourceType = SourceType.MaskFiller;
                            // Enum.IsDefined with a string checks for an exact, case-sensitive
                            // member name. Numbers, other casing or a blank entry therefore fall
                            // back to MaskFiller, and Enum.Parse runs only after that check.
                            if (Enum.IsDefined(typeof(SourceType), strSourceType))
                                sourceType = (SourceType)Enum.Parse(typeof(SourceType), strSourceType);
                            field.SourceType = sourceType;
                            field.SourceField = configHander.GetConfigurationValue(sectionKey, "Source." + i, string.Empty);
                            mapping.Add(field);
                        }
                    }

                    return mapping as IReadOnlyCollection<FieldMapping>;
                }
                catch (Exception e)
                {
                    DmsRecorder.RecordError(Reasons.Error, BaseServicesModule.OiProfileService, "Torderel.PeldeRel.AppComponents.Base.Services.OfficeIntegration.OiProfileService", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Checks if the OI-Profiles are valid. Collects the mandatory fields, which must be filled but have not been.
        /// </summary>
        /// <param name="profileList">The OiProfileBase list.</param>
        /// <returns>A dictionary which contains the field name as key and the profile it belongs to as value.</returns>
        public Dictionary<string, OiProfileBase> ValidateProfiles(List<OiProfileBase> profileList)
        {
            // Keys have the form "PropertyName;SectionKey", and each value is the profile that
            // owns the property. One blank property on one profile is therefore listed only once.
            var notValiedDict = new Dictionary<string, OiProfileBase>();

            // A null or empty list returns an empty dictionary, and null entries inside the list
            // are skipped.
            if (profileList != null && profileList.Count > 0)
            {
                foreach (var oiProfile in profileList)
                {

                    if (oiProfile != null)
                    {
                        var currentType = oiProfile.GetType();
                        // GetProperties returns the public instance properties of the runtime
                        // type, inherited ones included. Attributes on properties declared by
                        // OiProfileBase are therefore checked too.
                        var props = currentType.GetProperties();

                        foreach (var profileProp in props)
                        {
                            // Analyze all attributes of the properties:
                            var attrs = profileProp.GetCustomAttributes(true);
                            if (attrs.Length > 0)
                            {
                                foreach (var attr in attrs)
                                {
                                    // The attribute's type must be exactly
                                    // MandatoryFieldAttribute; a subclass of it would not pass
                                    // this type comparison.
                                    if (attr.GetType() == typeof(MandatoryFieldAttribute))
                                    {
                                        // get input for which sub profiles should be checked
                                        var subTypeAttr = (attr as MandatoryFieldAttribute);
                                        // if no sub profile has been specified, check all
                                        var appliedAppTypes = subTypeAttr?.AppliedSubTypes;
                                        // When AppliedSubTypes lists types, the property is
                                        // checked only on profiles whose runtime type is in that
                                        // list. A null or empty list means every profile type is
                                        // checked, with the archive exceptions handled in the else
                                        // branch.
                                        if (appliedAppTypes != null && appliedAppTypes.Count > 0)
                                        {
                                            // retrieve the type of this profile instance
                                            var oiProfileType = oiProfile.GetType();
                                            if (appliedAppTypes.Contains(oiProfileType))
                                            {
                                                // Read the type's property 'val' and check it with the value of 'oiProfile' of type 'PropertyInfo'
                                                // if it is null or empty -> raise error
                                                var pi = currentType.GetProperty(profileProp.Name);
                                                object oiValue = null;

                                                if (pi != null)
                                                {
                                                    oiValue = pi.GetValue(oiProfile);
                                                }

                                                // A value counts as missing when it is null or when
                                                // its ToString() is empty or whitespace. A Boolean
                                                // property therefore never fails, because it prints
                                                // True or False, while a linked-profile property
                                                // fails whenever it is null.
                                                if (String.IsNullOrWhiteSpace(oiValue?.ToString()))
                                                {
                                                    if (!notValiedDict.ContainsKey(profileProp.Name + ";" + oiProfile.SectionKey))
                                                        notValiedDict.Add(profileProp.Name + ";" + oiProfile.SectionKey, oiProfile);

                                                    // Each failure replaces Status, so with several
                                                    // blank mandatory fields the status names only the
                                                    // last one found. The German text states that the
                                                    // named field is mandatory.
                                                    var status = new OiProfileStatus { UsageState = OiProfileUseageState.RequiredFieldsNotFullfilled, UsageDescription = "Das Feld '" + profileProp.Name + "' ist ein Pflichtfeld." };
                                                    oiProfile.Status = status;
                                                }
                                            }
                                        }

                                        else
                                        {
                                            // Read the type's property 'val' and check it with the value of 'oiProfile' of type 'PropertyInfo'
                                            // if it is null or empty -> raise error
                                            var pi = currentType.GetProperty(profileProp.Name);
                                            object oiValue = null;

                                            if (pi != null)
                                            {
                                                oiValue = pi.GetValue(oiProfile);
                                            }

                                            if (String.IsNullOrWhiteSpace(oiValue?.ToString()))
                                            {
                                                // A blank ArchiveProfile is allowed on Outlook
                                                // profiles, and a blank ArchiveMailProfile on other
                                                // programs. This matches ReadAddProfiles, which
                                                // fills only the archive link that belongs to the
                                                // program.
                                                if ((oiProfile.Application == OiApplication.MSOutlook && profileProp.Name == "ArchiveProfile") ||
                                                    (oiProfile.Application != OiApplication.MSOutlook && profileProp.Name == "ArchiveMailProfile"))
                                                {

                                                }
                                                else
                                                {
                                                    // For example, if Name carried the attribute and
                                                    // were blank on the profile read from
                                                    // MsOffice.Word.Query.2, this would add the key
                                                    // "Name;MsOffice.Word.Query.2".
                                                    if (!notValiedDict.ContainsKey(profileProp.Name + ";" + oiProfile.SectionKey))
                                                        notValiedDict.Add(profileProp.Name + ";" + oiProfile.SectionKey, oiProfile);

                                                    var status = new OiProfileStatus { UsageState = OiProfileUseageState.RequiredFieldsNotFullfilled, UsageDescription = "Das Feld '" + profileProp.Name + "' ist ein Pflichtfeld." };
                                                    oiProfile.Status = status;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The ReadProfiles methods discard this dictionary and rely on Status. Outside callers
            // receive every missing field keyed by property and section.
            return notValiedDict;
        }
    }
}
