using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
using System.CodeDom.Compiler;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0 {
    
    
    [GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/pfb/browse/v01")]
    [XmlRootAttribute(Namespace="http://xml.torderel.de/pfb/browse/v01", IsNullable=false)]
    [TypeDescriptionProvider(typeof(SddHyperTypeDescriptionProvider))]
    public class Browse : IDataObject, INotifyPropertyChanged {
        private InboundCommunicationCollection inboundCommunicationsField;
        private PeriodCollection periodsField;
        private ContractPeriodCollection contractPeriodsField;
        private OutboundCommunicationCollection outboundCommunicationsField;
        private SiteOfMailAdministrationCollection siteOfMailAdministrationsField;
        private DocumentTypeCollection documentTypesField;
        private TaxTypeCollection taxTypesField;
        private InboundCommunicationTypeCollection inboundCommunicationTypesField;
        private OutboundCommunicationTypeCollection outboundCommunicationTypesField;
        private PeriodTypeCollection periodTypesField;
        private StateOfWorkCollection statesOfWorkField;
        private HolidayCollection holidaysField;
        private AddresseeTypeCollection addresseeTypesField;
        private ProvisionalAssessmentItemCollection provisionalAssessmentItemsField;
        private MonthOfAssessmentCollection monthOfAssessmentField;
        private PlaceHolderTaxTextCollection placeHolderTaxTextsField;
        private OfficeOfficialNoticeCollection officeOfficialNoticesField;
        private OfficeFilingOfDocumentCollection officeFilingOfDocumentsField;
        private OfficeSettings officeSettingsField;
        
        public InboundCommunicationCollection InboundCommunications {
            get {
                return this.inboundCommunicationsField;
            }
            set {
                this.inboundCommunicationsField = value;
                if(this.inboundCommunicationsField != null)
                    this.inboundCommunicationsField.Parent = this;
            }
        }
        
        public PeriodCollection Periods {
            get {
                return this.periodsField;
            }
            set {
                this.periodsField = value;
                if(this.periodsField != null)
                    this.periodsField.Parent = this;
            }
        }
        
        public ContractPeriodCollection ContractPeriods {
            get {
                return this.contractPeriodsField;
            }
            set {
                this.contractPeriodsField = value;
                if(this.contractPeriodsField != null)
                    this.contractPeriodsField.Parent = this;
            }
        }
        
        public OutboundCommunicationCollection OutboundCommunications {
            get {
                return this.outboundCommunicationsField;
            }
            set {
                this.outboundCommunicationsField = value;
                if(this.outboundCommunicationsField != null)
                    this.outboundCommunicationsField.Parent = this;
            }
        }
        
        public SiteOfMailAdministrationCollection SiteOfMailAdministrations {
            get {
                return this.siteOfMailAdministrationsField;
            }
            set {
                this.siteOfMailAdministrationsField = value;
                if(this.siteOfMailAdministrationsField != null)
                    this.siteOfMailAdministrationsField.Parent = this;
            }
        }
        
        public DocumentTypeCollection DocumentTypes {
            get {
                return this.documentTypesField;
            }
            set {
                this.documentTypesField = value;
                if(this.documentTypesField != null)
                    this.documentTypesField.Parent = this;
            }
        }
        
        public TaxTypeCollection TaxTypes {
            get {
                return this.taxTypesField;
            }
            set {
                this.taxTypesField = value;
                if(this.taxTypesField != null)
                    this.taxTypesField.Parent = this;
            }
        }
        
        public InboundCommunicationTypeCollection InboundCommunicationTypes {
            get {
                return this.inboundCommunicationTypesField;
            }
            set {
                this.inboundCommunicationTypesField = value;
                if(this.inboundCommunicationTypesField != null)
                    this.inboundCommunicationTypesField.Parent = this;
            }
        }
        
        public OutboundCommunicationTypeCollection OutboundCommunicationTypes {
            get {
                return this.outboundCommunicationTypesField;
            }
            set {
                this.outboundCommunicationTypesField = value;
                if(this.outboundCommunicationTypesField != null)
                    this.outboundCommunicationTypesField.Parent = this;
            }
        }
        
        public PeriodTypeCollection PeriodTypes {
            get {
                return this.periodTypesField;
            }
            set {
                this.periodTypesField = value;
                if(this.periodTypesField != null)
                    this.periodTypesField.Parent = this;
            }
        }
        
        public StateOfWorkCollection StatesOfWork {
            get {
                return this.statesOfWorkField;
            }
            set {
                this.statesOfWorkField = value;
                if(this.statesOfWorkField != null)
                    this.statesOfWorkField.Parent = this;
            }
        }
        
        public HolidayCollection Holidays {
            get {
                return this.holidaysField;
            }
            set {
                this.holidaysField = value;
                if(this.holidaysField != null)
                    this.holidaysField.Parent = this;
            }
        }
        
        public AddresseeTypeCollection AddresseeTypes {
            get {
                return this.addresseeTypesField;
            }
            set {
                this.addresseeTypesField = value;
                if(this.addresseeTypesField != null)
                    this.addresseeTypesField.Parent = this;
            }
        }
        
        public ProvisionalAssessmentItemCollection ProvisionalAssessmentItems {
            get {
                return this.provisionalAssessmentItemsField;
            }
            set {
                this.provisionalAssessmentItemsField = value;
                if(this.provisionalAssessmentItemsField != null)
                    this.provisionalAssessmentItemsField.Parent = this;
            }
        }
        
        public MonthOfAssessmentCollection MonthOfAssessment {
            get {
                return this.monthOfAssessmentField;
            }
            set {
                this.monthOfAssessmentField = value;
                if(this.monthOfAssessmentField != null)
                    this.monthOfAssessmentField.Parent = this;
            }
        }
        
        public PlaceHolderTaxTextCollection PlaceHolderTaxTexts {
            get {
                return this.placeHolderTaxTextsField;
            }
            set {
                this.placeHolderTaxTextsField = value;
                if(this.placeHolderTaxTextsField != null)
                    this.placeHolderTaxTextsField.Parent = this;
            }
        }
        
        public OfficeOfficialNoticeCollection OfficeOfficialNotices {
            get {
                return this.officeOfficialNoticesField;
            }
            set {
                this.officeOfficialNoticesField = value;
                if(this.officeOfficialNoticesField != null)
                    this.officeOfficialNoticesField.Parent = this;
            }
        }
        
        public OfficeFilingOfDocumentCollection OfficeFilingOfDocuments {
            get {
                return this.officeFilingOfDocumentsField;
            }
            set {
                this.officeFilingOfDocumentsField = value;
                if(this.officeFilingOfDocumentsField != null)
                    this.officeFilingOfDocumentsField.Parent = this;
            }
        }
        
        [XmlElementAttribute(IsNullable=true)]
        public OfficeSettings OfficeSettings {
            get {
                return this.officeSettingsField;
            }
            set {
                this.officeSettingsField = value;
                if(this.officeSettingsField != null)
                    this.officeSettingsField.Parent = this;
            }
        }

        #region Parent
        private IDataObject _parent;

        /// <summary>
        /// Parent of this data object.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public virtual IDataObject Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        #endregion

        #region PropertyChangeNotification

        /// <summary>
        /// Raised when a property of this data object changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Collection

        private Dictionary<String, IList> collectionDictionary = new Dictionary<String, IList>();

        /// <summary>
        /// Returns the collection for the given key.
        /// </summary>
        /// <param name="key">The key for the collection to be returned.</param>
        /// <returns>The collection which is assigned to the given key.</returns>
        public virtual IList GetCollection(String key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        /// <summary>
        /// Adds the given collection plus key to the internal collection dictionary and allows key based access to the collection.
        /// </summary>
        /// <param name="key">The key for the collection.</param>
        /// <param name="collection">The collection which should be added.</param>
        public virtual void AddCollection(String key, IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }

        #endregion


        /// <summary>
        /// Raises the PropertyChanged event for the given property name.
        /// </summary>
        /// <param name="info">The property name to notify.</param>
        public virtual void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
