/*
 * Holds the data every profile type shares: identity and section key, the DDC and indexing mask,
 * visibility flags, user and group restrictions, status, field mappings, the source application
 * and an image. The application is fixed by the constructor and cannot change afterwards. Several
 * properties carry MandatoryField marks naming the profile types for which they are required.
 * CreateCopy returns null here, so only subclasses that override it produce copies.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.MetaData;
using System.Drawing;


namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes
{
    /// <summary>
    /// DMS OfficeIntegration base of all profile-types available with DMS OfficeIntegration
    /// </summary>
    public abstract class OiProfileBase
    {
        /// <summary>
        /// Protected, so only subclasses construct profiles. Each subclass passes its application
        /// through, and Application has no setter, so the value stays for the object's life.
        /// </summary>
        protected OiProfileBase(OiApplication application)
        {
            Application = application;
        }

        /// <summary>
        /// Name of the associated OiProfileSection (= name of the section in OfficeIntegrationSettings.xml)
        /// </summary>
        public string SectionKey { get; set; }
        
        /// <summary>
        /// The base version yields null. Callers of CreateCopy must handle null for the types that
        /// do not override it: the add, insert and query profiles.
        /// </summary>
        public virtual OiProfileBase CreateCopy()
        {
            return null;
        }
        
        /// <summary>
        /// profile is acitve? (otherwise hidden in OiProfileSelector!)
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Name of the profile (transferred to "Vorgang - Erfassung")
        /// </summary>
        [MandatoryField]
        public string Name { get; set; }

        /// <summary>
        /// Node within sys-repository (=SYS_KNOTEN.KNOTEN)
        /// </summary>
        public string SysClient { get; set; }

        /// <summary>
        /// |Profil wird für DDC verwendet|
        /// </summary>
        [MandatoryField(typeof(OiProfileArchive), typeof(OiProfileQuery), typeof(OiProfileInsert))]
        public string Ddc { get; set; }

        /// <summary>
        /// Optionally used indexing mask (MD3) to be processed by the DMS-OfficeIntegration
        /// </summary>
        [MandatoryField(typeof(OiProfileArchive), typeof(OiProfileQuery), typeof(OiProfileInsert))]
        public string Mask { get; set; }

        /// <summary>
        /// Hide mask (= mask not displayed in form)!
        /// </summary>
        public bool HideMask { get; set; }

        /// <summary>
        /// Prevent entry of comments in revision-history
        /// </summary>
        public bool HideRevisionComment { get; set; }

        /// <summary>
        /// the profile ask for any filename on archiving!
        /// </summary>
        [MandatoryField(typeof(OiProfileArchive), typeof(OiProfileAdd))]
        public bool AskForFilename { get; set; }

        /// <summary>
        /// profile generally restricted to given comma-separated user-logins?
        /// </summary>
        public string UserList { get; set; }

        /// <summary>
        /// profile generally restricted to given comma-separated group-names?
        /// </summary>
        public string GroupList { get; set; }

        /// <summary>
        /// Usage-State of profile (and tooltip) provided by OiProfileValidator
        /// </summary>
        public OiProfileStatus Status { get; set; }

        /// <summary>
        /// DMS OfficeIntegration Mappings-Definitions <br>
        /// (= successor of FrameworkConfigurator's MapMask.exe.config MaskFields)
        /// </summary>
        public IReadOnlyCollection<FieldMapping> Mappings { get; set; }
        
        /// <summary>
        /// Application that provides the source of the information (mapped data)
        /// </summary>
        public OiApplication Application { get; }
        
        /// <summary>
        /// Not copied by the archive profiles' Clone methods, so their copies start without an
        /// image.
        /// </summary>
        public Image Image { get; set; }
    }
    //###################################################################################################################################################
}
