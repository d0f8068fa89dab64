using System;
using System.ComponentModel;
using System.Collections.Generic;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using System.Collections;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using Torderel.Framework.Validation;
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
#region GemeindeTypCollection
    [XmlType(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.GemeindeTypCollection")]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.GemeindeTypCollection")]
    [GeneratedCode("XsdGenerator", "1.1.0.0")]
    public class GemeindeTypCollection : BindingList<GemeindeTyp>, IDataObject {
        public System.Type ElementType {
            get {
                return typeof(GemeindeTyp);
            }
        }
        public GemeindeTyp this [int idx] {
            get {
                return (GemeindeTyp)Items[idx];
            }
            set {
                ((GemeindeTyp)Items[idx]).ManageObjectState(AktionArt.Loeschen, false);
                base[idx] = value;
                if (value != null) {
                    value.Parent = this;
                    value.ManageObjectState(AktionArt.Einfuegen, false);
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
        public void CancelNew(GemeindeTyp item) {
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
        public void EndNew(GemeindeTyp item) {
            EndNew(IndexOf(item));
        }
        protected override void InsertItem(int index, GemeindeTyp item) {
            _cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(AktionArt.Einfuegen, false);
        }
        protected override void RemoveItem(int index) {
            ((GemeindeTyp)this[index]).ManageObjectState(AktionArt.Loeschen, false);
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
        public GemeindeTyp GetByID(System.Guid ID) {
            for (int i = 0; i < this.Count; i++) {
                if (ID == this[i].ID) {
                    return this[i];
                }
            }
            return null;
        }
        [SddMethodInfo(PrimaryKey="Nummer,Land")]
        public GemeindeTyp GetByNummerLand(ulong Nummer, string Land) {
            for (int i = 0; i < this.Count; i++) {
                if (Nummer == this[i].Nummer && Land == this[i].Land) {
                    return this[i];
                }
            }
            return null;
        }
    }
#endregion
}
