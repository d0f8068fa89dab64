namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenZusaetzlicheBezeichnungenName3z" +
        "eilig1Collection")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenZusaetzlicheBezeichnun" +
        "genName3zeilig1Collection")]
    public class HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig1Collection : System.ComponentModel.BindingList<HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig1>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject {
        
        private bool _cancelNewHasBeenCalled;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();

        /// <summary>Returns the element type.</summary>
        public System.Type ElementType {
            get {
                return typeof(HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig1);
            }
        }

        /// <summary>Sets the element at the specified index.</summary>
        public HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig1 this[int idx] {
            get {
                return this.Items[idx];
            }
            set {
                this.Items[idx] = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        /// <summary>Returns a boolean value whether the collection is consistent based on the validity dates (GueltigVon, GueltigBis) of its members.</summary>
        public virtual bool IsConsistent {
            get {
                return PeldeRel.Pea.PlugIn.Sdd.Data.SddHelper.Consistent(this, "GueltigVon", "GueltigBis");
            }
        }

        /// <summary>Gets or sets the parent object.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
                _parent.AddCollection(this.ElementType.ToString(), this);
            }
        }
        
        /// <summary>Cancels a new collection member.</summary>
        /// <remarks>This sets a flag that CancelNew has been called. EndNew then behaves differently.</remarks>
        public override void CancelNew(int itemIndex) {
            _cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }
        
        /// <summary>Cancels a new collection member.</summary>
        public void CancelNew(HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig1 item) {
            CancelNew(this.IndexOf(item));
        }
        
        /// <summary>Ends a new collection member. Calls EndEdit on the member if CancelNew hasn't been called before.</summary>
        public override void EndNew(int itemIndex) {
            base.EndNew(itemIndex);
            if ((!(_cancelNewHasBeenCalled) 
                        && ((itemIndex >= 0) 
                        && (this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null)))) {
                this.Items[itemIndex].EndEdit();
            }
            _cancelNewHasBeenCalled = false;
        }
        
        /// <summary>Ends a new collection member. Calls EndEdit on the member if CancelNew hasn't been called before.</summary>
        public void EndNew(HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig1 item) {
            EndNew(this.IndexOf(item));
        }
        
        /// <summary>Override of the BindingList insert member so we can set the parent field and correctly set the state and perform necessary events.</summary>
        protected override void InsertItem(int index, HistorieUnternehmenZusaetzlicheBezeichnungenName3zeilig1 item) {
            _cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(AktionArt.Einfuegen, false);
        }
        
        /// <summary>Override of the BindingList RemoveItem member so that the object state is set properly.</summary>
        protected override void RemoveItem(int index) {
            this[index].ManageObjectState(AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }
        
        /// <summary>Members that are needed for unhiding SortCore member of BindingList&lt;T&gt;.</summary>
        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction) {
        }
        
        /// <summary>Members that are needed for unhiding SortCore member of BindingList&lt;T&gt;.</summary>
        protected override void RemoveSortCore() {
        }
        
        /// <summary>Returns the value that is valid at the specified requested date.</summary>
        public virtual string GetValue(System.Nullable<System.DateTime> requestedDate) {
            return ((string)(PeldeRel.Pea.PlugIn.Sdd.Data.SddHelper.GetValue(this, requestedDate, "GueltigVon", "GueltigBis", "Wert")));
        }
        
        /// <summary>Returns all values that belong to the specified time period.</summary>
        public virtual System.Collections.Generic.IList<string> GetValues(System.Nullable<System.DateTime> von, System.Nullable<System.DateTime> bis) {
            return ((System.Collections.Generic.IList<string>)(PeldeRel.Pea.PlugIn.Sdd.Data.SddHelper.GetValues(this, von, bis, "GueltigVon", "GueltigBis", "Wert")));
        }

        /// <summary>Returns a list for a specified key.</summary>
        public virtual System.Collections.IList GetCollection(string key) {
            return ((System.Collections.IList)(PeldeRel.Pea.PlugIn.Sdd.Data.SddHelper.GetCollection(this, collectionDictionary, key)));
        }
        
        /// <summary>Adds a list with the specified key to the dictionary if it doesn't exist.</summary>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        /// <summary>Returns the current value.</summary>
        public string GetValue() {
            return GetValue(System.DateTime.Now.Date);
        }
        
        /// <summary>Returns all values that belong to the current time.</summary>
        public System.Collections.Generic.IList<string> GetValues() {
            return GetValues(System.DateTime.Now.Date, System.DateTime.Now.Date);
        }
    }
}
