namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Framework.Dataelements;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.BusinessCore.Interfaces.Utils;
    using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;

    [GeneratedCode("XsdGenerator", "1.1.0.1")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://xml.torderel.de/pfb/browse/v01")]
    [TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
    public class ProvisionalAssessmentItem : IDataObject, INotifyPropertyChanged
    {
        
        private ulong idField;
        
        private System.Guid gUIDField;
        
        private uint numberField;
        
        private string shortNameField;
        
        private string nameField;
        
        private string remarksField;
        
        private string legalBasisField;
        
        private string publishOriginField;
        
        private System.Nullable<System.DateTime> publishDateField;
        
        private System.Nullable<ushort> hostNumberField;
        
        private string hostNameField;
        
        private System.Nullable<System.DateTime> validFromField;
        
        private System.Nullable<System.DateTime> validThroughField;
        
        private System.Nullable<short> validYearFromField;
        
        private System.Nullable<short> validYearThroughField;
        
        private UInt16Collection taxTypesField;
        
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="IDENTITY10", DeId="1", Description="Datenelement 1")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(1, "Torderel.PFB.Contract.Browse.V1_0")]
        public ulong ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                if ((value != this.ID))
                {
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [Browsable(false)]
        public bool GUIDSpecified
        {
            get
            {
                return GUID != System.Guid.Empty; // Do not show if the value is the default value
            }

            set { }
        }
        [SddFieldInfoAttribute(Style = SddFieldStyleEnum.Dataelement, ShortHandExpression = "GUID", DeId = "3", Description = "Datenelement 3")]
        [DataelementAttribute(3, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Guid GUID
        {
            get
            {
                return this.gUIDField;
            }
            set
            {
                if ((value != this.GUID))
                {
                    this.gUIDField = value;
                    this.NotifyPropertyChanged("GUID");
                }
                GUIDSpecified = true;
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="MASTERDATANR", DeId="100", Description="Datenelement 100")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(100, "Torderel.PFB.Contract.Browse.V1_0")]
        public uint Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                if ((value != this.Number))
                {
                    this.numberField = value;
                    this.NotifyPropertyChanged("Number");
                }
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="MASTERDATASHONA", DeId="101", Description="Datenelement 101")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(101, "Torderel.PFB.Contract.Browse.V1_0")]
        public string ShortName
        {
            get
            {
                return this.shortNameField;
            }
            set
            {
                if ((value != this.ShortName))
                {
                    this.shortNameField = value;
                    this.NotifyPropertyChanged("ShortName");
                }
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="MASTERDATANAME", DeId="102", Description="Datenelement 102")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(102, "Torderel.PFB.Contract.Browse.V1_0")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                if ((value != this.Name))
                {
                    this.nameField = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="MASTERDATADESC", DeId="105", Description="Datenelement 105")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(105, "Torderel.PFB.Contract.Browse.V1_0")]
        public string Remarks
        {
            get
            {
                return this.remarksField;
            }
            set
            {
                if ((value != this.Remarks))
                {
                    this.remarksField = value;
                    this.NotifyPropertyChanged("Remarks");
                }
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="BEZEICHNUNG_050", DeId="50029", Description="Datenelement 50029")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(50029, "Torderel.PFB.Contract.Browse.V1_0")]
        public string LegalBasis
        {
            get
            {
                return this.legalBasisField;
            }
            set
            {
                if ((value != this.LegalBasis))
                {
                    this.legalBasisField = value;
                    this.NotifyPropertyChanged("LegalBasis");
                }
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="DESCRIPTION_MAX", DeId="5", Description="Datenelement 5")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(5, "Torderel.PFB.Contract.Browse.V1_0")]
        public string PublishOrigin
        {
            get
            {
                return this.publishOriginField;
            }
            set
            {
                if ((value != this.PublishOrigin))
                {
                    this.publishOriginField = value;
                    this.NotifyPropertyChanged("PublishOrigin");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Nullable<System.DateTime> PublishDate
        {
            get
            {
                return this.publishDateField;
            }
            set
            {
                if ((value != this.PublishDate))
                {
                    this.publishDateField = value;
                    this.NotifyPropertyChanged("PublishDate");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="ID3", DeId="8003", Description="Datenelement 8003")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(8003, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Nullable<ushort> HostNumber
        {
            get
            {
                return this.hostNumberField;
            }
            set
            {
                if ((value != this.HostNumber))
                {
                    this.hostNumberField = value;
                    this.NotifyPropertyChanged("HostNumber");
                }
            }
        }
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="BEZEICHNUNG_050", DeId="50029", Description="Datenelement 50029")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(50029, "Torderel.PFB.Contract.Browse.V1_0")]
        public string HostName
        {
            get
            {
                return this.hostNameField;
            }
            set
            {
                if ((value != this.HostName))
                {
                    this.hostNameField = value;
                    this.NotifyPropertyChanged("HostName");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Nullable<System.DateTime> ValidFrom
        {
            get
            {
                return this.validFromField;
            }
            set
            {
                if ((value != this.ValidFrom))
                {
                    this.validFromField = value;
                    this.NotifyPropertyChanged("ValidFrom");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="DATETIME", DeId="6", Description="Datenelement 6")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(6, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Nullable<System.DateTime> ValidThrough
        {
            get
            {
                return this.validThroughField;
            }
            set
            {
                if ((value != this.ValidThrough))
                {
                    this.validThroughField = value;
                    this.NotifyPropertyChanged("ValidThrough");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Nullable<short> ValidYearFrom
        {
            get
            {
                return this.validYearFromField;
            }
            set
            {
                if ((value != this.ValidYearFrom))
                {
                    this.validYearFromField = value;
                    this.NotifyPropertyChanged("ValidYearFrom");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [SddFieldInfoAttribute(Style=SddFieldStyleEnum.Dataelement, ShortHandExpression="YEAR", DeId="7", Description="Datenelement 7")]
        [TypeConverter(typeof(DataelementValueTypeConverter))]
        [DataelementAttribute(7, "Torderel.PFB.Contract.Browse.V1_0")]
        public System.Nullable<short> ValidYearThrough
        {
            get
            {
                return this.validYearThroughField;
            }
            set
            {
                if ((value != this.ValidYearThrough))
                {
                    this.validYearThroughField = value;
                    this.NotifyPropertyChanged("ValidYearThrough");
                }
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("TaxType", IsNullable=false)]
        public UInt16Collection TaxTypes
        {
            get
            {
                return this.taxTypesField;
            }
            set
            {
                this.taxTypesField = value;
                if (value != null)
                    value.Parent = this;
            }
        }
        
        private Dictionary<String, IList> collectionDictionary = new Dictionary<string, IList>();
        
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
                collectionDictionary.Add(key, collection);
        }

        private IDataObject _parent;

        [XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public virtual void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
