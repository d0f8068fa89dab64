namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.CodeDom.Compiler;
    using Torderel.Framework.Validation;
    using Torderel.Sdd.Data.ClientInterfaces;
    using PeldeRel.Pea.PlugIn.Sdd.Data;
    using Torderel.Sdd.BusinessCore.Interfaces;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;

    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BankverbindungsTypVerwendungszweckCollection")]
    [XmlType(TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankverbindungsTypVerwendungszweckCollection")]
    [GeneratedCode("XsdGenerator", "1.1.0.0")]
    public class BankverbindungsTypVerwendungszweckCollection : BindingList<BankverbindungsTypVerwendungszweck>, IDataObject
    {
        public System.Type ElementType { get { return typeof(BankverbindungsTypVerwendungszweck); } }

        public BankverbindungsTypVerwendungszweck this[int idx]
        {
            get { return this.Items[idx]; }
            set
            {
               base[idx] = value;
               if (value != null) value.Parent = this;
            }
        }

        bool _cancelNewHasBeenCalled;
        IDataObject _parent;

        [XmlIgnore]
        [Browsable(false)]

        public virtual IDataObject Parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
        }

        public override void CancelNew(int itemIndex)
        {
            int countBefore = this.Count;
            base.CancelNew(itemIndex);
            if (this.Count < countBefore)
                _cancelNewHasBeenCalled = true;
        }
        public void CancelNew(BankverbindungsTypVerwendungszweck item)
        {
            CancelNew(IndexOf(item));
        }

        public override void EndNew(int itemIndex)
        {
            base.EndNew(itemIndex);
            if (_cancelNewHasBeenCalled == false)
                if (itemIndex >= 0 && this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null)
                    this.Items[itemIndex].EndEdit();
            _cancelNewHasBeenCalled = false;
        }
        public void EndNew(BankverbindungsTypVerwendungszweck item)
        {
            EndNew(IndexOf(item));
        }

        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        protected override void InsertItem(int index, BankverbindungsTypVerwendungszweck item)
        {
            _cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(AktionArt.Einfuegen, false);
        }

        protected override void RemoveItem(int index)
        {
            this[index].ManageObjectState(AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }

        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction)
        {}

        protected override void RemoveSortCore()
        {}

        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
                collectionDictionary.Add(key, collection);
        }

        [SddMethodInfo(Style = SddMethodStyleEnum.Unique, PrimaryKey = "ID")]
        public BankverbindungsTypVerwendungszweck GetByID(Guid ID)
        {
            for (int Idx = 0; Idx < this.Count; Idx++)
                if (ID == this[Idx].ID)
                    return this[Idx];
            return null;
        }
    }
}
