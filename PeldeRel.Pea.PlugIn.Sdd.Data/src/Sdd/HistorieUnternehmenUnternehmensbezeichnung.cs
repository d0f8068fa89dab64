/*
 * Holds one dated Unternehmensbezeichnung entry with the same shape and behaviour as the
 * Unternehmensform entry: a nullable GueltigVon and GueltigBis pair plus a string Wert. The
 * setters skip equal values; otherwise they mark the entry changed, store the value and raise
 * PropertyChanged. The edit cycle keeps a snapshot in _clone that CancelEdit hands to
 * SddHelper.Copy, and Delete removes the entry from the list registered under this type's full
 * name. Unlike the Unternehmensform entry, Wert carries no XmlElement attribute.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenUnternehmensbezeichnung")]
    [global::System.ComponentModel.TypeDescriptionProvider(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [global::Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenUnternehmensbezeichnung")]
    [global::System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class HistorieUnternehmenUnternehmensbezeichnung : global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, global::System.ComponentModel.INotifyPropertyChanged, global::System.ICloneable, global::System.ComponentModel.IEditableObject, global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject
    {
    	
        /// <summary>
        /// Validity dates may be null on either side, and no ordering between them is enforced
        /// here.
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
        private HistorieUnternehmenUnternehmensbezeichnung _clone = null;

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
            // Setting a date equal to the stored one, including null onto null, returns without
            // any state change or event; a different time of day on the same date still counts as
            // a change.
            if ((global::System.Nullable.Equals(value, this.GueltigVon) == false))
            {
                // Because the state is marked first, SddHelper.SetAction sees the entry before the
                // new value is stored.
                this.ManageObjectState(AktionArt.Aendern, false);
                this.gueltigVonField = value;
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
        // GueltigBis uses the same data element 12 attributes as GueltigVon.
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
    [global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfoAttribute(ShortHandExpression="FA_IN", DeId="2333", Description="Datenelement 2333", Style=global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Element)]
    [global::Torderel.Framework.Dataelements.DataelementAttribute(2333, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
    public string Wert
    {
        // With no XmlElement attribute, Wert serializes under its property name, and a null value
        // is left out of the XML instead of being written as nil as in the Unternehmensform entry.
        get
        {
            return this.wertField;
        }
        set
        {
            // Uses string value equality, so assigning an equal string raises nothing, while null
            // and an empty string count as different.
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
            // The parent reference is kept only in memory: XmlIgnore keeps it out of the
            // serialized entry, and nothing in this class assigns it.
            set
            {
                this._parent = value;
            }
        }
		    /// <summary>
		/// Collection, die alle Collections des 'PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenUnternehmensbezeichnung' enthält. 
		/// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList> collectionDictionary = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList>();
        
        /// <summary>
        /// This method returns the collection of an initial property.
        /// </summary>
        public virtual global::System.Collections.IList GetCollection(string key)
        {
            // SddHelper.GetCollection receives this entry and its dictionary; within this class,
            // Delete is the caller.
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// This method adds the initial property collection to the collection collectionDictionary.
        /// </summary>
        public virtual void AddCollection(string key, global::System.Collections.IList collection)
        {
            // A key that is already present keeps its first list, and a null key makes ContainsKey
            // throw ArgumentNullException.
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
            // The event fires only when handlers are attached, with this entry as sender.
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
            // While an edit is open, Clone returns the snapshot object instead of a new copy.
            return _clone != null? _clone : SddHelper.Clone(this);
        }
        /// <summary>
        /// To create a clone of the current instance and put it in the _clone to rollback if necessary. 
        /// </summary>
        public virtual void BeginEdit()
        {
            // Only the first BeginEdit of an edit cycle takes a snapshot; later calls before
            // EndEdit or CancelEdit keep it.
            if (_clone == null)
            {
                // Clone is called while _clone is still null, so it reaches SddHelper.Clone.
                _clone = ((HistorieUnternehmenUnternehmensbezeichnung)(this.Clone()));
            }
        }
        /// <summary>
        /// Clean the _clone field to finish the edit action.
        /// </summary>
        public virtual void EndEdit()
        {
            // EndEdit keeps the edited values and drops the rollback point.
            _clone = null;
        }
        /// <summary>
        /// Overwrite the current instance with the _clone object.
        /// </summary>
        public virtual void CancelEdit()
        {
            // Restores from the snapshot taken by BeginEdit, then clears it and reports the undo
            // through ManageObjectState with undo true.
            SddHelper.Copy(_clone, this);
            _clone = null;
            ManageObjectState(AktionArt.Aendern, true);
        }
        /// <summary>
        /// implementation of IDataObject interface to manage the status of the object.
        /// </summary>
        public virtual void ManageObjectState(AktionArt typ, bool undo) 
        {
            // The setters and CancelEdit both route through here and differ only in the undo flag.
            SddHelper.SetAction( typ, undo, this);
        }
        /// <summary>
        /// Implementation of IDeleteableObject interface. The method delete itself from the collection.
        /// </summary>
        public virtual void Delete() 
        {
            // The lookup uses this type's full name as the key; a null result makes Delete a
            // no-op.
            global::System.Collections.IList col = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenUnternehmensbezeichnung");
            if (col != null) 
            {
                col.Remove(this);
            }
        }
	}
}
