using System;
using System.ComponentModel;
using System.Collections.Generic;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using System.Collections;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using Torderel.Framework.Validation;
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
#region HistorieBankkontoZusatzdatenKreditlinieCollection
    [XmlType(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieBankkontoZusatzdatenKreditlinieCollection")]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieBankkontoZusatzdatenKreditlinieCollection")]
    [GeneratedCode("XsdGenerator", "1.1.0.0")]
    public class HistorieBankkontoZusatzdatenKreditlinieCollection : BindingList<HistorieBankkontoZusatzdatenKreditlinie>, IDataObject {
        public System.Type ElementType {
            get {
                return typeof(HistorieBankkontoZusatzdatenKreditlinie);
            }
        }
        public HistorieBankkontoZusatzdatenKreditlinie this [int idx] {
            get {
                return (HistorieBankkontoZusatzdatenKreditlinie)Items[idx];
            }
            set {
                Items[idx] = value;
                if (value != null) {
                    value.Parent = this;
                }
            }
        }
        #region IsConsistent
        public virtual bool IsConsistent {
            get {
                return SddHelper.Consistent(this, "GueltigVon", "GueltigBis");
            }
        }
        #endregion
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
        public void CancelNew(HistorieBankkontoZusatzdatenKreditlinie item) {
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
        public void EndNew(HistorieBankkontoZusatzdatenKreditlinie item) {
            EndNew(IndexOf(item));
        }
        protected override void InsertItem(int index, HistorieBankkontoZusatzdatenKreditlinie item) {
            _cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(AktionArt.Einfuegen, false);
        }
        protected override void RemoveItem(int index) {
            ((HistorieBankkontoZusatzdatenKreditlinie)this[index]).ManageObjectState(AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        protected virtual void ApplySortCore(PropertyDescriptor prop, ListSortDescription direction) {
        }
        protected override void RemoveSortCore() {
        }
        #region GetValue
        public virtual System.Nullable<decimal> GetValue(System.Nullable<System.DateTime> requestedDate) {
            return ((System.Nullable<decimal>)(SddHelper.GetValue(this, requestedDate,
                        "GueltigVon",
                        "GueltigBis", "Wert")));
        }
        #endregion
        #region GetValues
        public virtual IList<System.Nullable<decimal>> GetValues(System.Nullable<System.DateTime> von, System.Nullable<System.DateTime> bis) {
            return ((IList<System.Nullable<decimal>>)(SddHelper.GetValues(this, von, bis,
                        "GueltigVon",
                        "GueltigBis", "Wert")));
        }
        #endregion
        public virtual System.Collections.IList GetCollection(string key) {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        public virtual void AddCollection(string key, System.Collections.IList collection) {
            if ((!(collectionDictionary.ContainsKey(key)))) {
                collectionDictionary.Add(key, collection);
            }
        }
        public System.Nullable<decimal> GetValue() {
            return GetValue(System.DateTime.Now.Date);
        }
        public IList<System.Nullable<decimal>> GetValues() {
            return GetValues(System.DateTime.Now.Date, System.DateTime.Now.Date);
        }
    }
#endregion
}
