/*
 * Holds one dated Unternehmensform entry of a company history: a GueltigVon and GueltigBis date
 * pair and a string Wert. Each setter ignores a value equal to the current one; otherwise it marks
 * the entry changed through ManageObjectState, stores the value and raises PropertyChanged with
 * the property name. BeginEdit, EndEdit and CancelEdit keep a snapshot in _clone for rollback, and
 * Delete removes the entry from the list registered under this type's full name in its own
 * collectionDictionary.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenUnternehmensform")]
    [global::System.ComponentModel.TypeDescriptionProvider(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [global::Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenUnternehmensform")]
    [global::System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class HistorieUnternehmenUnternehmensform : global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, global::System.ComponentModel.INotifyPropertyChanged, global::System.ICloneable, global::System.ComponentModel.IEditableObject, global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject
    {
    	
        /// <summary>
        /// Both dates are nullable, so an entry may be open-ended on either side; nothing here
        /// checks that GueltigVon lies before GueltigBis.
        /// </summary>
        private global::System.Nullable<global::System.DateTime> gueltigVonField;
        
        private global::System.Nullable<global::System.DateTime> gueltigBisField;
        
        private string wertField;
        
        /// <summary>
        /// The field holding the parent object.
        /// </summary> 
        private global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        /// <summary>
        ///  The clone of the object to roll back on CancelEdit.
        /// </summary>
        private HistorieUnternehmenUnternehmensform _clone = null;

		    /// <summary>
    ///  Gets or sets the GueltigVon
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
    [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression="DAT", DeId="12", Description="Datenelement 12", Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element)]
    [global::Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
    public global::System.Nullable<global::System.DateTime> GueltigVon
    {
        get
        {
            return this.gueltigVonField;
        }
        set
        {
            // Nullable.Equals treats two nulls as equal and compares DateTime values by ticks,
            // ignoring Kind. A value that carries a time of day therefore counts as a change
            // against the same date at midnight, even though the XML date type writes only the
            // date.
            if ((global::System.Nullable.Equals(value, this.GueltigVon) == false))
            {
                // The state is marked before the field changes, so SetAction runs while the old
                // value is still stored; PropertyChanged follows only after the new value is
                // stored.
                this.ManageObjectState(AktionArt.Aendern, false);
                this.gueltigVonField = value;
                // The event carries the literal property name, which must be edited together with
                // the property if it is renamed.
                this.NotifyPropertyChanged("GueltigVon");
            }
        }
    }
        /// <summary>
    ///  Gets or sets the GueltigBis
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true)]
    [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression="DAT", DeId="12", Description="Datenelement 12", Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element)]
    [global::Torderel.Framework.Dataelements.DataelementAttribute(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
    public global::System.Nullable<global::System.DateTime> GueltigBis
    {
        // GueltigBis carries the same SddFieldInfo and Dataelement attributes as GueltigVon, both
        // naming data element 12.
        get
        {
            return this.gueltigBisField;
        }
        set
        {
            if ((global::System.Nullable.Equals(value, this.GueltigBis) == false))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                this.gueltigBisField = value;
                this.NotifyPropertyChanged("GueltigBis");
            }
        }
    }
        /// <summary>
    ///  Gets or sets the Wert
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression="IDMA6", DeId="2107", Description="Datenelement 2107", Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element)]
    [global::Torderel.Framework.Dataelements.DataelementAttribute(2107, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
    public string Wert
    {
        // Because Wert is marked IsNullable, a null value is written to XML as an element with
        // xsi:nil set instead of being left out.
        get
        {
            return this.wertField;
        }
        set
        {
            // String inequality compares contents ordinally and case-sensitively, so a change in
            // letter case alone counts as a change, and null and an empty string also differ.
            if ((value != this.Wert))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                this.wertField = value;
                this.NotifyPropertyChanged("Wert");
            }
        }
    }
        /// <summary>
        /// PropertyChanged-Event
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
		/// Gets or sets the parent object.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.ComponentModel.BrowsableAttribute(false)]
        public virtual global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent 
        {
            get
            {
                return this._parent;
            }
            // The parent link is a plain field kept out of the XML by XmlIgnore; nothing in this
            // class assigns it.
            set
            {
                this._parent = value;
            }
        }
		    /// <summary>
		/// Collection, die alle Collections des 'PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenUnternehmensform' enthält. 
		/// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList> collectionDictionary = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList>();
        
        /// <summary>
        /// This method returns the collection of an initial property.
        /// </summary>
        public virtual global::System.Collections.IList GetCollection(string key)
        {
            // The lookup is handed to SddHelper.GetCollection with this entry and this entry's own
            // dictionary.
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// This method adds the initial property collection to the collection collectionDictionary.
        /// </summary>
        public virtual void AddCollection(string key, global::System.Collections.IList collection)
        {
            // The first registration under a key wins; later calls with the same key are ignored.
            if (this.collectionDictionary.ContainsKey(key) == false)
            {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        /// <summary>
        /// Implementation of INotifyPropertyChanged, is used to commit changes to attributes and elements.
        /// </summary>
        public virtual void NotifyPropertyChanged(string info)
        {
            // PropertyChanged is raised, with this entry as sender, only when at least one handler
            // is attached.
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// To create a clone for ICloneable interface.
        /// </summary>
        public virtual object Clone()
        {
            // Between BeginEdit and EndEdit this returns the stored snapshot itself, not a new
            // clone.
            return _clone != null? _clone : SddHelper.Clone(this);
        }
        /// <summary>
        /// To create a clone of the current instance and put it in the _clone to rollback if necessary. 
        /// </summary>
        public virtual void BeginEdit()
        {
            // A second BeginEdit keeps the first snapshot.
            if (_clone == null)
            {
                _clone = ((HistorieUnternehmenUnternehmensform)(this.Clone()));
            }
        }
        /// <summary>
        /// Clean the _clone field to finish the edit action.
        /// </summary>
        public virtual void EndEdit()
        {
            // Clearing the snapshot keeps the current values.
            _clone = null;
        }
        /// <summary>
        /// Overwrite the current instance with the _clone object.
        /// </summary>
        public virtual void CancelEdit()
        {
            // CancelEdit expects a snapshot from BeginEdit: SddHelper.Copy gets the snapshot and
            // this entry, in that order, then the snapshot is dropped and the undo is reported
            // with AktionArt.Aendern.
            SddHelper.Copy(_clone, this);
            _clone = null;
            ManageObjectState(AktionArt.Aendern, true);
        }
        /// <summary>
        /// implementation of IDataObject interface to manage the status of the object.
        /// </summary>
        public virtual void ManageObjectState(AktionArt typ, bool undo) 
        {
            SddHelper.SetAction( typ, undo, this);
        }
        /// <summary>
        /// Implementation of IDeleteableObject interface. The method delete itself from the collection.
        /// </summary>
        public virtual void Delete() 
        {
            // The key matches the XmlType TypeName; when no list is registered under it, the entry
            // stays where it is.
            global::System.Collections.IList col = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenUnternehmensform");
            if (col != null) 
            {
                col.Remove(this);
            }
        }
	}
}
