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

    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.BankverbindungsTypBeziehungsVerwendungCollection")]
    [XmlType(TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BankverbindungsTypBeziehungsVerwendungCollection")]
    [GeneratedCode("XsdGenerator", "1.1.0.0")]
    public class BankverbindungsTypBeziehungsVerwendungCollection : BindingList<BankverbindungsTypBeziehungsVerwendung>, IDataObject
    {
        public System.Type ElementType { get { return typeof(BankverbindungsTypBeziehungsVerwendung); } }

        public BankverbindungsTypBeziehungsVerwendung this[int idx]
        {
            get { return this.Items[idx]; }
            set
            {
               this.Items[idx].ManageObjectState(AktionArt.Loeschen, false);
               base[idx] = value;
               if (value != null) value.Parent = this;
               if (value != null) value.ManageObjectState(AktionArt.Einfuegen, false);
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
            _cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }
        public void CancelNew(BankverbindungsTypBeziehungsVerwendung item)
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
        public void EndNew(BankverbindungsTypBeziehungsVerwendung item)
        {
            EndNew(IndexOf(item));
        }

        Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        protected override void InsertItem(int index, BankverbindungsTypBeziehungsVerwendung item)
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
        public BankverbindungsTypBeziehungsVerwendung GetByID(Guid ID)
        {
            for (int Idx = 0; Idx < this.Count; Idx++)
                if (ID == this[Idx].ID)
                    return this[Idx];
            return null;
        }
    }
}
