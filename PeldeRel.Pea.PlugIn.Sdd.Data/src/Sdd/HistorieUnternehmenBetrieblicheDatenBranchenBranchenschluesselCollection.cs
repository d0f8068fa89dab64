namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenBranchenBr" +
        "anchenschluesselCollection")]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenBranchenBranchensch" +
        "luesselCollection")]
    public class HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluesselCollection : System.ComponentModel.BindingList<HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluessel>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject {
        
        /// <summary> 
        /// Indicates whether CancelNew has been called on this list. 
        /// </summary>
        private bool _cancelNewHasBeenCalled;
        
        /// <summary> 
        /// The parent data object of this list. 
        /// </summary>
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        /// <summary>    
        /// An additional dictionary of the collections that are direct child elements of this element. 
        /// </summary> 
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        public System.Type ElementType {
            get {
                return typeof(HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluessel);
            }
        }
        
        public HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluessel this[int idx] {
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
        
        /// <summary>
        /// Returns if all date of the childs are consistent. 
        /// </summary>
        public virtual bool IsConsistent {
            get {
                return SddHelper.Consistent(this, "GueltigVon", "GueltigBis");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
        }
        
        /// <summary>
        /// Returns the first entry that includes the handed over date. 
        /// </summary>
        /// <param name="requestedDate">Date for that an entry is requested.</param>
        /// <returns>The entry.</returns>
        public virtual string GetValue(System.Nullable<System.DateTime> requestedDate) {
            return ((string)(SddHelper.GetValue(this, requestedDate, "GueltigVon", "GueltigBis", "Wert")));
        }
        
        /// <summary>
        /// Returns the entries that includes the intersection of the handed over dates.
        /// </summary>
        /// <param name="von">First date.</param>
        /// <param name="bis">Second date.</param>
        /// <returns>The entries.</returns>
        public virtual System.Collections.Generic.IList<string> GetValues(System.Nullable<System.DateTime> von, System.Nullable<System.DateTime> bis) {
            return ((System.Collections.Generic.IList<string>)(SddHelper.GetValues(this, von, bis, "GueltigVon", "GueltigBis", "Wert")));
        }
        
        /// <summary>
        /// Returns the collection of the dictionary using the handed over key.
        /// </summary>
        /// <param name="key">Key that is used to find the collection.</param>
        /// <returns>The collection.</returns>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        /// <summary>
        /// Adds the handed over collection to the dictionary using the handed over key.
        /// </summary> 
        /// <param name="key">Key the is used to find the handed over collection.</param>
        /// <param name="collection">Collection that is added to the dictionary.</param>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        /// <summary>
        /// Returns the first entry that includes the current date. 
        /// </summary>
        /// <returns>The entry.</returns>
        public string GetValue() {
            return this.GetValue(System.DateTime.Now.Date);
        }
        
        /// <summary>
        /// Returns the entries that include the current date.
        /// </summary>
        /// <returns>The entries.</returns>
        public System.Collections.Generic.IList<string> GetValues() {
            return this.GetValues(System.DateTime.Now.Date, System.DateTime.Now.Date);
        }
        
        /// <see cref="Torderel.Sdd.BusinessCore.Interfaces.IDataObject.CancelNew(int)" /> 
        public override void CancelNew(int itemIndex) {
            _cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }
        
        public void CancelNew(HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluessel item) {
            this.CancelNew(IndexOf(item));
        }
        
        /// <see cref="Torderel.Sdd.BusinessCore.Interfaces.IDataObject.EndNew(int)" />
        public override void EndNew(int itemIndex) {
            base.EndNew(itemIndex);
            if (((this._cancelNewHasBeenCalled == false) 
                        && ((itemIndex >= 0) 
                        && (this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null)))) {
                this.Items[itemIndex].EndEdit();
            }
            this._cancelNewHasBeenCalled = false;
        }
        
        public void EndNew(HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluessel item) {
            this.EndNew(IndexOf(item));
        }
        
        /// <summary>
        /// Inserts the handed over item to the handed over position. Also sets the Parent property.
        /// </summary>
        /// <param name="index">Position in that the item is inserted.</param>
        /// <param name="item">Item that is inserted.</param>
        protected override void InsertItem(int index, HistorieUnternehmenBetrieblicheDatenBranchenBranchenschluessel item) {
            _cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(AktionArt.Einfuegen, false);
        }
        
        /// <summary>
        /// Removes the object of the handed over position. 
        /// </summary>
        /// <param name="index">Position off the object that is removed.</param>
        protected override void RemoveItem(int index) {
            this[index].ManageObjectState(AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }
        
        /// <summary> 
        /// See <see cref="System.ComponentModel.BindingList"/> Get more Details here "http://www.vistax64.com/dotnet/377631-binding-source-sort-list.html"
        /// </summary>
        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction) {
        }
        
        /// <summary> 
        /// See <see cref="System.ComponentModel.BindingList"/> Get more Details here "http://www.vistax64.com/dotnet/377631-binding-source-sort-list.html"
        /// </summary>
        protected override void RemoveSortCore() {
        }
    }
}
