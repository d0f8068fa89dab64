/*
 * Models one company history record as a set of parallel collections, one per recorded aspect,
 * each written to XML as a flat run of repeated elements under the record. Assigning a non-null
 * collection marks the record changed through ManageObjectState and links the collection back to
 * this record as its Parent. Editing follows IEditableObject: BeginEdit stores a snapshot in
 * _clone, EndEdit drops it, and CancelEdit hands it to SddHelper.Copy and reports the undo. Delete
 * looks up the list registered under this type's full name in collectionDictionary and removes the
 * record from it, so that list must have been registered through AddCollection first.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    /// <summary>
    /// The type name given to XmlType and to ValidationKey is a literal string, so renaming or
    /// moving the class leaves both unchanged; they have to be kept in step by hand.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.vendor.example/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmen")]
    [global::System.ComponentModel.TypeDescriptionProvider(typeof(global::Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [global::Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmen")]
    [global::System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class HistorieUnternehmen : HistorieTyp, global::System.ComponentModel.INotifyPropertyChanged, global::System.ICloneable, global::System.ComponentModel.IEditableObject, global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject
    {
    	
        /// <summary>
        /// Each collection field below stays null until its property is assigned, because no
        /// initializer or constructor here creates them, so readers must check for null before
        /// iterating.
        /// </summary>
        private HistorieUnternehmenUnternehmensformCollection unternehmensformField;
        
        private HistorieUnternehmenUnternehmensbezeichnungCollection unternehmensbezeichnungField;
        
        private HistorieUnternehmenUnternehmensgegenstandCollection unternehmensgegenstandField;
        
        /// <summary>
        /// Each line of the two-line and three-line name variants has its own collection, so
        /// Name2zeilig has two fields and Name3zeilig has three, each maintained on its own.
        /// </summary>
        private HistorieUnternehmenZusaetzlicheBezeichnungenName2zeilig1Collection zusaetzlicheBezeichnungenName2zeilig1Field;
        
        private HistorieUnternehmenZusaetzlicheBezeichnungenName2zeilig2Collection zusaetzlicheBezeichnungenName2zeilig2Field;
        
        private HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig1Collection zusaetzlicheBezeichnungenName3zeilig1Field;
        
        private HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig2Collection zusaetzlicheBezeichnungenName3zeilig2Field;
        
        private HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig3Collection zusaetzlicheBezeichnungenName3zeilig3Field;
        
        private HistorieUnternehmenBetrieblicheDatenBranchenBezeichnungCollection betrieblicheDatenBranchenBezeichnungField;
        
        /// <summary>
        /// The MAD collections are independent lists next to the plain Branchenschluessel and
        /// Bundesland collections; no code here keeps their contents in step with each other.
        /// </summary>
        private HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluesselCollection betrieblicheDatenBranchenBranchenschluesselField;
        
        private HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluesselMADCollection betrieblicheDatenBranchenBranchenschluesselMADField;
        
        /// <summary>
        /// The Branchen2008 group repeats the Bezeichnung, Branchenschluessel and
        /// BranchenschluesselMAD trio of the Branchen group in separate collections with separate
        /// element names.
        /// </summary>
        private HistorieUnternehmenBetrieblicheDatenBranchen2008BezeichnungCollection betrieblicheDatenBranchen2008BezeichnungField;
        
        private HistorieUnternehmenBetrieblicheDatenBranchen2008BranchenschluesselCollection betrieblicheDatenBranchen2008BranchenschluesselField;
        
        private HistorieUnternehmenBetrieblicheDatenBranchen2008BranchenschluesselMADCollection betrieblicheDatenBranchen2008BranchenschluesselMADField;
        
        private HistorieUnternehmenBetrieblicheDatenWirtschaftsjahrCollection betrieblicheDatenWirtschaftsjahrField;
        
        private HistorieUnternehmenBetrieblicheDatenBundeslandCollection betrieblicheDatenBundeslandField;
        
        private HistorieUnternehmenBetrieblicheDatenBundeslandMADCollection betrieblicheDatenBundeslandMADField;
        
        private HistorieUnternehmenBetrieblicheDatenRegisterEingetragenerFirmennameCollection betrieblicheDatenRegisterEingetragenerFirmennameField;
        
        private HistorieUnternehmenKurznameCollection kurznameField;
        
        /// <summary>
        ///  The clone of the object to roll back on CancelEdit.
        /// </summary>
        private HistorieUnternehmen _clone = null;

		    /// <summary>
    ///  Gets or sets the Unternehmensform
    /// </summary>
    [System.Xml.Serialization.XmlElement("Unternehmensform")]
    public HistorieUnternehmenUnternehmensformCollection Unternehmensform
    {
        // Returns the stored reference as is, so callers get null until a collection is assigned
        // and share the same instance afterwards.
        get
        {
            return this.unternehmensformField;
        }
        // Every collection setter in this class follows this pattern; unlike the setters of the
        // entry types it has no equality check and raises no PropertyChanged, so assigning the
        // same collection again still marks the record changed.
        set
        {
            // The field is overwritten before the null test, so assigning null clears the
            // collection without marking the record changed.
            this.unternehmensformField = value;
            if ((value != null))
            {
                // State is marked before the Parent link is set; ManageObjectState passes
                // AktionArt.Aendern with undo false on to SddHelper.SetAction.
                this.ManageObjectState(AktionArt.Aendern, false);
                // The Parent link is set on every non-null assignment, including when the same
                // instance is assigned again.
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the Unternehmensbezeichnung
    /// </summary>
    [System.Xml.Serialization.XmlElement("Unternehmensbezeichnung")]
    public HistorieUnternehmenUnternehmensbezeichnungCollection Unternehmensbezeichnung
    {
        get
        {
            return this.unternehmensbezeichnungField;
        }
        set
        {
            this.unternehmensbezeichnungField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the Unternehmensgegenstand
    /// </summary>
    [System.Xml.Serialization.XmlElement("Unternehmensgegenstand")]
    public HistorieUnternehmenUnternehmensgegenstandCollection Unternehmensgegenstand
    {
        get
        {
            return this.unternehmensgegenstandField;
        }
        set
        {
            this.unternehmensgegenstandField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the ZusaetzlicheBezeichnungenName2zeilig1
    /// </summary>
    [System.Xml.Serialization.XmlElement("ZusaetzlicheBezeichnungen.Name2zeilig1")]
    public HistorieUnternehmenZusaetzlicheBezeichnungenName2zeilig1Collection ZusaetzlicheBezeichnungenName2zeilig1
    {
        // The XmlElement name contains dots, so ZusaetzlicheBezeichnungen.Name2zeilig1 is written
        // as one flat element name, not as nested ZusaetzlicheBezeichnungen and Name2zeilig1
        // elements.
        get
        {
            return this.zusaetzlicheBezeichnungenName2zeilig1Field;
        }
        set
        {
            this.zusaetzlicheBezeichnungenName2zeilig1Field = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the ZusaetzlicheBezeichnungenName2zeilig2
    /// </summary>
    [System.Xml.Serialization.XmlElement("ZusaetzlicheBezeichnungen.Name2zeilig2")]
    public HistorieUnternehmenZusaetzlicheBezeichnungenName2zeilig2Collection ZusaetzlicheBezeichnungenName2zeilig2
    {
        get
        {
            return this.zusaetzlicheBezeichnungenName2zeilig2Field;
        }
        set
        {
            this.zusaetzlicheBezeichnungenName2zeilig2Field = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the ZusaetzlicheBezeichnungenName3zeilig1
    /// </summary>
    [System.Xml.Serialization.XmlElement("ZusaetzlicheBezeichnungen.Name3zeilig1")]
    public HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig1Collection ZusaetzlicheBezeichnungenName3zeilig1
    {
        get
        {
            return this.zusaetzlicheBezeichnungenName3zeilig1Field;
        }
        set
        {
            this.zusaetzlicheBezeichnungenName3zeilig1Field = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the ZusaetzlicheBezeichnungenName3zeilig2
    /// </summary>
    [System.Xml.Serialization.XmlElement("ZusaetzlicheBezeichnungen.Name3zeilig2")]
    public HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig2Collection ZusaetzlicheBezeichnungenName3zeilig2
    {
        get
        {
            return this.zusaetzlicheBezeichnungenName3zeilig2Field;
        }
        set
        {
            this.zusaetzlicheBezeichnungenName3zeilig2Field = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the ZusaetzlicheBezeichnungenName3zeilig3
    /// </summary>
    [System.Xml.Serialization.XmlElement("ZusaetzlicheBezeichnungen.Name3zeilig3")]
    public HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig3Collection ZusaetzlicheBezeichnungenName3zeilig3
    {
        get
        {
            return this.zusaetzlicheBezeichnungenName3zeilig3Field;
        }
        set
        {
            this.zusaetzlicheBezeichnungenName3zeilig3Field = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the BetrieblicheDatenBranchenBezeichnung
    /// </summary>
    [System.Xml.Serialization.XmlElement("BetrieblicheDaten.Branchen.Bezeichnung")]
    public HistorieUnternehmenBetrieblicheDatenBranchenBezeichnungCollection BetrieblicheDatenBranchenBezeichnung
    {
        // Likewise, the BetrieblicheDaten properties flatten a three-part path such as
        // BetrieblicheDaten.Branchen.Bezeichnung into a single element name directly under this
        // record.
        get
        {
            return this.betrieblicheDatenBranchenBezeichnungField;
        }
        set
        {
            this.betrieblicheDatenBranchenBezeichnungField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the BetrieblicheDatenBranchenBranchenschluessel
    /// </summary>
    [System.Xml.Serialization.XmlElement("BetrieblicheDaten.Branchen.Branchenschluessel")]
    public HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluesselCollection BetrieblicheDatenBranchenBranchenschluessel
    {
        get
        {
            return this.betrieblicheDatenBranchenBranchenschluesselField;
        }
        set
        {
            this.betrieblicheDatenBranchenBranchenschluesselField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the BetrieblicheDatenBranchenBranchenschluesselMAD
    /// </summary>
    [System.Xml.Serialization.XmlElement("BetrieblicheDaten.Branchen.BranchenschluesselMAD")]
    public HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluesselMADCollection BetrieblicheDatenBranchenBranchenschluesselMAD
    {
        get
        {
            return this.betrieblicheDatenBranchenBranchenschluesselMADField;
        }
        set
        {
            this.betrieblicheDatenBranchenBranchenschluesselMADField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the BetrieblicheDatenBranchen2008Bezeichnung
    /// </summary>
    [System.Xml.Serialization.XmlElement("BetrieblicheDaten.Branchen2008.Bezeichnung")]
    public HistorieUnternehmenBetrieblicheDatenBranchen2008BezeichnungCollection BetrieblicheDatenBranchen2008Bezeichnung
    {
        get
        {
            return this.betrieblicheDatenBranchen2008BezeichnungField;
        }
        set
        {
            this.betrieblicheDatenBranchen2008BezeichnungField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the BetrieblicheDatenBranchen2008Branchenschluessel
    /// </summary>
    [System.Xml.Serialization.XmlElement("BetrieblicheDaten.Branchen2008.Branchenschluessel")]
    public HistorieUnternehmenBetrieblicheDatenBranchen2008BranchenschluesselCollection BetrieblicheDatenBranchen2008Branchenschluessel
    {
        get
        {
            return this.betrieblicheDatenBranchen2008BranchenschluesselField;
        }
        set
        {
            this.betrieblicheDatenBranchen2008BranchenschluesselField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the BetrieblicheDatenBranchen2008BranchenschluesselMAD
    /// </summary>
    [System.Xml.Serialization.XmlElement("BetrieblicheDaten.Branchen2008.BranchenschluesselMAD")]
    public HistorieUnternehmenBetrieblicheDatenBranchen2008BranchenschluesselMADCollection BetrieblicheDatenBranchen2008BranchenschluesselMAD
    {
        get
        {
            return this.betrieblicheDatenBranchen2008BranchenschluesselMADField;
        }
        set
        {
            this.betrieblicheDatenBranchen2008BranchenschluesselMADField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the BetrieblicheDatenWirtschaftsjahr
    /// </summary>
    [System.Xml.Serialization.XmlElement("BetrieblicheDaten.Wirtschaftsjahr")]
    public HistorieUnternehmenBetrieblicheDatenWirtschaftsjahrCollection BetrieblicheDatenWirtschaftsjahr
    {
        get
        {
            return this.betrieblicheDatenWirtschaftsjahrField;
        }
        // Assigning an empty collection counts like any other non-null value: it marks the record
        // changed and takes this record as Parent.
        set
        {
            this.betrieblicheDatenWirtschaftsjahrField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the BetrieblicheDatenBundesland
    /// </summary>
    [System.Xml.Serialization.XmlElement("BetrieblicheDaten.Bundesland")]
    public HistorieUnternehmenBetrieblicheDatenBundeslandCollection BetrieblicheDatenBundesland
    {
        get
        {
            return this.betrieblicheDatenBundeslandField;
        }
        set
        {
            this.betrieblicheDatenBundeslandField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the BetrieblicheDatenBundeslandMAD
    /// </summary>
    [System.Xml.Serialization.XmlElement("BetrieblicheDaten.BundeslandMAD")]
    public HistorieUnternehmenBetrieblicheDatenBundeslandMADCollection BetrieblicheDatenBundeslandMAD
    {
        get
        {
            return this.betrieblicheDatenBundeslandMADField;
        }
        set
        {
            this.betrieblicheDatenBundeslandMADField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the BetrieblicheDatenRegisterEingetragenerFirmenname
    /// </summary>
    [System.Xml.Serialization.XmlElement("BetrieblicheDaten.Register.EingetragenerFirmenname")]
    public HistorieUnternehmenBetrieblicheDatenRegisterEingetragenerFirmennameCollection BetrieblicheDatenRegisterEingetragenerFirmenname
    {
        get
        {
            return this.betrieblicheDatenRegisterEingetragenerFirmennameField;
        }
        set
        {
            this.betrieblicheDatenRegisterEingetragenerFirmennameField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        /// <summary>
    ///  Gets or sets the Kurzname
    /// </summary>
    [System.Xml.Serialization.XmlElement("Kurzname")]
    public HistorieUnternehmenKurznameCollection Kurzname
    {
        get
        {
            return this.kurznameField;
        }
        set
        {
            this.kurznameField = value;
            if ((value != null))
            {
                this.ManageObjectState(AktionArt.Aendern, false);
                value.Parent = this;
            }
        }
    }
        		    /// <summary>
		/// Collection, die alle Collections des 'PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmen' enthält. 
		/// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList> collectionDictionary = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.IList>();
		/// <summary>
        /// Gets or sets the parent object.
        /// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.ComponentModel.BrowsableAttribute(false)]
        public override global::Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent 
        {
          // Parent only forwards to HistorieTyp; XmlIgnore keeps the link out of the XML and
          // Browsable(false) hides it from property grids.
          get 
          {
            return base.Parent;
          }
          set 
          {
            base.Parent = value;
          }
        }
        
        /// <summary>
        /// This method returns the collection of a initial property.
        /// </summary>
        public override global::System.Collections.IList GetCollection(string key)
        {
            // The lookup is delegated to SddHelper.GetCollection, which receives this record and
            // its own collectionDictionary; Delete calls it with this type's full name as the key.
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        /// <summary>
        /// This method adds the initial property collection to the collection collectionDictionary
        /// </summary>
        public override void AddCollection(string key, global::System.Collections.IList collection)
        {
            // Only the first list registered under a key is kept: AddCollection(k, listA) followed
            // by AddCollection(k, listB) leaves listA under k. Keys compare ordinally and
            // case-sensitively, and a null key makes ContainsKey throw ArgumentNullException.
            if (this.collectionDictionary.ContainsKey(key) == false)
            {
                this.collectionDictionary.Add(key, collection);
            }
        }
        /// <summary>
        /// Implementation of INotifyPropertyChanged, is used to commit changes to attributes and elements.
        /// </summary>
        public override void NotifyPropertyChanged(string info)
        {
            // No extra logic here; raising the event is left to HistorieTyp.
            base.NotifyPropertyChanged(info);
        }
        /// <summary>
        /// To create a clone for ICloneable interface.
        /// </summary>
        public override object Clone()
        {
            // Clone always calls SddHelper.Clone, so each call yields a fresh copy of the current
            // state and never the stored snapshot.
            return SddHelper.Clone(this);
        }
        /// <summary>
        /// To create a clone of the current instance and put it in the _clone to rollback if necessary. 
        /// </summary>
        public override void BeginEdit()
        {
            // Repeated BeginEdit calls keep the first snapshot, so CancelEdit rolls back to the
            // state at the first BeginEdit since the last EndEdit or CancelEdit.
            if (_clone == null)
            {
                // Clone calls SddHelper.Clone and produces a fresh snapshot of the current state.
                _clone = ((HistorieUnternehmen)(this.Clone()));
            }
        }
        /// <summary>
        /// Clean the _clone field to finish the edit action.
        /// </summary>
        public override void EndEdit()
        {
            // Dropping the snapshot keeps the current values; a later CancelEdit has no snapshot
            // from this cycle to restore.
            _clone = null;
        }
        /// <summary>
        /// Overwrite the current instance with the _clone object.
        /// </summary>
        public override void CancelEdit()
        {
            // Relies on BeginEdit having stored a snapshot; SddHelper.Copy receives the snapshot
            // and this instance, in that order.
            SddHelper.Copy(_clone, this);
            // The snapshot is cleared after the copy, so the next BeginEdit takes a new one.
            _clone = null;
            // The rollback is reported last, with undo true, after SddHelper.Copy has run.
            ManageObjectState(AktionArt.Aendern, true);
        }
        /// <summary>
        /// implementation of IDataObject interface to manage the status of the object.
        /// </summary>
        public override void ManageObjectState(AktionArt typ, bool undo) 
        {
            // All state changes go through SddHelper.SetAction with this record as target; the
            // setters above always pass AktionArt.Aendern with undo false, and CancelEdit passes
            // undo true.
            SddHelper.SetAction( typ, undo, this);
        }
        /// <summary>
        /// Implementation of IDeleteableObject interface. The method delete itself from the collection.
        /// </summary>
        public override void Delete() 
        {
            // The key is this type's full name, the same string as the XmlType TypeName, so a list
            // registered under any other key is not touched.
            global::System.Collections.IList col = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmen");
            // A null result means nothing is registered under the key, and Delete then does
            // nothing.
            if (col != null) 
            {
                col.Remove(this);
            }
        }
	}
}
