/*
 * Holds one master data record as a set of settable fields, and lets the record be compared by
 * value and copied. Every string property returns an empty string instead of null. The two
 * collection properties build an empty collection the first time they are read, so callers can
 * read any member without a null check. Equals checks the fields one at a time and stops at the
 * first difference. Clone copies each field into a new instance tied to the same business object
 * manager. Because Clone passes the collections on by reference, the copy and its source share the
 * same recipient and structure lists and compare equal.
 */
using System;

namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    /// <summary>
    /// Objekt für allgemeine Verwendungen von Stammdaten (SDD)
    /// </summary>
    public class SddObject : ISddObject
    {
        /// <summary>
        /// Set only by the constructor and read back through the property. Clone gives the same
        /// instance to the copy, and Equals never looks at it, so two records served by different
        /// managers can still be equal.
        /// </summary>
        private ISddBusinessObjectManager sddBusinessObjectManager;

        /// <summary>
        /// Gibt den aktuell verwendeten Stammdatendienst zurück.
        /// </summary>
        public ISddBusinessObjectManager SddBusinessObjectManager
        {
            get { return this.sddBusinessObjectManager; }
        }

        /// <summary>
        /// Konstruktor mit angegebenem SddBusinessObjectManager.
        /// </summary>
        /// <param name="sddBusinessObjectManager"></param>
        public SddObject(
           ISddBusinessObjectManager sddBusinessObjectManager)
        {
            this.sddBusinessObjectManager = sddBusinessObjectManager;
        }

        private Interface.EnumDomains domainId;
        /// <summary>
        /// Gets or sets the DomainId.
        /// </summary>
        public PeldeRel.Pea.PlugIn.Sdd.Interface.EnumDomains DomainId
        {
            get { return this.domainId; }
            set
            {
                this.domainId = value;
            }
        }

        private Interface.EnumSddObjectType type;
        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        public PeldeRel.Pea.PlugIn.Sdd.Interface.EnumSddObjectType Type
        {
            get { return this.type; }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Stays null until it is read or set. The getter replaces null with an empty string and
        /// stores it, so setting Id to null and reading it back gives an empty string. Every string
        /// field below follows the same pattern.
        /// </summary>
        private string id = null;
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        public string Id
        {
            get
            {
                if (this.id == null)
                {
                    this.id = string.Empty;
                }

                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        private bool isActive;
        /// <summary>
        /// Gets or sets the IsActive.
        /// </summary>
        public bool IsActive
        {
            get { return this.isActive; }
            set
            {
                this.isActive = value;
            }
        }

        private bool isKanzlei;
        /// <summary>
        /// Gets or sets the IsKanzlei.
        /// </summary>
        public bool IsKanzlei
        {
            get { return this.isKanzlei; }
            set
            {
                this.isKanzlei = value;
            }
        }

        private bool isDeleted;
        /// <summary>
        /// Gets or sets the IsDeleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return this.isDeleted; }
            set
            {
                this.isDeleted = value;
            }
        }

        /// <summary>
        /// Held as a plain string, so Equals compares it character by character rather than as a
        /// point in time.
        /// </summary>
        private string lastChangeDate = null;
        /// <summary>
        /// Gets or sets the LastChangeDate.
        /// </summary>
        public string LastChangeDate
        {
            get
            {
                if (this.lastChangeDate == null)
                {
                    this.lastChangeDate = string.Empty;
                }

                return this.lastChangeDate;
            }

            set
            {
                this.lastChangeDate = value;
            }
        }

        private string name = null;
        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string Name
        {
            get
            {
                if (this.name == null)
                {
                    this.name = string.Empty;
                }

                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        private string nation = null;
        /// <summary>
        /// Gets or sets the Nation.
        /// </summary>
        public string Nation
        {
            get
            {
                if (this.nation == null)
                {
                    this.nation = string.Empty;
                }

                return this.nation;
            }

            set
            {
                this.nation = value;
            }
        }

        private string number = null;
        /// <summary>
        /// Gets or sets the Number.
        /// </summary>
        public string Number
        {
            get
            {
                if (this.number == null)
                {
                    this.number = string.Empty;
                }

                return this.number;
            }

            set
            {
                this.number = value;
            }
        }

        private string securityGroup = null;
        /// <summary>
        /// Gets or sets the SecurityGroup.
        /// </summary>
        public string SecurityGroup
        {
            get
            {
                if (this.securityGroup == null)
                {
                    this.securityGroup = string.Empty;
                }

                return this.securityGroup;
            }

            set
            {
                this.securityGroup = value;
            }
        }

        /// <summary>
        /// Created on the first read of Recipients, so even a fresh record returns a usable empty
        /// collection. Assigning null clears it, and the next read builds a new empty one.
        /// </summary>
        private IRecipientCollection recipients = null;
        /// <summary>
        /// Gets or sets the Recipients.
        /// </summary>
        public IRecipientCollection Recipients
        {
            get
            {
                if (this.recipients == null)
                {
                    this.recipients = new RecipientCollection();
                }

                return this.recipients;
            }

            set
            {
                this.recipients = value;
            }
        }

        /// <summary>
        /// Created the same way as the recipients: an empty CompanyStructureCollection on first
        /// read.
        /// </summary>
        private ICompanyStructureCollection companyStructures = null;
        /// <summary>
        /// Gets or sets the CompanyStructures.
        /// </summary>
        public ICompanyStructureCollection CompanyStructures
        {
            get
            {
                if (this.companyStructures == null)
                {
                    this.companyStructures = new CompanyStructureCollection();
                }

                return this.companyStructures;
            }

            set
            {
                this.companyStructures = value;
            }
        }

        private string natuerlichePersonId = null;
        /// <summary>
        /// Gets or sets the NatuerlichePersonId
        /// </summary>
        public string NatuerlichePersonId
        {
            get
            {
                if (this.natuerlichePersonId == null)
                {
                    this.natuerlichePersonId = string.Empty;
                }

                return this.natuerlichePersonId;
            }

            set
            {
                this.natuerlichePersonId = value;
            }
        }

        private string unternehmenId = null;
        /// <summary>
        /// Gets or sets the UnternehmenId
        /// </summary>
        public string UnternehmenId
        {
            get
            {
                if (this.unternehmenId == null)
                {
                    this.unternehmenId = string.Empty;
                }

                return this.unternehmenId;
            }

            set
            {
                this.unternehmenId = value;
            }
        }

        #region Members of interface IEquatable<ISddObject>

        /// <summary>
        /// Determines whether the specified object is equal to the current SddObject.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="sddObject">The object to compare with the current object. </param>
        public bool Equals(ISddObject sddObject)
        {
            // A null argument is never equal. After that, each field is checked in turn and the
            // first mismatch returns false.
            if (sddObject == null)
            {
                return false;
            }

            if (this.DomainId != sddObject.DomainId)
            {
                return false;
            }

            // String comparison here is by value, ordinal and case-sensitive, and goes through the
            // getters on both sides. So an Id left null on one record and set to an empty string
            // on the other still matches.
            if (this.Id != sddObject.Id)
            {
                return false;
            }

            if (this.IsActive != sddObject.IsActive)
            {
                return false;
            }

            if (this.IsDeleted != sddObject.IsDeleted)
            {
                return false;
            }

            if (this.IsKanzlei != sddObject.IsKanzlei)
            {
                return false;
            }

            if (this.LastChangeDate != sddObject.LastChangeDate)
            {
                return false;
            }

            if (this.Name != sddObject.Name)
            {
                return false;
            }

            if (this.Nation != sddObject.Nation)
            {
                return false;
            }

            if (this.Number != sddObject.Number)
            {
                return false;
            }

            if (this.SecurityGroup != sddObject.SecurityGroup)
            {
                return false;
            }

            if (this.Type != sddObject.Type)
            {
                return false;
            }

            // The collection properties are typed as interfaces, so != compares references, not
            // contents. This check passes only when both records hold the very same collection
            // instance, as they do after Clone. Two records with separately built but identical
            // recipient lists do not match. Reading the properties here also creates an empty
            // collection on any side that had none.
            if (this.Recipients != sddObject.Recipients)
            {
                return false;
            }

            if (this.CompanyStructures != sddObject.CompanyStructures)
            {
                return false;
            }

            // The two identifier strings at the end follow the same null-as-empty rule. A record
            // whose NatuerlichePersonId was never set equals one where it was set to an empty
            // string.
            if (this.NatuerlichePersonId != sddObject.NatuerlichePersonId)
            {
                return false;
            }

            if (this.UnternehmenId != sddObject.UnternehmenId)
            {
                return false;
            }

            return true;
        }

        #endregion


        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // The copy is bound to the same business object manager as the source. Enum values,
            // flags and strings are copied outright, so later changes to these fields on the
            // source do not reach the copy.
            var sddObjectClone = new SddObject(this.SddBusinessObjectManager);

            sddObjectClone.DomainId = this.DomainId;
            sddObjectClone.Id = this.Id;
            sddObjectClone.IsActive = this.IsActive;
            sddObjectClone.IsDeleted = this.IsDeleted;
            sddObjectClone.IsKanzlei = this.IsKanzlei;
            sddObjectClone.LastChangeDate = this.LastChangeDate;
            sddObjectClone.Name = this.Name;
            sddObjectClone.Nation = this.Nation;
            sddObjectClone.Number = this.Number;
            sddObjectClone.SecurityGroup = this.SecurityGroup;
            sddObjectClone.Type = this.Type;
            // These two assignments copy references, not contents, so a recipient or structure
            // added through either record shows up in both. Reading the source's properties here
            // also creates its empty collections if they did not exist yet, so source and copy end
            // up sharing them.
            sddObjectClone.Recipients = this.Recipients;
            sddObjectClone.CompanyStructures = this.CompanyStructures;
            sddObjectClone.NatuerlichePersonId = this.NatuerlichePersonId;
            sddObjectClone.UnternehmenId = this.UnternehmenId;
            return sddObjectClone;
        }
    }
}
