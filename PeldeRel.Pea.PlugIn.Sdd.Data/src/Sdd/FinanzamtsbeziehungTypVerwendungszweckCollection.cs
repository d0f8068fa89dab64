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
    /// Dieser Typ überliefert einen allgemeinen Verwendungszweck für eine Finanzamt-Beziehung. Der Wert wird über die Systemvariablen als Verweis auf einen grundlegenden Wert (hier aus  x_torderel_de/GD/1/Definitionen.xsd in xLib) geregelt. (Stand September 2004)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [Torderel.Framework.Validation.ValidationKeyAttribute("PeldeRel.Pea.PlugIn.Sdd.Data.FinanzamtsbeziehungTypVerwendungszweckCollect" +
        "ion")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.FinanzamtsbeziehungTypVerwendungszweckCollect" +
        "ion")]
    public class FinanzamtsbeziehungTypVerwendungszweckCollection : System.ComponentModel.BindingList<PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.FinanzamtsbeziehungTypVerwendungszweck>, IDataObject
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
                return typeof(FinanzamtsbeziehungTypVerwendungszweck);
            }
        }

        /// <summary>
        /// Get or set the elements of the collection.
        /// </summary>
        new public FinanzamtsbeziehungTypVerwendungszweck this[int idx]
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
        public void CancelNew(FinanzamtsbeziehungTypVerwendungszweck item)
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
        public void EndNew(FinanzamtsbeziehungTypVerwendungszweck item)
        {
            this.EndNew(base.IndexOf(item));
        }


        /// <summary>
        /// Handles the InsertItem Event. Sets the Parent object and calls ManageObjectState.
        /// Note this Event is only raised when adding items, not when setting items!
        /// </summary>
        protected override void InsertItem(int index, FinanzamtsbeziehungTypVerwendungszweck item)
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
        protected override void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDirection direction)
        {
        }

        /// <summary>
        /// RemoveSortCore must be overriden to disable Sorting for the BindingList.
        /// </summary>
        protected override void RemoveSortCore()
        {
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
        /// Get the FinanzamtsbeziehungTypVerwendungszweck with the ID.  (Note: This method is only available because the attributes DoNotGenerateGetById and IsGlobal are not set to true!)
        /// </summary>
        /// <returns>Returns the item or null if no item was found.</returns>
        [Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodInfoAttribute(Style=default(Torderel.Sdd.BusinessCore.Interfaces.DataObjects.SddMethodStyleEnum), PrimaryKey="ID")]
        public FinanzamtsbeziehungTypVerwendungszweck GetByID(Guid ID)
        {
            for (int i = 0; (i < this.Count); i = (i + 1))
            {
                if ((ID == this[i].ID))
                {
                    return this[i];
                }
            }
            return null;
        }
        public FinanzamtsbeziehungTypVerwendungszweckCollection() : 
                base()
        {
            collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        }
    }
}
