namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.FinanzamtsbeziehungTypCollection")]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.FinanzamtsbeziehungTypCollection")]
    public class FinanzamtsbeziehungTypCollection : System.ComponentModel.BindingList<FinanzamtsbeziehungTyp>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject {
        
        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        
        private bool _cancelNewHasBeenCalled = false;
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        
        public System.Type ElementType {
            get {
                return typeof(FinanzamtsbeziehungTyp);
            }
        }
        
        public FinanzamtsbeziehungTyp this[int idx] {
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
        
        [System.ComponentModel.Browsable(false)]
        [XmlIgnore()]
        public virtual IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
        }
        
        public override void CancelNew(int itemIndex) {
            _cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }
        
        public void CancelNew(FinanzamtsbeziehungTyp item) {
            this.CancelNew(this.IndexOf(item));
        }
        
        public override void EndNew(int itemIndex) {
            base.EndNew(itemIndex);
            if (((_cancelNewHasBeenCalled == false) 
                        && ((itemIndex >= 0) 
                        && (this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null)))) {
                this.Items[itemIndex].EndEdit();
            }
            _cancelNewHasBeenCalled = false;
        }
        
        public void EndNew(FinanzamtsbeziehungTyp item) {
            this.EndNew(this.IndexOf(item));
        }
        
        protected override void InsertItem(int index, FinanzamtsbeziehungTyp item) {
            this._cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(AktionArt.Einfuegen, false);
        }
        
        protected override void RemoveItem(int index) {
            this[index].ManageObjectState(AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }
        
        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction) {
        }
        
        protected override void RemoveSortCore() {
        }
        
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((collectionDictionary.ContainsKey(key) == false)) {
                collectionDictionary.Add(key, collection);
            }
        }
        
        [SddMethodInfo(Style=SddMethodStyleEnum.List, PrimaryKey="ID")]
        public FinanzamtsbeziehungTyp GetByID(global::System.Guid ID) {
            for (int i = 0; i < this.Count; i++) {
                if ((ID == this[i].ID)) {
                    return this[i];
                }
            }
            return null;
        }
        
        public System.Collections.Generic.List<FinanzamtsbeziehungTyp> GetFinanzamtsbeziehungVerwendungszweck(global::System.Nullable<global::System.DateTime> DatumVon, global::System.Nullable<global::System.DateTime> DatumBis, global::System.Byte FinanzamtsbeziehungVerwendungszweck) {
            List<FinanzamtsbeziehungTyp> results = new List<FinanzamtsbeziehungTyp>();
            for (int i = 0; (i < this.Count); i++) {
                if (SddHelper.CheckPeriod(this[i].DatumVon, this[i].DatumBis, DatumVon, DatumBis)) {
                    if ((this[i].Verwendungszwecke != null)) {
                        for (int e0 = 0; (e0 < this[i].Verwendungszwecke.Count); e0++) {
                            if (SddHelper.CheckPeriod(this[i].Verwendungszwecke[e0].DatumVon, this[i].Verwendungszwecke[e0].DatumBis, DatumVon, DatumBis)) {
                                if ((FinanzamtsbeziehungVerwendungszweck == this[i].Verwendungszwecke[e0].Art)) {
                                    results.Add(this[i]);
                                }
                            }
                        }
                    }
                }
            }
            return results;
        }
        
        public System.Collections.Generic.List<FinanzamtsbeziehungTyp> GetFinanzamtsbeziehungVerwendungszweck(global::System.Nullable<global::System.DateTime> DatumVon, global::System.Nullable<global::System.DateTime> DatumBis) {
            List<FinanzamtsbeziehungTyp> results = new List<FinanzamtsbeziehungTyp>();
            for (int i = 0; (i < this.Count); i++) {
                if (SddHelper.CheckPeriod(this[i].DatumVon, this[i].DatumBis, DatumVon, DatumBis)) {
                    if ((this[i].Verwendungszwecke != null)) {
                        if (SddHelper.CheckPeriod(this[i].DatumVon, this[i].DatumBis, DatumVon, DatumBis)) {
                            for (int e1 = 0; (e1 < this[i].Verwendungszwecke.Count); e1++) {
                                if (SddHelper.CheckPeriod(this[i].Verwendungszwecke[e1].DatumVon, this[i].Verwendungszwecke[e1].DatumBis, DatumVon, DatumBis)) {
                                    results.Add(this[i]);
                                }
                            }
                        }
                    }
                }
            }
            return results;
        }
        
        public System.Collections.Generic.List<FinanzamtsbeziehungTyp> GetFinanzamtsbeziehungVerwendungszweckByFinanzamtsbeziehungVerwendungszweck(global::System.Nullable<global::System.DateTime> DatumVon, global::System.Nullable<global::System.DateTime> DatumBis, global::System.Byte FinanzamtsbeziehungVerwendungszweck) {
            List<FinanzamtsbeziehungTyp> results = new List<FinanzamtsbeziehungTyp>();
            for (int i = 0; (i < this.Count); i++) {
                if (SddHelper.CheckPeriod(this[i].DatumVon, this[i].DatumBis, DatumVon, DatumBis)) {
                    if ((this[i].Verwendungszwecke != null)) {
                        for (int e2 = 0; (e2 < this[i].Verwendungszwecke.Count); e2++) {
                            if ((FinanzamtsbeziehungVerwendungszweck == this[i].Verwendungszwecke[e2].Art)) {
                                if (SddHelper.CheckPeriod(this[i].Verwendungszwecke[e2].DatumVon, this[i].Verwendungszwecke[e2].DatumBis, DatumVon, DatumBis)) {
                                    results.Add(this[i]);
                                }
                            }
                        }
                    }
                }
            }
            return results;
        }
        
        public System.Collections.Generic.List<FinanzamtsbeziehungTyp> GetBetriebsWohnsitzFinanzamtsbeziehung(global::System.Nullable<global::System.DateTime> DatumVon, global::System.Nullable<global::System.DateTime> DatumBis) {
            List<FinanzamtsbeziehungTyp> results = new List<FinanzamtsbeziehungTyp>();
            for (int i = 0; (i < this.Count); i++) {
                if (SddHelper.CheckPeriod(this[i].DatumVon, this[i].DatumBis, DatumVon, DatumBis)) {
                    if ((this[i].Verwendungszwecke != null)) {
                        for (int e3 = 0; (e3 < this[i].Verwendungszwecke.Count); e3++) {
                            if (SddHelper.CheckPeriod(this[i].Verwendungszwecke[e3].DatumVon, this[i].Verwendungszwecke[e3].DatumBis, DatumVon, DatumBis)) {
                                if ((System.Byte.Parse("1") == this[i].Verwendungszwecke[e3].Art)) {
                                    results.Add(this[i]);
                                }
                            }
                        }
                    }
                }
            }
            return results;
        }
        
        public System.Collections.Generic.List<FinanzamtsbeziehungTyp> GetUStFinanzamtsbeziehung(global::System.Nullable<global::System.DateTime> DatumVon, global::System.Nullable<global::System.DateTime> DatumBis) {
            List<FinanzamtsbeziehungTyp> results = new List<FinanzamtsbeziehungTyp>();
            for (int i = 0; (i < this.Count); i++) {
                if (SddHelper.CheckPeriod(this[i].DatumVon, this[i].DatumBis, DatumVon, DatumBis)) {
                    if ((this[i].Verwendungszwecke != null)) {
                        for (int e4 = 0; (e4 < this[i].Verwendungszwecke.Count); e4++) {
                            if (SddHelper.CheckPeriod(this[i].Verwendungszwecke[e4].DatumVon, this[i].Verwendungszwecke[e4].DatumBis, DatumVon, DatumBis)) {
                                if ((System.Byte.Parse("2") == this[i].Verwendungszwecke[e4].Art)) {
                                    results.Add(this[i]);
                                }
                            }
                        }
                    }
                }
            }
            return results;
        }
        
        public System.Collections.Generic.List<FinanzamtsbeziehungTyp> GetLStFinanzamtsbeziehung(global::System.Nullable<global::System.DateTime> DatumVon, global::System.Nullable<global::System.DateTime> DatumBis) {
            List<FinanzamtsbeziehungTyp> results = new List<FinanzamtsbeziehungTyp>();
            for (int i = 0; (i < this.Count); i++) {
                if (SddHelper.CheckPeriod(this[i].DatumVon, this[i].DatumBis, DatumVon, DatumBis)) {
                    if ((this[i].Verwendungszwecke != null)) {
                        for (int e5 = 0; (e5 < this[i].Verwendungszwecke.Count); e5++) {
                            if (SddHelper.CheckPeriod(this[i].Verwendungszwecke[e5].DatumVon, this[i].Verwendungszwecke[e5].DatumBis, DatumVon, DatumBis)) {
                                if ((System.Byte.Parse("3") == this[i].Verwendungszwecke[e5].Art)) {
                                    results.Add(this[i]);
                                }
                            }
                        }
                    }
                }
            }
            return results;
        }
        
        public FinanzamtsbeziehungTyp GetFinanzamtsbeziehungVerwendungszweck(byte FinanzamtsbeziehungVerwendungszweck) {
            System.Collections.Generic.List<FinanzamtsbeziehungTyp> results = GetFinanzamtsbeziehungVerwendungszweck(new System.Nullable<System.DateTime>(System.DateTime.Now.Date), new System.Nullable<System.DateTime>(System.DateTime.Now.Date), FinanzamtsbeziehungVerwendungszweck);
            if (((results != null) 
                        && (results.Count > 0))) {
                return results[0];
            }
            else {
                return null;
            }
        }
        
        public FinanzamtsbeziehungTyp GetFinanzamtsbeziehungVerwendungszweck() {
            System.Collections.Generic.List<FinanzamtsbeziehungTyp> results = GetFinanzamtsbeziehungVerwendungszweck(new System.Nullable<System.DateTime>(System.DateTime.Now.Date), new System.Nullable<System.DateTime>(System.DateTime.Now.Date));
            if (((results != null) 
                        && (results.Count > 0))) {
                return results[0];
            }
            else {
                return null;
            }
        }
        
        public FinanzamtsbeziehungTyp GetFinanzamtsbeziehungVerwendungszweckByFinanzamtsbeziehungVerwendungszweck(byte FinanzamtsbeziehungVerwendungszweck) {
            System.Collections.Generic.List<FinanzamtsbeziehungTyp> results = GetFinanzamtsbeziehungVerwendungszweckByFinanzamtsbeziehungVerwendungszweck(new System.Nullable<System.DateTime>(System.DateTime.Now.Date), new System.Nullable<System.DateTime>(System.DateTime.Now.Date), FinanzamtsbeziehungVerwendungszweck);
            if (((results != null) 
                        && (results.Count > 0))) {
                return results[0];
            }
            else {
                return null;
            }
        }
        
        public FinanzamtsbeziehungTyp GetBetriebsWohnsitzFinanzamtsbeziehung() {
            System.Collections.Generic.List<FinanzamtsbeziehungTyp> results = GetBetriebsWohnsitzFinanzamtsbeziehung(new System.Nullable<System.DateTime>(System.DateTime.Now.Date), new System.Nullable<System.DateTime>(System.DateTime.Now.Date));
            if (((results != null) 
                        && (results.Count > 0))) {
                return results[0];
            }
            else {
                return null;
            }
        }
        
        public FinanzamtsbeziehungTyp GetUStFinanzamtsbeziehung() {
            System.Collections.Generic.List<FinanzamtsbeziehungTyp> results = GetUStFinanzamtsbeziehung(new System.Nullable<System.DateTime>(System.DateTime.Now.Date), new System.Nullable<System.DateTime>(System.DateTime.Now.Date));
            if (((results != null) 
                        && (results.Count > 0))) {
                return results[0];
            }
            else {
                return null;
            }
        }
        
        public FinanzamtsbeziehungTyp GetLStFinanzamtsbeziehung() {
            System.Collections.Generic.List<FinanzamtsbeziehungTyp> results = GetLStFinanzamtsbeziehung(new System.Nullable<System.DateTime>(System.DateTime.Now.Date), new System.Nullable<System.DateTime>(System.DateTime.Now.Date));
            if (((results != null) 
                        && (results.Count > 0))) {
                return results[0];
            }
            else {
                return null;
            }
        }
    }
}
