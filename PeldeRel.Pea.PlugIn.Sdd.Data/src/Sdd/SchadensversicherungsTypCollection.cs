using System;
using System.ComponentModel;
using System.Collections.Generic;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using System.Collections;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using Torderel.Framework.Validation;
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
#region SchadensversicherungsTypCollection
    [XmlType(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.SchadensversicherungsTypCollection")]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.SchadensversicherungsTypCollection")]
    [GeneratedCode("XsdGenerator", "1.1.0.0")]
    public class SchadensversicherungsTypCollection : BindingList<SchadensversicherungsTyp>, IDataObject {
        public System.Type ElementType {
            get {
                return typeof(SchadensversicherungsTyp);
            }
        }
        public SchadensversicherungsTyp this [int idx] {
            get {
                return (SchadensversicherungsTyp)Items[idx];
            }
            set {
                Items[idx] = value;
                if (value != null) {
                    value.Parent = this;
                }
            }
        }
        #region Parent
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
        [XmlIgnore()]
        [Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
            get {
                return _parent;
            }
            set {
                _parent = value;
                _parent.AddCollection(this.ElementType.ToString(), this);
            }
        }
        #endregion
        private bool _cancelNewHasBeenCalled;
        public override void CancelNew(int itemIndex) {
            _cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }
        public void CancelNew(SchadensversicherungsTyp item) {
            CancelNew(IndexOf(item));
        }
        public override void EndNew(int itemIndex) {
            base.EndNew(itemIndex);
            if (!(_cancelNewHasBeenCalled)) {
                if (itemIndex >= 0) {
                    if (Items[itemIndex].GetType().GetInterface("IEditableObject") != null) {
                        Items[itemIndex].EndEdit();
                    }
                }
            }
            _cancelNewHasBeenCalled = false;
        }
        public void EndNew(SchadensversicherungsTyp item) {
            EndNew(IndexOf(item));
        }
        protected override void InsertItem(int index, SchadensversicherungsTyp item) {
            _cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(AktionArt.Einfuegen, false);
        }
        protected override void RemoveItem(int index) {
            ((SchadensversicherungsTyp)this[index]).ManageObjectState(AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        protected virtual void ApplySortCore(PropertyDescriptor prop, ListSortDescription direction) {
        }
        protected override void RemoveSortCore() {
        }
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((!(collectionDictionary.ContainsKey(key)))) {
                collectionDictionary.Add(key, collection);
            }
        }
        [SddMethodInfo(PrimaryKey="Nummer,Land")]
        public SchadensversicherungsTyp GetByNummerLand(ulong Nummer, string Land) {
            for (int i = 0; i < this.Count; i++) {
                if (Nummer == this[i].Nummer && Land == this[i].Land) {
                    return this[i];
                }
            }
            return null;
        }
        public SchadensversicherungsTyp GetByID(System.Guid ID) {
            for (int i = 0; i < this.Count; i++) {
                if (ID == this[i].ID) {
                    return this[i];
                }
            }
            return null;
        }
    }
#endregion
}
