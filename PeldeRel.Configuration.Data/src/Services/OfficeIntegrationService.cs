/*
 * Profile reads, validation and name checks are passed on to an IOiProfileService or
 * IOiSettingsService that is looked up on each call, while all writing goes directly through
 * SaperionAccessController. Every Write…Profiles method follows the same order. DeleteOldProfiles
 * first removes the numbered sections listed by the count that is currently stored. The profiles
 * are then written again, numbered from 1, and the new count is stored last in the
 * "<prefix>.<application>.Setup" section. ResetSettings removes every counted Word, Excel,
 * PowerPoint and Outlook profile section, then rebuilds the sections from an ini file read by
 * GetResetIniAsDictionaryList. Every public method except ResetSettings runs inside a DmsRecorder
 * technical-logging scope.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration;
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileServices;
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using PeldeRel.Configuration.Data.Business;
using PeldeRel.Configuration.Interface.OpCodes;
using PeldeRel.Configuration.Interface.Services;
using Torderel.Framework.Environment;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

using SaUbiNet;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PeldeRel.Configuration.Data.Services
{
	/// <summary>
	/// Service zur Konfiguration der Office-Integration
	/// </summary>
	[Service(typeof(IOfficeIntegrationService))]
	public sealed class OfficeIntegrationService : IOfficeIntegrationService
	{
		/// <summary>
		/// Service der für den Zugriff auf Werte aus Config.DMS benötigt wird.
		/// </summary>
		[ServiceDependency]
		public ISaperionAccessController SaperionAccessController
		{
			// All reads, writes and section deletions on the config.dms go through this
			// controller, so it must be assigned before any method other than the
			// IOiProfileService delegates is called.
			get; set;
		}

		/// <summary>
		/// Service der für den Zugriff auf Werte aus Config.DMS benötigt wird.
		/// </summary>
		[ServiceDependency]
		public IDmsDataManger DmsDataManger
		{
			get; set;
		}

		/// <summary>
		/// liefert die installierten Komponenten
		/// </summary>
		[ServiceDependency]
		public Torderel.Framework.Environment.IEnvironmentManager EnvironmentManager
		{
			// Only ResetSettings uses this, to find the installed component whose ProgPath holds
			// the reset ini file.
			get; set;
		}

		/// <summary>
		/// liest alle Archivierungsprofile der gewünschten Anwendung aus der config.dms aus.
		/// </summary>
		/// <param name="oiApplication">Anwendungsenum</param>
		/// <returns>Archivierungsprofilliste</returns>
		public IList<OiProfileArchive> GetOiProfilesArchive(OiApplication oiApplication)
		{
			// The recorder scope logs the call with its argument and is disposed when the method
			// returns, including when it throws.
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "GetOiProfilesArchive", "PeldeRel.Configuration", this, oiApplication))
			{
				// ToList copies the service's sequence into a new list, so the caller can change
				// the list without affecting the service's own enumeration.
				return DmsServiceProvider.GetService<IOiProfileService>().GetApplicationProfiles<OiProfileArchive>(oiApplication, false).ToList();
			}
		}

		/// <summary>
		/// liest alle E-Mail Archivierungsprofile der gewünschten Anwendung aus der config.dms aus.
		/// </summary>
		/// <param name="oiApplication">Anwendungsenum</param>
		/// <returns>E-Mail Archivierungsprofilliste</returns>
		public IList<OiProfileArchiveMail> GetOiProfilesArchiveMail(OiApplication oiApplication)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "GetOiProfilesArchiveMail", "PeldeRel.Configuration", this, oiApplication))
			{
				return DmsServiceProvider.GetService<IOiProfileService>().GetApplicationProfiles<OiProfileArchiveMail>(oiApplication, false).ToList();
			}
		}

		/// <summary>
		/// liest alle Neuanlage-Profile der gewünschten Anwendung aus der config.dms aus.
		/// </summary>
		/// <param name="oiApplication">Anwendungsenum</param>
		/// <returns>Neuanlage-Profilliste</returns>
		public IList<OiProfileAdd> GetOiProfilesAdd(OiApplication oiApplication)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "GetOiProfilesAdd", "PeldeRel.Configuration", this, oiApplication))
			{
				return DmsServiceProvider.GetService<IOiProfileService>().GetApplicationProfiles<OiProfileAdd>(oiApplication, false).ToList();
			}
		}

		/// <summary>
		/// liest alle Abfrage-Profile der gewünschten Anwendung aus der config.dms aus.
		/// </summary>
		/// <param name="oiApplication">Anwendungsenum</param>
		/// <returns>Abfrage-Profilliste</returns>
		public IList<OiProfileQuery> GetOiProfilesQuery(OiApplication oiApplication)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "GetOiProfilesQuery", "PeldeRel.Configuration", this, oiApplication))
			{
				return DmsServiceProvider.GetService<IOiProfileService>().GetApplicationProfiles<OiProfileQuery>(oiApplication, false).ToList();
			}
		}

		/// <summary>
		/// liest alle Einfüge-Profile der gewünschten Anwendung aus der config.dms aus.
		/// </summary>
		/// <param name="oiApplication">Anwendungsenum</param>
		/// <returns>Alle Einfüge-Profile der übergebenen Anwendung aus der config.dms</returns>
		public IList<OiProfileInsert> GetOiProfilesInsert(OiApplication oiApplication)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "GetOiProfilesInsert", "PeldeRel.Configuration", this, oiApplication))
			{
				return DmsServiceProvider.GetService<IOiProfileService>().GetApplicationProfiles<OiProfileInsert>(oiApplication, false).ToList();
			}
		}

		/// <summary>
		/// gibt den SendMode des Outlook Plugins zurück.
		/// </summary>
		/// <returns>Sendmode</returns>
		public string ReadOutlookSendMode()
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "ReadOutlookSendMode", "PeldeRel.Configuration", this))
			{
				// If the key is missing, the result is the empty string, not null.
				return SaperionAccessController.ReadString("MsOffice.Outlook.Setup", "StartUpSendMode", string.Empty);
			}
		}

		/// <summary>
		/// Validiert die Profile
		/// </summary>
		/// <param name="profileList">Liste zu validierender Profile</param>
		/// <returns>Nicht valide Profile</returns>
		public Dictionary<string, OiProfileBase> ValidateProfiles(List<OiProfileBase> profileList)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "ValidateProfiles", "PeldeRel.Configuration", this, profileList))
			{
				// The result is whatever the profile service reports, a dictionary keyed by string
				// of the profiles it finds invalid; nothing is written here.
				return DmsServiceProvider.GetService<IOiProfileService>().ValidateProfiles(profileList);
			}
		}

		/// <summary>
		/// schreibt die Variable für den SendMode in die config.dms.
		/// </summary>
		/// <param name="sendMode">Sendmode</param>
		/// <returns>Erfolg</returns>
		public bool WriteOutlookSendMode(string sendMode)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "WriteOutlookSendMode", "PeldeRel.Configuration", this, sendMode))
			{
				try
				{
					// A null send mode is stored as an empty value, so ReadOutlookSendMode later
					// reads back "" rather than failing.
					if (sendMode == null)
						sendMode = string.Empty;
					// Only an ArgumentException from the write is turned into false; any other
					// exception reaches the caller.
					SaperionAccessController.WriteString("MsOffice.Outlook.Setup", "StartUpSendMode", sendMode);
					return true;
				}
				catch (ArgumentException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// schreibt die übergebenen Archivierungsprofile in die config.dms
		/// </summary>
		/// <param name="profileList">Archivierungsprofilliste</param>
		/// <returns>Erfolg</returns>
		public bool WriteOiArchiveProfiles(List<OiProfileArchive> profileList)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "WriteOiArchiveProfiles", "PeldeRel.Configuration", this, profileList))
			{
				try
				{
					// An empty list returns true without deleting or writing anything, so this
					// method cannot clear the existing archive profiles.
					if (profileList.Count > 0)
					{
						// The old sections have to be removed while the Setup section still holds
						// the previous count. For example, with 5 stored profiles and 3 new ones,
						// sections 1 to 5 are deleted and 1 to 3 are rewritten, so no stale 4 or 5
						// is left behind.
						DeleteOldProfiles(profileList.FirstOrDefault(), "ArchiveCount");

						// SectionKey besteht aus MsOffice.01.Archive.1, split Funktion liefert ein Array mit MsOffice, 01 und Archive  
						string[] sectionKeyArray = profileList[0].SectionKey.Split('.');
						// Profiles are renumbered from 1 in list order, so a profile's index in
						// the config.dms follows its list position, not its original SectionKey
						// number.
						int profileIndex = 1;
						foreach (OiProfileArchive profile in profileList)
						{
							if (profile != null)
							{
								// For example, with a first SectionKey of
								// "MsOffice.Word.Archive.3", the second non-null profile goes to
								// "MsOffice.Word.Archive.2".
								string sectionKey = sectionKeyArray[0] + "." + sectionKeyArray[1] + "." + sectionKeyArray[2] + "." + profileIndex;
								SaperionAccessController.WriteString(sectionKey, "Name", profile.Name);
								SaperionAccessController.WriteString(sectionKey, "Ddc", profile.Ddc);
								SaperionAccessController.WriteString(sectionKey, "Mask", profile.Mask);
								// Booleans and enums are stored with ToString, so the reading side
								// must parse these texts back.
								SaperionAccessController.WriteString(sectionKey, "HideMask", profile.HideMask.ToString());
								SaperionAccessController.WriteString(sectionKey, "AskForFilename", profile.AskForFilename.ToString());
								// The profile property names and the stored key names differ here:
								// HideRevisionMask is stored as HideRevMask, HideRevisionComment
								// as HideRevComment, and DefaultComment as RevComment.
								SaperionAccessController.WriteString(sectionKey, "HideRevMask", profile.HideRevisionMask.ToString());
								SaperionAccessController.WriteString(sectionKey, "HideRevComment", profile.HideRevisionComment.ToString());
								SaperionAccessController.WriteString(sectionKey, "Active", profile.Active.ToString());
								SaperionAccessController.WriteString(sectionKey, "ArchiveAndClose", profile.ArchiveAndClose.ToString());
								SaperionAccessController.WriteString(sectionKey, "GroupList", profile.GroupList);
								SaperionAccessController.WriteString(sectionKey, "UserList", profile.UserList); 
								SaperionAccessController.WriteString(sectionKey, "RevComment", profile.DefaultComment);

								//Feldmappings werden aufsteigend in die Config.Dms geschrieben. Jedes Mapping benötigt drei Zeilen,
								//einen Schlüssel der Felder und jeweils einen Schlüssel für den Mappingtyp und die Mappingquelle.
								//z.B.:
								//SaperionField.1=Osx_Full
								//SourceType.1=DocProp
								//Source.1=Subject
								if (profile.Mappings != null)
								{
									// When Mappings is null, no FieldCount or mapping keys are
									// written. Because the section was deleted beforehand, none of
									// its old mapping keys remain either.
									SaperionAccessController.WriteString(sectionKey, "FieldCount", profile.Mappings.Count.ToString());
									int i = 1;
									foreach (FieldMapping mapping in profile.Mappings)
									{
										// For example, two mappings produce FieldCount=2 and then
										// SaperionField.1, SourceType.1, Source.1,
										// SaperionField.2, SourceType.2, Source.2.
										SaperionAccessController.WriteString(sectionKey, "SaperionField." + i, mapping.MaskField);
										SaperionAccessController.WriteString(sectionKey, "SourceType." + i, mapping.SourceType.ToString());
										SaperionAccessController.WriteString(sectionKey, "Source." + i, mapping.SourceField);
										i++;
									}
								}
								// The index only moves on for written profiles, so null entries
								// leave no gap in the section numbers.
								profileIndex++;
							}
						}
						// With the example prefix, the count goes to key "ArchiveCount" in section
						// "MsOffice.Word.Setup", the same place DeleteOldProfiles reads it from on
						// the next save.
						string section = sectionKeyArray[0] + "." + sectionKeyArray[1] + ".Setup";
						string key = sectionKeyArray[2] + "Count";
						// The stored count is profileList.Count, which includes any null entries
						// that the loop skipped.
						SaperionAccessController.WriteString(section, key, profileList.Count.ToString());
					}
					return true;
				}
				catch (ArgumentException)
				{
					// An ArgumentException can stop the write partway through, after old sections
					// have been deleted and some new ones written. The stored count is then left
					// unchanged.
					return false;
				}
			}
		}

		/// <summary>
		/// schreibt die übergebenen E-Mail Archivierungsprofile in die config.dms
		/// </summary>
		/// <param name="profileList">E-Mail Archivierungsprofilliste</param>
		/// <returns>Erfolg</returns>
		public bool WriteOiArchiveMailProfiles(List<OiProfileArchiveMail> profileList)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "WriteOiArchiveMailProfiles", "PeldeRel.Configuration", this, profileList))
			{
				try
				{
					if (profileList.Count > 0)
					{
						// Old sections are found through the "ArchiveCount" key in the Setup
						// section, while the new count below is stored under "<third part>Count"
						// taken from the first mail profile's SectionKey.
						DeleteOldProfiles(profileList.FirstOrDefault(), "ArchiveCount");

						// SectionKey besteht aus MsOffice.01.ArchiveMail.1, split Funktion liefert ein Array mit MsOffice, 01 und ArchiveMail 
						string[] sectionKeyArray = profileList[0].SectionKey.Split('.');
						int profileIndex = 1;
						foreach (OiProfileArchiveMail profile in profileList)
						{
							if (profile != null)
							{
								string sectionKey = sectionKeyArray[0] + "." + sectionKeyArray[1] + "." + sectionKeyArray[2] + "." + profileIndex;
								SaperionAccessController.WriteString(sectionKey, "Name", profile.Name);
								SaperionAccessController.WriteString(sectionKey, "Ddc", profile.Ddc);
								SaperionAccessController.WriteString(sectionKey, "Mask", profile.Mask);
								SaperionAccessController.WriteString(sectionKey, "HideMask", profile.HideMask.ToString());
								SaperionAccessController.WriteString(sectionKey, "AskForFilename", profile.AskForFilename.ToString());
								SaperionAccessController.WriteString(sectionKey, "Active", profile.Active.ToString());
								SaperionAccessController.WriteString(sectionKey, "ArchiveAndDelete", profile.ArchiveAndDelete.ToString());
								SaperionAccessController.WriteString(sectionKey, "GroupList", profile.GroupList);
								SaperionAccessController.WriteString(sectionKey, "UserList", profile.UserList);

								// Abhängigkeiten der drei Felder
								SaperionAccessController.WriteString(sectionKey, "AttachmentsRule", profile.AttachmentsRule.ToString());
								SaperionAccessController.WriteString(sectionKey, "AttachmentsList", profile.AttachmentsList);
								SaperionAccessController.WriteString(sectionKey, "AttachmentSelection", profile.AttachmentSelection.ToString());

								SaperionAccessController.WriteString(sectionKey, "AttachmentsOnlyFiles", profile.AttachmentsOnlyFiles.ToString());
								SaperionAccessController.WriteString(sectionKey, "ArchiveOriginal", profile.ArchiveOriginal.ToString());
								SaperionAccessController.WriteString(sectionKey, "ArchiveAttachments", profile.ArchiveAttachments.ToString());
								SaperionAccessController.WriteString(sectionKey, "BulkMode", profile.BulkMode.ToString());

								//Feldmappings werden aufsteigend in die Config.Dms geschrieben. Jedes Mapping benötigt drei Zeilen.
								if (profile.Mappings != null)
								{
									// This is the same three-keys-per-mapping layout as for
									// archive profiles, numbered from 1 and preceded by
									// FieldCount.
									SaperionAccessController.WriteString(sectionKey, "FieldCount", profile.Mappings.Count.ToString());
									int i = 1;
									foreach (FieldMapping mapping in profile.Mappings)
									{
										SaperionAccessController.WriteString(sectionKey, "SaperionField." + i, mapping.MaskField);
										SaperionAccessController.WriteString(sectionKey, "SourceType." + i, mapping.SourceType.ToString());
										SaperionAccessController.WriteString(sectionKey, "Source." + i, mapping.SourceField);
										i++;
									}
								}

								profileIndex++;
							}
						}
						string section = sectionKeyArray[0] + "." + sectionKeyArray[1] + ".Setup";
						string key = sectionKeyArray[2] + "Count";
						// The count again includes null list entries, and the write happens after
						// all the sections are stored.
						SaperionAccessController.WriteString(section, key, profileList.Count.ToString());
					}
					return true;
				}
				catch (ArgumentException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// schreibt die übergebenen Neuanlage-Profile in die config.dms
		/// </summary>
		/// <param name="profileList">Neuanlage-Profile</param>
		/// <returns>Erfolg</returns>
		public bool WriteOiAddProfiles(List<OiProfileAdd> profileList)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "WriteOiAddProfiles", "PeldeRel.Configuration", this, profileList))
			{
				try
				{
					if (profileList.Count > 0)
					{
						// Old Add sections are found through the "AddCount" key, in the same way
						// as for archive profiles.
						DeleteOldProfiles(profileList.FirstOrDefault(), "AddCount");

						// SectionKey besteht aus MsOffice.01.Add.1, split Funktion liefert ein Array mit MsOffice, 01 und Add   
						string[] sectionKeyArray = profileList[0].SectionKey.Split('.');
						int profileIndex = 1;
						foreach (OiProfileAdd profile in profileList)
						{
							if (profile != null)
							{
								string sectionKey = sectionKeyArray[0] + "." + sectionKeyArray[1] + "." + sectionKeyArray[2] + "." + profileIndex;
								SaperionAccessController.WriteString(sectionKey, "Name", profile.Name);
								// QueryProfile must be set: only its Name is stored, so the link
								// to the query profile is kept by name.
								SaperionAccessController.WriteString(sectionKey, "QueryProfile", profile.QueryProfile.Name);
								//Outlook-Profile verweisen auf ein E-Mail Archivierungsprofil
								if (sectionKey.Contains("Outlook"))
									SaperionAccessController.WriteString(sectionKey, "ArchiveProfile", profile.ArchiveMailProfile.Name);
								else
									SaperionAccessController.WriteString(sectionKey, "ArchiveProfile", profile.ArchiveProfile.Name);
								SaperionAccessController.WriteString(sectionKey, "AskForFilename", profile.AskForFilename.ToString());
								// HideMask is stored as HideAddMask and HideRevisionComment as
								// HideAddComment.
								SaperionAccessController.WriteString(sectionKey, "HideAddMask", profile.HideMask.ToString());
								SaperionAccessController.WriteString(sectionKey, "HideAddComment", profile.HideRevisionComment.ToString());
								SaperionAccessController.WriteString(sectionKey, "GroupList", profile.GroupList);
								SaperionAccessController.WriteString(sectionKey, "UserList", profile.UserList);

								profileIndex++;
							}
						}
						string section = sectionKeyArray[0] + "." + sectionKeyArray[1] + ".Setup";
						string key = sectionKeyArray[2] + "Count";
						// The count of Add profiles is written last, under "<third part>Count" in
						// the Setup section.
						SaperionAccessController.WriteString(section, key, profileList.Count.ToString());
					}
					return true;
				}
				catch (ArgumentException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// schreibt die übergebenen Einfüge-Profile in die config.dms
		/// </summary>
		/// <param name="profileList">Einfügeprofile</param>
		/// <returns>Erfolg</returns>
		public bool WriteOiInsertProfiles(List<OiProfileInsert> profileList)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "WriteOiInsertProfiles", "PeldeRel.Configuration", this, profileList))
			{
				try
				{
					if (profileList.Count > 0)
					{
						// Old Insert sections are found through the "InsertCount" key before any
						// new section is written.
						DeleteOldProfiles(profileList.FirstOrDefault(), "InsertCount");

						// SectionKey besteht aus MsOffice.01.Insert.1, split Funktion liefert ein Array mit MsOffice, 01 und Insert 
						string[] sectionKeyArray = profileList[0].SectionKey.Split('.');
						int profileIndex = 1;
						foreach (OiProfileInsert profile in profileList)
						{
							if (profile != null)
							{
								string sectionKey = sectionKeyArray[0] + "." + sectionKeyArray[1] + "." + sectionKeyArray[2] + "." + profileIndex;
								SaperionAccessController.WriteString(sectionKey, "Name", profile.Name);
								SaperionAccessController.WriteString(sectionKey, "Ddc", profile.Ddc);
								SaperionAccessController.WriteString(sectionKey, "Mask", profile.Mask);
								SaperionAccessController.WriteString(sectionKey, "GroupList", profile.GroupList);
								SaperionAccessController.WriteString(sectionKey, "UserList", profile.UserList);
								//Nur wenn es ein Outlook-Profil ist!
								if (sectionKey.Contains("Outlook"))
									SaperionAccessController.WriteString(sectionKey, "AttachAsOriginalFile", profile.AttachAsOriginalFile.ToString());

								profileIndex++;
							}
						}
						string section = sectionKeyArray[0] + "." + sectionKeyArray[1] + ".Setup";
						string key = sectionKeyArray[2] + "Count";
						SaperionAccessController.WriteString(section, key, profileList.Count.ToString());
					}

					return true;
				}
				catch (ArgumentException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// schreibt die übergebenen Abfrageprofile in die config.dms
		/// </summary>
		/// <param name="profileList">Abfrage-Profile</param>
		/// <returns>Erfolg</returns>
		public bool WriteOiQueryProfiles(List<OiProfileQuery> profileList)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "WriteOiQueryProfiles", "PeldeRel.Configuration", this, profileList))
			{
				try
				{
					if (profileList.Count > 0)
					{
						// Old Query sections are found through the "QueryCount" key before the
						// list is renumbered and written.
						DeleteOldProfiles(profileList.FirstOrDefault(), "QueryCount");

						// SectionKey besteht aus MsOffice.01.Query.1, split Funktion liefert ein Array mit MsOffice, 01 und Query
						string[] sectionKeyArray = profileList[0].SectionKey.Split('.');
						int profileIndex = 1;
						foreach (OiProfileQuery profile in profileList)
						{
							if (profile != null)
							{
								// Query profiles store only the name, the Ddc, the mask and the
								// group and user lists, with no mappings.
								string sectionKey = sectionKeyArray[0] + "." + sectionKeyArray[1] + "." + sectionKeyArray[2] + "." + profileIndex;
								SaperionAccessController.WriteString(sectionKey, "Name", profile.Name);
								SaperionAccessController.WriteString(sectionKey, "Ddc", profile.Ddc);
								SaperionAccessController.WriteString(sectionKey, "Mask", profile.Mask);
								SaperionAccessController.WriteString(sectionKey, "GroupList", profile.GroupList);
								SaperionAccessController.WriteString(sectionKey, "UserList", profile.UserList);

								profileIndex++;
							}
						}
						string section = sectionKeyArray[0] + "." + sectionKeyArray[1] + ".Setup";
						string key = sectionKeyArray[2] + "Count";
						// Storing the count last means a save that fails partway through leaves
						// the old count in place.
						SaperionAccessController.WriteString(section, key, profileList.Count.ToString());
					}
					return true;
				}
				catch (ArgumentException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Löscht die vorher geschriebenen Profile und die count
		/// </summary>
		/// <param name="profile">neues Profil/Profilanzahl</param>
		/// <param name="sectionCountKey">Abschnitt anahnd dessen count gelesen wird</param>
		private void DeleteOldProfiles(OiProfileBase profile, string sectionCountKey)
		{
			// Removes every numbered section counted under sectionCountKey in the Setup section,
			// taking the prefix from the given profile's SectionKey.
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "DeleteOldProfiles", "PeldeRel.Configuration", this, profile, sectionCountKey))
			{
				try
				{
					//SectionKey besteht aus MsOffice.01.Archive.1, split Funktion liefert ein Array mit MsOffice, 01, Archive und SectionNummer 
					string[] sectionKeyArray = profile?.SectionKey.Split('.');
					// Only a SectionKey with exactly four dot-separated parts is used. Any other
					// shape deletes nothing and the caller carries on writing.
					if (sectionKeyArray != null && sectionKeyArray.Length.Equals(4))
					{
						string sectionCount = sectionKeyArray[0] + "." + sectionKeyArray[1] + ".Setup";
						// The count key is read before the caller overwrites it. A missing or
						// non-numeric value deletes nothing.
						string value = SaperionAccessController.ReadString(sectionCount, sectionCountKey, string.Empty);
						if (!string.IsNullOrEmpty(value) && int.TryParse(value, out int count))
						{
							// For example, with a stored count of 3 and the prefix
							// "MsOffice.Word.Archive", this deletes the sections ".1", ".2" and
							// ".3".
							for (int i = 1; i <= count; i++)
							{
								string section = sectionKeyArray[0] + "." + sectionKeyArray[1] + "." + sectionKeyArray[2] + "." +  i;
								// The count key itself is not removed here; the calling write
								// method overwrites it afterwards.
								SaperionAccessController.DeleteSection(section);
							}
						}
					}
				}
				catch (ArgumentException)
				{
				}
			}
		}

		/// <summary>
		/// prüft ob übergebener Profilname bereits vorhanden ist.
		/// </summary>
		/// <typeparam name="TProfile">Typ des Profil</typeparam>
		/// <param name="application">Anwendungsenum</param>
		/// <param name="profileName">name der zuprüfen ist</param>
		/// <returns>Exsistiert übergebener Profilname schon?</returns>
		public bool ExistProfileName<TProfile>(OiApplication application, string profileName) where TProfile : OiProfileBase
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "ExistProfileName", "PeldeRel.Configuration", this, application, profileName))
			{
				// The profile service looks the name up within the given application and profile
				// type; any non-null result counts as the name already existing.
				if (DmsServiceProvider.GetService<IOiProfileService>().GetApplicationProfileByName<TProfile>(application, profileName) != null)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Lädt die Daten des gewünschten zusammengehörigen OI-Profils und gibt diese als OfficeComponent zurück. 
		/// </summary>
		/// <param name="application">die vorher ausgelesenen Profildaten einer OI-Anwendung</param>
		/// <returns>zusammengehörige OI-Profile</returns>
		public OfficeComponent GetSettingsOfComponent(OiApplication application)
		{
			using (DmsRecorder.RecordScope(Reasons.TechnicalLogging, KonfigToolDataModule.OfficeIntegrationService, "GetSettingsOfComponent", "PeldeRel.Configuration", this, application))
			{
				OfficeComponent officeComponent = null;
				// If the settings service cannot be resolved, the method returns null instead of
				// throwing.
				IOiSettingsService oiSettingsService = DmsServiceProvider.GetService<IOiSettingsService>();
				if (oiSettingsService != null)
				{
					// A null second argument is passed to GetOfficeComponent, and its result is
					// returned unchanged.
					officeComponent = oiSettingsService.GetOfficeComponent(application, null);
				}
				return officeComponent;
			}
		}

		/// <summary>
		/// Liest eine ini-Datei aus
		/// </summary>
		/// <param name="pfad">Dateipfad</param>
		/// <param name="anzahlKopfzeilen">Anzahl der Kopfzeilen</param>
		/// <param name="trennzeichen">Trennzeichen</param>
		/// <param name="kommentarzeichen">Kommentarzeichen</param>
		/// <returns>ausgelesene Liste</returns>
		private List<PeldeRel.Configuration.Interface.Business.IIniClass> GetResetIniAsDictionaryList(string pfad, ushort anzahlKopfzeilen, char trennzeichen, char kommentarzeichen)
		{
			// Parses an ini file into one IIniClass per "[section]" header, collecting the
			// key/value lines that follow each header. The caller gets a list, empty or partial,
			// even when reading fails.
			string  stringvalue, key, value;
			List<PeldeRel.Configuration.Interface.Business.IIniClass> dictionaryList = new List<PeldeRel.Configuration.Interface.Business.IIniClass>();
			PeldeRel.Configuration.Interface.Business.IIniClass iniClass = null;
			if (File.Exists(pfad))
			{
				try
				{
					// Encoding.Default reads the file in the system's ANSI code page.
					using (StreamReader dateiliniestream = new StreamReader(pfad, Encoding.Default))
					{
						// A fixed number of leading lines is skipped before parsing; ResetSettings
						// passes 0.
						for (int kopfzeile = 0; kopfzeile < anzahlKopfzeilen; kopfzeile++)
						{
							dateiliniestream.ReadLine();
						}

						while (!dateiliniestream.EndOfStream)
						{
							// Only leading spaces are trimmed. Tabs and trailing whitespace stay,
							// so a header line with trailing spaces is not recognised as a header.
							stringvalue = dateiliniestream.ReadLine()?.TrimStart(" ".ToCharArray());
							// This is a key/value line: it is not empty, does not start with the
							// comment character, does not start with "[" and does not end with
							// "]". A line that ends with "]" but does not start with "[" fits
							// neither branch and is ignored.
							if ((!string.IsNullOrEmpty(stringvalue)) && (Convert.ToChar(stringvalue.Substring(0, 1)) != kommentarzeichen) &&
								(stringvalue.Substring(0, 1) != "[") && (stringvalue.Substring(stringvalue.Length - 1, 1) != "]"))
							{
								// The line is split on every separator and only the first two
								// parts are kept. For example, "A=B=C" stores key "A" with value
								// "B", and a line with no separator throws
								// IndexOutOfRangeException.
								string[] stringarray = stringvalue.Split(trennzeichen);
								key = stringarray[0]; value = stringarray[1];
								// Key/value lines that appear before the first section header are
								// dropped, because iniClass is still null at that point.
								iniClass?.KeysDictionary.Add(key, value);
							}
							else if ((stringvalue?.Length > 0) && (stringvalue.Substring(0, 1) == "[") &&
								(stringvalue.Substring(stringvalue.Length - 1, 1) == "]"))
							{
								// Every bracket character in the header is removed, not only the
								// outer pair, and the remaining text becomes the section key.
								stringvalue = stringvalue.Replace("[", "");
								stringvalue = stringvalue.Replace("]", "");
								iniClass = new IniClass(stringvalue);
								// A section name that appears twice gives two separate entries in
								// the list.
								dictionaryList.Add(iniClass);
							}
						}

						dateiliniestream.Close();
					}
				}
				catch (IndexOutOfRangeException)
				{
					// A malformed line ends the parsing with a message box, but the sections read
					// up to that point are still returned and written by ResetSettings.
					MessageBox.Show("Bitte ueberpruefen Sie ob die Ini-Datei wohlgeformt ist.", "Fehler bei der Datenverarbeitung");

				}
			}
			else
			{
				// A missing file shows a message box and returns an empty list.
				MessageBox.Show("Die Datei wurde nicht gefunden, bitte ueberpruefen Sie den Dateipfad nochmal.", "Fehler bei dem einlesen der Datei");
			}
			return dictionaryList;
		}

		/// <summary>
		/// Setzt die OfficeIntegrationPkg-Einstellungen zurück auf die Werkseinstellungen zurück
		/// </summary>
		/// <returns>Erfolg</returns>
		public bool ResetSettings()
		{
			// The first component is used if it reports a successful installation; otherwise the
			// second one is looked up.
			IComponent officeIntegrationClient = EnvironmentManager.GetComponent("K0000128");
			if(officeIntegrationClient == null || !officeIntegrationClient.IsSuccessfullyInstalled())
				officeIntegrationClient = EnvironmentManager.GetComponent("K0000150");

			if (officeIntegrationClient != null)
			{
				// The reset data is expected in the component's ProgrammIni folder; if the file is
				// missing, nothing is changed and false is returned.
				string pfad = officeIntegrationClient.ProgPath + "\\ProgrammIni\\Add_OI_Universal.ini";

				if (File.Exists(pfad))
				{
					// Counted profile sections for all four applications and four profile types
					// are cleared before the ini is read. ArchiveMail sections are not part of
					// this list.
					DeleteProfiles("Word", "Archive", "ArchiveCount");
					DeleteProfiles("Word", "Add", "AddCount");
					DeleteProfiles("Word", "Query", "QueryCount");
					DeleteProfiles("Word", "Insert", "InsertCount");

					DeleteProfiles("Excel", "Archive", "ArchiveCount");
					DeleteProfiles("Excel", "Add", "AddCount");
					DeleteProfiles("Excel", "Query", "QueryCount");
					DeleteProfiles("Excel", "Insert", "InsertCount");

					DeleteProfiles("PowerPoint", "Archive", "ArchiveCount");
					DeleteProfiles("PowerPoint", "Add", "AddCount");
					DeleteProfiles("PowerPoint", "Query", "QueryCount");
					DeleteProfiles("PowerPoint", "Insert", "InsertCount");

					DeleteProfiles("Outlook", "Archive", "ArchiveCount");
					DeleteProfiles("Outlook", "Add", "AddCount");
					DeleteProfiles("Outlook", "Query", "QueryCount");
					DeleteProfiles("Outlook", "Insert", "InsertCount");


					// The separator is '=' and the comment character is '#', with no header lines
					// skipped.
					List<PeldeRel.Configuration.Interface.Business.IIniClass> ini = GetResetIniAsDictionaryList(pfad, 0, '=', '#');
					//Schlüssel löschen 
					foreach (PeldeRel.Configuration.Interface.Business.IIniClass d in ini)
					{
						// All sections named in the ini are deleted in a first pass, before
						// anything is written. This way a section that appears twice in the ini is
						// not wiped after its first block has already been written.
						this.SaperionAccessController.DeleteSection(d.SectionKey);
					}

					//Schlüssel anlegen 
					foreach (PeldeRel.Configuration.Interface.Business.IIniClass d in ini)
					{
						foreach (KeyValuePair<string, string> keyValuePair in d.KeysDictionary)
						{
							// Values are written exactly as read, including the Setup count keys
							// if the ini contains them.
							this.SaperionAccessController.WriteString(d.SectionKey, keyValuePair.Key, keyValuePair.Value);
						}
					}
					// True is returned once the file exists, even if parsing stopped early and
					// only part of the ini was applied.
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Works like DeleteOldProfiles but takes the application and profile type by name. For
		/// example, ("Excel", "Query", "QueryCount") with a stored QueryCount of 2 deletes
		/// MsOffice.Excel.Query.1 and MsOffice.Excel.Query.2.
		/// </summary>
		private void DeleteProfiles(string application, string profileType, string sectionCountKey) 
		{
			string sectionCount = "MsOffice." + application + ".Setup";
			string value = SaperionAccessController.ReadString(sectionCount, sectionCountKey, string.Empty);
			// A missing or non-numeric count deletes nothing. The count key itself is left in
			// place.
			if (!string.IsNullOrEmpty(value) && int.TryParse(value, out int count))
			{
				for (int i = 1; i <= count; i++)
				{
					string section = "MsOffice." + application + "." + profileType + "." + i;
					SaperionAccessController.DeleteSection(section);
				}
			}
		}
	}
}
