namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    using System.ComponentModel;

    /// <summary>
    /// Provides a strongly typed generated collection type.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieUnternehmenBetrieblicheDatenWirtschaftsjahrCollection")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieUnternehmenBetrieblicheDatenWirtschaftsjahrCollection")]
    public class HistorieUnternehmenBetrieblicheDatenWirtschaftsjahrCollection : BindingList<HistorieUnternehmenBetrieblicheDatenWirtschaftsjahr>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject {
        /// <summary>
        /// The _cancel new has been called.
        /// </summary>
        private bool _cancelNewHasBeenCalled;

        /// <summary>
        /// The _parent.
        /// </summary>
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        /// <summary>
        /// Gets the element type.
        /// </summary>
        public System.Type ElementType => typeof(HistorieUnternehmenBetrieblicheDatenWirtschaftsjahr);

        /// <summary>
        /// Gets or sets the item at the given index.
        /// </summary>
        public HistorieUnternehmenBetrieblicheDatenWirtschaftsjahr this[int idx] {
            get => this.Items[idx];
            set {
                this.Items[idx] = value;
                if (value != null) {
                    value.Parent = this;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether is consistent.
        /// </summary>
        public virtual bool IsConsistent => SddHelper.Consistent(this, "GueltigVon", "GueltigBis");

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get => this._parent;
            set {
                this._parent = value;
                this._parent.AddCollection(this.ElementType.ToString(), this);
            }
        }

        /// <summary>
        /// Discards the pending new item.
        /// </summary>
        /// <param name="itemIndex">The item index.</param>
        public override void CancelNew(int itemIndex) {
            this._cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }

        /// <summary>
        /// The cancel new.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        public void CancelNew(HistorieUnternehmenBetrieblicheDatenWirtschaftsjahr item) {
            this.CancelNew(this.IndexOf(item));
        }

        /// <summary>
        /// Commits the pending new item.
        /// </summary>
        /// <param name="itemIndex">The item index.</param>
        public override void EndNew(int itemIndex) {
            base.EndNew(itemIndex);
            if (!this._cancelNewHasBeenCalled && itemIndex >= 0 && this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null) {
                this.Items[itemIndex].EndEdit();
            }
            this._cancelNewHasBeenCalled = false;
        }

        /// <summary>
        /// The end new.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        public void EndNew(HistorieUnternehmenBetrieblicheDatenWirtschaftsjahr item) {
            this.EndNew(this.IndexOf(item));
        }

        /// <summary>
        /// The insert item.
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <param name="item">
        /// The item.
        /// </param>
        protected override void InsertItem(int index, HistorieUnternehmenBetrieblicheDatenWirtschaftsjahr item) {
            this._cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(AktionArt.Einfuegen, false);
        }

        /// <summary>
        /// The remove item.
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        protected override void RemoveItem(int index) {
            this[index].ManageObjectState(AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }

        /// <summary>
        /// The apply sort core.
        /// </summary>
        /// <param name="prop">
        /// The prop.
        /// </param>
        /// <param name="direction">
        /// The direction.
        /// </param>
        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction) {
        }

        /// <summary>
        /// The remove sort core.
        /// </summary>
        protected override void RemoveSortCore() {
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        /// <param name="requestedDate">
        /// The requested date.
        /// </param>
        public virtual string GetValue(System.Nullable<System.DateTime> requestedDate) {
            return (string)SddHelper.GetValue(this, requestedDate, "GueltigVon", "GueltigBis", "Wert");
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <returns>
        /// The <see cref="IList"/>.
        /// </returns>
        /// <param name="von">
        /// The von.
        /// </param>
        /// <param name="bis">
        /// The until.
        /// </param>
        public virtual System.Collections.Generic.IList<string> GetValues(System.Nullable<System.DateTime> von, System.Nullable<System.DateTime> bis) {
            return (System.Collections.Generic.IList<string>)SddHelper.GetValues(this, von, bis, "GueltigVon", "GueltigBis", "Wert");
        }

        /// <summary>
        /// Gets the collection.
        /// </summary>
        /// <returns>
        /// The <see cref="IList"/>.
        /// </returns>
        /// <param name="key">
        /// The key.
        /// </param>
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }

        /// <summary>
        /// Adds the collection.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="collection">The collection.</param>
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <returns>Returns the value valid for the current date.</returns>
        public string GetValue() {
            return this.GetValue(System.DateTime.Now.Date);
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <returns>Returns all values valid for the current date.</returns>
        public System.Collections.Generic.IList<string> GetValues() {
            return this.GetValues(System.DateTime.Now.Date, System.DateTime.Now.Date);
        }

        /// <summary>
        /// The collection dictionary.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
    }
}
