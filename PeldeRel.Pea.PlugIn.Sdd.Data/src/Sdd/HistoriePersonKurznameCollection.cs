namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using Torderel.Sdd.BusinessCore.Interfaces;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using Torderel.Sdd.Data.CoreDefinitions;
    using Torderel.Framework.Validation;

    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    using System.CodeDom.Compiler;


    //-------------------------------------------------------------------
    // This file was automatically generated based on a XML schema.
    // For more information check out the Class LastChange of the SDD
    // and read the readme.txt in <install dir>\Tools\XsdGenerator
    //-------------------------------------------------------------------
    /// <summary>
    /// Dieser Typ stellt Informationen zum Kurznamen als  x_torderel_de/GD/1/Schema.xsdHistoriePersonKurzname, Kurzname bzw. Jahresabschlussnummer eines  x_torderel_de/GD/1/Schema.xsdVoidetwaigeRechtsnachfolgers (vergleiche  x_torderel_de/GD/1/Schema.xsdRechtsnachfolger) bzw. aber auch Namenskürzel bereit. (Stand Juni 2007)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.HistoriePersonKurznameCollection")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistoriePersonKurznameCollection")]
    public class HistoriePersonKurznameCollection : System.ComponentModel.BindingList<PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistoriePersonKurzname>, IDataObject
    {

        private bool _cancelNewHasBeenCalled;

        private IDataObject _parent;

        private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary;

        /// <summary>
        /// The type of the Element that the Collection contains.
        /// </summary>
        public System.Type ElementType
        {
            get
            {
                return typeof(HistoriePersonKurzname);
            }
        }

        /// <summary>
        /// Get or set the elements of the collection.
        /// </summary>
        new public HistoriePersonKurzname this[int idx]
        {
            get
            {
                return this.Items[idx];
            }
            set
            {
                this.Items[idx] = value;
                if ((value != null))
                {
                    value.Parent = this;
                }
            }
        }

        /// <summary>
        /// Return true if no items are inconsistent (in a timerelated context).
        /// </summary>
        public virtual bool IsConsistent
        {
            get
            {
                return SddHelper.Consistent(this, "GueltigVon", "GueltigBis");
            }
        }

        /// <summary>
        /// Reference to the 1:n parent.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Browsable(false)]
        public virtual IDataObject Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
        }

        /// <summary>
        /// This method is overwritten, so that EndNew is called before the object is added. This is needed for concurrent validation of this object.
        /// See http://www.devx.com/vb2themax/Article/32175 for details.
        /// </summary>
        /// <param name="itemIndex">the index of the added item</param>
        public override void CancelNew(int itemIndex)
        {
            _cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }

        /// <summary>
        /// This method provides a simple way to undo adding a newly added item from the current collection.
        /// </summary>
        /// <param name="item">the item that is being added</param>
        public void CancelNew(HistoriePersonKurzname item)
        {
            this.CancelNew(base.IndexOf(item));
        }

        /// <summary>
        /// This method is overwritten, so that EndNew is called before the object is added. This is needed for concurrent validation of this object.
        /// See http://www.devx.com/vb2themax/Article/32175 for details.
        /// </summary>
        /// <param name="itemIndex">the index of the added item</param>
        public override void EndNew(int itemIndex)
        {
            // Call EndEdit on the Item
            base.EndNew(itemIndex);

            // Only do the initialisation if cancelNew has not been called on that item
            if (!_cancelNewHasBeenCalled)
            {
                if (itemIndex >= 0)
                {
                    if (this.Items[itemIndex].GetType().GetInterface("IEditableObject") != null)
                    {
                        this.Items[itemIndex].EndEdit();
                    }
                }
            }

            _cancelNewHasBeenCalled = false;
        }

        /// <summary>
        /// This method provides a simple way to confirmed the addition of the given item.
        /// </summary>
        /// <param name="item">the item that is being added</param>
        public void EndNew(HistoriePersonKurzname item)
        {
            this.EndNew(base.IndexOf(item));
        }


        /// <summary>
        /// Handles the InsertItem Event. Sets the Parent object and calls ManageObjectState.
        /// Note this Event is only raised when adding items, not when setting items!
        /// </summary>
        protected override void InsertItem(int index, HistoriePersonKurzname item)
        {
            _cancelNewHasBeenCalled = false;
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(AktionArt.Einfuegen, false);
        }


        /// <summary>
        /// Handles the RemoveItem Event. Calls ManageObjectState.
        /// </summary>
        /// <param name="index">The index of the item to be removed.</param>
        protected override void RemoveItem(int index)
        {
            this[index].ManageObjectState(AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }

        /// <summary>
        /// ApplySortCore must be overriden to disable Sorting for the BindingList.
        /// </summary>
        /// <param name="prop">The property to sort on</param>
        /// <param name="direction">The SortDirection</param>
        protected virtual void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDescription direction)
        {
        }

        /// <summary>
        /// RemoveSortCore must be overriden to disable Sorting for the BindingList.
        /// </summary>
        protected override void RemoveSortCore()
        {
        }

        /// <summary>
        /// Get the value of the current HistoriePersonKurzname depending on the requested date.
        /// </summary>
        /// <returns>Returns the value or null if no item was found.</returns>
        public virtual string GetValue(System.Nullable<DateTime> requestedDate)
        {
            return ((string)(SddHelper.GetValue(this, requestedDate, "GueltigVon", "GueltigBis", "Wert")));
        }

        /// <summary>
        /// Get the values of the current HistoriePersonKurzname which are valid at least a part of the requested period.
        /// </summary>
        /// <returns>Returns a list of valid values or null if no item was found.</returns>
        public virtual System.Collections.Generic.IList<string> GetValues(System.Nullable<DateTime> von, System.Nullable<DateTime> bis)
        {
            return ((System.Collections.Generic.IList<string>)(SddHelper.GetValues(this, von, bis, "GueltigVon", "GueltigBis", "Wert")));
        }

        /// <summary>
        /// Get one of the collections.
        /// </summary>
        /// <param name="key">The name of the collection.</param>
        /// <returns>Returns the IList or null if no item was found.</returns>
        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        /// <summary>
        /// Add one of the object collections.
        /// </summary>
        /// <param name="key">The name of the collection.</param>
        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }

                        /// <summary>
        /// Get the value of the current HistoriePersonKurzname depending on the current date.
        /// </summary>
        /// <returns>Returns the value or null if no item was found.</returns>
        public string GetValue()
        {
            return GetValue(DateTime.Now.Date);
        }

        /// <summary>
        /// Get the values of the current HistoriePersonKurzname which are valid today.
        /// </summary>
        /// <returns>Returns a list of valid values or null if no item was found.</returns>
        public System.Collections.Generic.IList<string> GetValues()
        {
            return GetValues(DateTime.Now.Date, DateTime.Now.Date);
        }
        public HistoriePersonKurznameCollection() : 
                base()
        {
            collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        }
    }
}
