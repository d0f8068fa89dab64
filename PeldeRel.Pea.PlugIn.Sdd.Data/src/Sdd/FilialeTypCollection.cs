using System;
using System.ComponentModel;
using System.Collections.Generic;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using System.Collections;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using Torderel.Framework.Validation;
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
#region FilialeTypCollection
    [XmlType(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.FilialeTypCollection")]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.FilialeTypCollection")]
    [GeneratedCode("XsdGenerator", "1.1.0.0")]
    public class FilialeTypCollection : BindingList<FilialeTyp>, IDataObject {
        public System.Type ElementType {
            get {
                return typeof(FilialeTyp);
            }
        }
        public FilialeTyp this [int idx] {
            get {
                return (FilialeTyp)Items[idx];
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
        public void CancelNew(FilialeTyp item) {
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
        public void EndNew(FilialeTyp item) {
            EndNew(IndexOf(item));
        }
        protected override void InsertItem(int index, FilialeTyp item) {
            _cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(AktionArt.Einfuegen, false);
        }
        protected override void RemoveItem(int index) {
            ((FilialeTyp)this[index]).ManageObjectState(AktionArt.Loeschen, false);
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
        public FilialeTyp GetByID(System.Guid ID) {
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
