namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.torderel.de/SDD/v01_2", TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.SachgebietTypZugeordneterMandant")]
    [System.ComponentModel.TypeDescriptionProvider(typeof(Torderel.Sdd.BusinessCore.Interfaces.TypeDescription.SddHyperTypeDescriptionProvider))]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.SachgebietTypZugeordneterMandant")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    public class SachgebietTypZugeordneterMandant : Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject, System.ComponentModel.INotifyPropertyChanged, System.ICloneable, System.ComponentModel.IEditableObject, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDeleteableObject {
        
        private System.Guid idField;
        
        private System.DateTime aenderungsTimestampField;
        
        private bool aenderungsTimestampFieldSpecified;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        private SachgebietTypZugeordneterMandant _clone;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get { return (this.ID != System.Guid.Empty); }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(
            DeId="2358",
            Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Identifier,
			ShortHandExpression = "GUID",
			Description="Datenelement 2358")]
		[Torderel.Framework.Dataelements.Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        public System.Guid ID {
            get {
                return this.idField;
            }
            set {
                if ((value != this.ID)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.idField = value;
                    this.NotifyPropertyChanged("ID");
                }
                this.IDSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
		[Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldInfo(
            DeId="692",
            Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddFieldStyleEnum.Standard,
			ShortHandExpression = "TIME_S",
			Description="Datenelement 692")]
		[Torderel.Framework.Dataelements.Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
        [System.ComponentModel.TypeConverter(typeof(Torderel.Framework.Dataelements.DataelementValueTypeConverter))]
        public System.DateTime AenderungsTimestamp {
            get {
                return this.aenderungsTimestampField;
            }
            set {
                if ((value != this.AenderungsTimestamp)) {
                    this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, false);
                    this.aenderungsTimestampField = value;
                    this.NotifyPropertyChanged("AenderungsTimestamp");
                }
                this.AenderungsTimestampSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AenderungsTimestampSpecified {
            get {
                return this.aenderungsTimestampFieldSpecified;
            }
            set {
                this.aenderungsTimestampFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public virtual void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
        
        public virtual object Clone() {
            if ((this._clone == null)) {
                return SddHelper.Clone(this);
            }
            else {
                return this._clone;
            }
        }
        
        public virtual void BeginEdit() {
            if ((this._clone == null)) {
                this._clone = ((SachgebietTypZugeordneterMandant)(this.Clone()));
            }
        }
        
        public virtual void EndEdit() {
            this._clone = null;
        }
        
        public virtual void CancelEdit() {
            SddHelper.Copy(this._clone, this);
            this._clone = null;
            this.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Aendern, true);
        }
        
        public virtual void ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt typ, bool undo) {
            SddHelper.SetAction(typ, undo, this);
        }
        
        public virtual void Delete() {
            System.Collections.IList coll = this.GetCollection("PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.SachgebietTypZugeordneterMandant");
            if ((coll != null)) {
                coll.Remove(this);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.KanzleiunternehmenTypCollection")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KanzleiunternehmenTypCollection")]
    public class KanzleiunternehmenTypCollection : System.ComponentModel.BindingList<KanzleiunternehmenTyp>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject {
        
        private bool _cancelNewHasBeenCalled;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        public System.Type ElementType {
            get { return typeof(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KanzleiunternehmenTyp); }
        }
        
        public new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KanzleiunternehmenTyp this[int idx] {
            get {
                return base.Items[idx];
            }
            set {
                base.Items[idx] = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
                this._parent.AddCollection(this.ElementType.ToString(), this);
            }
        }
        
        public override void CancelNew(int itemIndex) {
            this._cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }

        public void CancelNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KanzleiunternehmenTyp item) {
            this.CancelNew(base.IndexOf(item));
        }
        
        public override void EndNew(int itemIndex) {
            base.EndNew(itemIndex);
            if (((this._cancelNewHasBeenCalled == false) 
                        && ((itemIndex >= 0) 
                        && (this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null)))) {
                this.Items[itemIndex].EndEdit();
            }
            this._cancelNewHasBeenCalled = false;
        }

        public void EndNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KanzleiunternehmenTyp item) {
            this.EndNew(base.IndexOf(item));
        }

        protected override void InsertItem(int index, PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KanzleiunternehmenTyp item) {
            this._cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Einfuegen, false);
        }

        protected override void RemoveItem(int index) {
            this[index].ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }

        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction) {
        }
        
        protected override void RemoveSortCore() {
        }
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodInfo(
			PrimaryKey="ID",
            Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodStyleEnum.Standard)]
        public KanzleiunternehmenTyp GetByID(System.Guid ID) {
            for (int i = 0; (i < this.Count); i = (i + 1)) {
                if ((ID == this[i].ID)) {
                    return this[i];
                }
            }
            return null;
        }
        public KanzleiunternehmenTyp GetByNummer(uint Nummer) {
            for (int i = 0; (i < this.Count); i = (i + 1)) {
                if ((Nummer == this[i].Nummer)) {
                    return this[i];
                }
            }
            return null;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.MandantTypCollection")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.MandantTypCollection")]
    public class MandantTypCollection : System.ComponentModel.BindingList<MandantTyp>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject {
        
        private bool _cancelNewHasBeenCalled;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        public System.Type ElementType {
            get { return typeof(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.MandantTyp); }
        }
        
        public new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.MandantTyp this[int idx] {
            get {
                return base.Items[idx];
            }
            set {
                base.Items[idx] = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
                this._parent.AddCollection(this.ElementType.ToString(), this);
            }
        }
        
        public override void CancelNew(int itemIndex) {
            this._cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }

        public void CancelNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.MandantTyp item) {
            this.CancelNew(base.IndexOf(item));
        }
        
        public override void EndNew(int itemIndex) {
            base.EndNew(itemIndex);
            if (((this._cancelNewHasBeenCalled == false) 
                        && ((itemIndex >= 0) 
                        && (this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null)))) {
                this.Items[itemIndex].EndEdit();
            }
            this._cancelNewHasBeenCalled = false;
        }

        public void EndNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.MandantTyp item) {
            this.EndNew(base.IndexOf(item));
        }

        protected override void InsertItem(int index, PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.MandantTyp item) {
            this._cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Einfuegen, false);
        }

        protected override void RemoveItem(int index) {
            this[index].ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }

        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction) {
        }
        
        protected override void RemoveSortCore() {
        }
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        public MandantTyp GetByNummer(ulong Nummer) {
            for (int i = 0; (i < this.Count); i = (i + 1)) {
                if ((Nummer == this[i].Nummer)) {
                    return this[i];
                }
            }
            return null;
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodInfo(
			PrimaryKey="ID",
            Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodStyleEnum.Standard)]
        public MandantTyp GetByID(System.Guid ID) {
            for (int i = 0; (i < this.Count); i = (i + 1)) {
                if ((ID == this[i].ID)) {
                    return this[i];
                }
            }
            return null;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.KategorieTypCollection")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KategorieTypCollection")]
    public class KategorieTypCollection : System.ComponentModel.BindingList<KategorieTyp>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject {
        
        private bool _cancelNewHasBeenCalled;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        public System.Type ElementType {
            get { return typeof(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KategorieTyp); }
        }
        
        public new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KategorieTyp this[int idx] {
            get {
                return base.Items[idx];
            }
            set {
                base.Items[idx] = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
                this._parent.AddCollection(this.ElementType.ToString(), this);
            }
        }
        
        public override void CancelNew(int itemIndex) {
            this._cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }

        public void CancelNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KategorieTyp item) {
            this.CancelNew(base.IndexOf(item));
        }
        
        public override void EndNew(int itemIndex) {
            base.EndNew(itemIndex);
            if (((this._cancelNewHasBeenCalled == false) 
                        && ((itemIndex >= 0) 
                        && (this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null)))) {
                this.Items[itemIndex].EndEdit();
            }
            this._cancelNewHasBeenCalled = false;
        }

        public void EndNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KategorieTyp item) {
            this.EndNew(base.IndexOf(item));
        }

        protected override void InsertItem(int index, PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KategorieTyp item) {
            this._cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Einfuegen, false);
        }

        protected override void RemoveItem(int index) {
            this[index].ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }

        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction) {
        }
        
        protected override void RemoveSortCore() {
        }
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.KontaktTypCollection")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktTypCollection")]
    public class KontaktTypCollection : System.ComponentModel.BindingList<KontaktTyp>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject {
        
        private bool _cancelNewHasBeenCalled;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        public System.Type ElementType {
            get { return typeof(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktTyp); }
        }
        
        public new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktTyp this[int idx] {
            get {
                return base.Items[idx];
            }
            set {
                base.Items[idx] = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
                this._parent.AddCollection(this.ElementType.ToString(), this);
            }
        }
        
        public override void CancelNew(int itemIndex) {
            this._cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }

        public void CancelNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktTyp item) {
            this.CancelNew(base.IndexOf(item));
        }
        
        public override void EndNew(int itemIndex) {
            base.EndNew(itemIndex);
            if (((this._cancelNewHasBeenCalled == false) 
                        && ((itemIndex >= 0) 
                        && (this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null)))) {
                this.Items[itemIndex].EndEdit();
            }
            this._cancelNewHasBeenCalled = false;
        }

        public void EndNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktTyp item) {
            this.EndNew(base.IndexOf(item));
        }

        protected override void InsertItem(int index, PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.KontaktTyp item) {
            this._cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Einfuegen, false);
        }

        protected override void RemoveItem(int index) {
            this[index].ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }

        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction) {
        }
        
        protected override void RemoveSortCore() {
        }
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodInfo(
			PrimaryKey="ID",
            Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodStyleEnum.Standard)]
        public KontaktTyp GetByID(System.Guid ID) {
            for (int i = 0; (i < this.Count); i = (i + 1)) {
                if ((ID == this[i].ID)) {
                    return this[i];
                }
            }
            return null;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.PersonTypCollection")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTypCollection")]
    public class PersonTypCollection : System.ComponentModel.BindingList<PersonTyp>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject {
        
        private bool _cancelNewHasBeenCalled;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        public System.Type ElementType {
            get { return typeof(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp); }
        }
        
        public new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp this[int idx] {
            get {
                return base.Items[idx];
            }
            set {
                base.Items[idx] = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
                this._parent.AddCollection(this.ElementType.ToString(), this);
            }
        }
        
        public override void CancelNew(int itemIndex) {
            this._cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }

        public void CancelNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp item) {
            this.CancelNew(base.IndexOf(item));
        }
        
        public override void EndNew(int itemIndex) {
            base.EndNew(itemIndex);
            if (((this._cancelNewHasBeenCalled == false) 
                        && ((itemIndex >= 0) 
                        && (this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null)))) {
                this.Items[itemIndex].EndEdit();
            }
            this._cancelNewHasBeenCalled = false;
        }

        public void EndNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp item) {
            this.EndNew(base.IndexOf(item));
        }

        protected override void InsertItem(int index, PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.PersonTyp item) {
            this._cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Einfuegen, false);
        }

        protected override void RemoveItem(int index) {
            this[index].ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }

        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction) {
        }
        
        protected override void RemoveSortCore() {
        }
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodInfo(
			PrimaryKey="ID",
            Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodStyleEnum.Standard)]
        public PersonTyp GetByID(System.Guid ID) {
            for (int i = 0; (i < this.Count); i = (i + 1)) {
                if ((ID == this[i].ID)) {
                    return this[i];
                }
            }
            return null;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [Torderel.Framework.Validation.ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.UnternehmenTypCollection")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTypCollection")]
    public class UnternehmenTypCollection : System.ComponentModel.BindingList<UnternehmenTyp>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject {
        
        private bool _cancelNewHasBeenCalled;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        public System.Type ElementType {
            get { return typeof(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp); }
        }
        
        public new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp this[int idx] {
            get {
                return base.Items[idx];
            }
            set {
                base.Items[idx] = value;
                if ((value != null)) {
                    value.Parent = this;
                }
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
                this._parent.AddCollection(this.ElementType.ToString(), this);
            }
        }
        
        public override void CancelNew(int itemIndex) {
            this._cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }

        public void CancelNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp item) {
            this.CancelNew(base.IndexOf(item));
        }
        
        public override void EndNew(int itemIndex) {
            base.EndNew(itemIndex);
            if (((this._cancelNewHasBeenCalled == false) 
                        && ((itemIndex >= 0) 
                        && (this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null)))) {
                this.Items[itemIndex].EndEdit();
            }
            this._cancelNewHasBeenCalled = false;
        }

        public void EndNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp item) {
            this.EndNew(base.IndexOf(item));
        }

        protected override void InsertItem(int index, PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.UnternehmenTyp item) {
            this._cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Einfuegen, false);
        }

        protected override void RemoveItem(int index) {
            this[index].ManageObjectState(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }

        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction) {
        }
        
        protected override void RemoveSortCore() {
        }
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if (!this.collectionDictionary.ContainsKey(key)) {
                this.collectionDictionary.Add(key, collection);
            }
        }
        
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodInfo(
			PrimaryKey="ID",
            Style = Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodStyleEnum.Standard)]
        public UnternehmenTyp GetByID(System.Guid ID) {
            for (int i = 0; (i < this.Count); i = (i + 1)) {
                if ((ID == this[i].ID)) {
                    return this[i];
                }
            }
            return null;
        }
    }
}
