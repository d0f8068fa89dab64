namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using Torderel.Framework.Validation;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    using System.Collections.Generic;

    [GeneratedCode("XsdGenerator", "1.1.0.0")]
    [ValidationKey("PeldeRel.Pea.PlugIn.Sdd.Data.HistorieGesellschafterProVertLiquidationserloesCollection")]
    [XmlType(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafterProVertLiquidationserloesCollection")]
    public class HistorieGesellschafterProVertLiquidationserloesCollection : BindingList<HistorieGesellschafterProVertLiquidationserloes>, IDataObject
    {
        #region Private Fields
        
        private bool _cancelNewHasBeenCalled;
        private IDataObject _parent;
        
        /// <summary>
        /// Verwaltet die Referenzen auf die Listen vom übergeordneten Objekt 
        /// mit Schlüssel und Wert.
        /// </summary>
        private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();
        
        #endregion //Private Fields
        
        #region Methods
        #region Overrides
        
        public System.Type ElementType
        {
            get {
                return typeof(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafterProVertLiquidationserloes);
            }
        }
        #endregion
        #region String Representation
        #endregion
        #region Properties
        
        public new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafterProVertLiquidationserloes this[int idx]
        {
            get
            {
                return this.Items[idx];
            }
            set
            {
                this.Items[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
            }
        }
        #region SDDHelper
        
        public virtual bool IsConsistent {
            get {
                return SddHelper.Consistent(this, "GueltigVon", "GueltigBis");
            }
        }
        
        [XmlIgnore()]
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
        #endregion //SDDHelper
        #endregion //Properties
        #region TraceState
        #endregion //TraceState
        #region Validation
        #endregion //Validation
        #region ConstraintValidation
        #endregion //ConstraintValidation
        #region Check Methods
        #endregion //Check Methods
        #endregion //Methods
        #region Base Overrides
        
        public override void CancelNew(int itemIndex)
        {
            _cancelNewHasBeenCalled = true;
            base.CancelNew(itemIndex);
        }
        
        public void CancelNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafterProVertLiquidationserloes item)
        {
            CancelNew(this.IndexOf(item));
        }
        
        public override void EndNew(int itemIndex)
        {
            base.EndNew(itemIndex);
            
            if (!_cancelNewHasBeenCalled && itemIndex >= 0 && Items[itemIndex].GetType().GetInterface("IEditableObject") != null)
            {
                Items[itemIndex].EndEdit();
            }
            
            _cancelNewHasBeenCalled = false;
        }
        
        public void EndNew(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafterProVertLiquidationserloes item)
        {
            EndNew(this.IndexOf(item));
        }
        
        protected override void InsertItem(int index, PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.HistorieGesellschafterProVertLiquidationserloes item)
        {
            _cancelNewHasBeenCalled = false;
            // Parent neu setzten damit der Mapping-Parent gesetzt wird ...
            item.Parent = this;
            base.InsertItem(index, item);
            item.ManageObjectState(AktionArt.Einfuegen, false);
        }
        
        protected override void RemoveItem(int index)
        {
            // Objekt zum Löschen markieren.
            this[index].ManageObjectState(AktionArt.Loeschen, false);
            base.RemoveItem(index);
        }
        
        protected virtual void ApplySortCore(PropertyDescriptor prop, ListSortDescription direction)
        {
        }
        
        protected override void RemoveSortCore()
        {
        }
        #endregion
        #region SDDHelper
        
        public virtual System.Nullable<decimal> GetValue(System.Nullable<System.DateTime> requestedDate)
        {
            return ((System.Nullable<decimal>)(SddHelper.GetValue(this, requestedDate, "GueltigVon", "GueltigBis", "Wert")));
        }
        
        public virtual System.Collections.Generic.IList<System.Nullable<decimal>> GetValues(System.Nullable<System.DateTime> von, System.Nullable<System.DateTime> bis)
        {
            return ((System.Collections.Generic.IList<System.Nullable<decimal>>)(SddHelper.GetValues(this, von, bis, "GueltigVon", "GueltigBis", "Wert")));
        }
        
        public virtual System.Collections.IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }
        
        public virtual void AddCollection(string key, System.Collections.IList collection)
        {
            if ((collectionDictionary.ContainsKey(key) == false))
            {
                collectionDictionary.Add(key, collection);
            }
        }
        
        public System.Nullable<decimal> GetValue()
        {
            return GetValue(System.DateTime.Now.Date);
        }
        
        public System.Collections.Generic.IList<System.Nullable<decimal>> GetValues()
        {
            return GetValues(System.DateTime.Now.Date, System.DateTime.Now.Date);
        }
        #endregion //SDDHelper
        #region ValueState
        #endregion //ValueState
    }
}
