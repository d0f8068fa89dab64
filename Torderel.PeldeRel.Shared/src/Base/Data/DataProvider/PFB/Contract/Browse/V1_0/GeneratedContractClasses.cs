namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/pfb/browse/v01")]
    [global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    public class OfficeSettings : object, global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private string currencySignField;
        
        private System.Nullable<byte> placeholderTaxbasisVisibleField;
        
        private System.Nullable<byte> placeholderIndividualbalancingVisibleField;
        
        global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="Bez5", DeId="50014", Description="Datenelement 50014")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(50014, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string CurrencySign {
            get {
                return this.currencySignField;
            }
            set {
                if ((value != this.CurrencySign)) {
                    this.currencySignField = value;
                    this.NotifyPropertyChanged("CurrencySign");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<byte> PlaceholderTaxbasisVisible {
            get {
                return this.placeholderTaxbasisVisibleField;
            }
            set {
                if ((value != this.PlaceholderTaxbasisVisible)) {
                    this.placeholderTaxbasisVisibleField = value;
                    this.NotifyPropertyChanged("PlaceholderTaxbasisVisible");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="TRUEFALSEFLAG", DeId="12", Description="Datenelement 12")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(12, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<byte> PlaceholderIndividualbalancingVisible {
            get {
                return this.placeholderIndividualbalancingVisibleField;
            }
            set {
                if ((value != this.PlaceholderIndividualbalancingVisible)) {
                    this.placeholderIndividualbalancingVisibleField = value;
                    this.NotifyPropertyChanged("PlaceholderIndividualbalancingVisible");
                }
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public virtual global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList> collectionDictionary = 
                new global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList>();

        public virtual global::System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        public virtual void AddCollection(string key, global::System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.torderel.de/pfb/browse/v01")]
    [global::System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    public class OfficeFilingOfDocument : object, global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private ulong idFilingOfDocumentField;
        
        private ulong idBookOfOutboundCommunicationField;
        
        private System.Nullable<ulong> outboundSequentialNumberSystemField;
        
        private string taxOfficeField;
        
        private System.Nullable<uint> clientNumberField;
        
        private string clientNameField;
        
        private string privateOrCommercialScopeField;
        
        private System.Nullable<short> yearOfAssessmentField;
        
        private string taxTypeField;
        
        private string taxTypeHostField;
        
        private System.Nullable<System.DateTime> filingOfDocumentField;
        
        private string filingOfDocumentNationField;
        
        private System.Nullable<short> yearOfPeriodStart1Field;
        
        private System.Nullable<short> yearOfPeriodStart3Field;
        
        private System.Nullable<short> yearOfPeriodStart4Field;
        
        private System.Nullable<short> yearOfPeriodStart5Field;
        
        private System.Nullable<short> yearOfPeriodStart7Field;
        
        private System.Nullable<short> yearOfPeriodStart10Field;
        
        global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public ulong IdFilingOfDocument {
            get {
                return this.idFilingOfDocumentField;
            }
            set {
                if ((value != this.IdFilingOfDocument)) {
                    this.idFilingOfDocumentField = value;
                    this.NotifyPropertyChanged("IdFilingOfDocument");
                }
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public ulong IdBookOfOutboundCommunication {
            get {
                return this.idBookOfOutboundCommunicationField;
            }
            set {
                if ((value != this.IdBookOfOutboundCommunication)) {
                    this.idBookOfOutboundCommunicationField = value;
                    this.NotifyPropertyChanged("IdBookOfOutboundCommunication");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<ulong> OutboundSequentialNumberSystem {
            get {
                return this.outboundSequentialNumberSystemField;
            }
            set {
                if ((value != this.OutboundSequentialNumberSystem)) {
                    this.outboundSequentialNumberSystemField = value;
                    this.NotifyPropertyChanged("OutboundSequentialNumberSystem");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxOffice {
            get {
                return this.taxOfficeField;
            }
            set {
                if ((value != this.TaxOffice)) {
                    this.taxOfficeField = value;
                    this.NotifyPropertyChanged("TaxOffice");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="TAXCLIENTNO", DeId="10002", Description="Datenelement 10002")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(10002, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<uint> ClientNumber {
            get {
                return this.clientNumberField;
            }
            set {
                if ((value != this.ClientNumber)) {
                    this.clientNumberField = value;
                    this.NotifyPropertyChanged("ClientNumber");
                }
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="NAME60", DeId="9060", Description="Datenelement 9060")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9060, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                if ((value != this.ClientName)) {
                    this.clientNameField = value;
                    this.NotifyPropertyChanged("ClientName");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="SCOPE_PRIV_COM", DeId="10003", Description="Datenelement 10003")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(10003, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string PrivateOrCommercialScope {
            get {
                return this.privateOrCommercialScopeField;
            }
            set {
                if ((value != this.PrivateOrCommercialScope)) {
                    this.privateOrCommercialScopeField = value;
                    this.NotifyPropertyChanged("PrivateOrCommercialScope");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<short> YearOfAssessment {
            get {
                return this.yearOfAssessmentField;
            }
            set {
                if ((value != this.YearOfAssessment)) {
                    this.yearOfAssessmentField = value;
                    this.NotifyPropertyChanged("YearOfAssessment");
                }
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxType {
            get {
                return this.taxTypeField;
            }
            set {
                if ((value != this.TaxType)) {
                    this.taxTypeField = value;
                    this.NotifyPropertyChanged("TaxType");
                }
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="TAXTYPEHOSTID", DeId="403", Description="Datenelement 403")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(403, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string TaxTypeHost {
            get {
                return this.taxTypeHostField;
            }
            set {
                if ((value != this.TaxTypeHost)) {
                    this.taxTypeHostField = value;
                    this.NotifyPropertyChanged("TaxTypeHost");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<System.DateTime> FilingOfDocument {
            get {
                return this.filingOfDocumentField;
            }
            set {
                if ((value != this.FilingOfDocument)) {
                    this.filingOfDocumentField = value;
                    this.NotifyPropertyChanged("FilingOfDocument");
                }
            }
        }
        
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="NAME255", DeId="9255", Description="Datenelement 9255")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(9255, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public string FilingOfDocumentNation {
            get {
                return this.filingOfDocumentNationField;
            }
            set {
                if ((value != this.FilingOfDocumentNation)) {
                    this.filingOfDocumentNationField = value;
                    this.NotifyPropertyChanged("FilingOfDocumentNation");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<short> YearOfPeriodStart1 {
            get {
                return this.yearOfPeriodStart1Field;
            }
            set {
                if ((value != this.YearOfPeriodStart1)) {
                    this.yearOfPeriodStart1Field = value;
                    this.NotifyPropertyChanged("YearOfPeriodStart1");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<short> YearOfPeriodStart3 {
            get {
                return this.yearOfPeriodStart3Field;
            }
            set {
                if ((value != this.YearOfPeriodStart3)) {
                    this.yearOfPeriodStart3Field = value;
                    this.NotifyPropertyChanged("YearOfPeriodStart3");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<short> YearOfPeriodStart4 {
            get {
                return this.yearOfPeriodStart4Field;
            }
            set {
                if ((value != this.YearOfPeriodStart4)) {
                    this.yearOfPeriodStart4Field = value;
                    this.NotifyPropertyChanged("YearOfPeriodStart4");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<short> YearOfPeriodStart5 {
            get {
                return this.yearOfPeriodStart5Field;
            }
            set {
                if ((value != this.YearOfPeriodStart5)) {
                    this.yearOfPeriodStart5Field = value;
                    this.NotifyPropertyChanged("YearOfPeriodStart5");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<short> YearOfPeriodStart7 {
            get {
                return this.yearOfPeriodStart7Field;
            }
            set {
                if ((value != this.YearOfPeriodStart7)) {
                    this.yearOfPeriodStart7Field = value;
                    this.NotifyPropertyChanged("YearOfPeriodStart7");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Default, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [global::Torderel.Framework.Dataelements.DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.Nullable<short> YearOfPeriodStart10 {
            get {
                return this.yearOfPeriodStart10Field;
            }
            set {
                if ((value != this.YearOfPeriodStart10)) {
                    this.yearOfPeriodStart10Field = value;
                    this.NotifyPropertyChanged("YearOfPeriodStart10");
                }
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public virtual global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList> collectionDictionary = 
                new global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList>();

        public virtual global::System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        public virtual void AddCollection(string key, global::System.Collections.IList collection) {
            if ((this.collectionDictionary.ContainsKey(key) == false)) {
                this.collectionDictionary.Add(key, collection);
            }
        }

        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
