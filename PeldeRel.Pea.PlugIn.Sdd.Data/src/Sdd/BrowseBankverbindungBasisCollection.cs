using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    /// <summary>
    /// Represents a strongly typed collection of objects.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("XsdGenerator", "1.1.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBankverbindungBasisCollection")]
    public partial class BrowseBankverbindungBasisCollection : BindingList<BrowseBankverbindungBasis>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
    {
		
		private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;   
		
        /// <summary>
        /// Returns the type of the collection elements.
        /// </summary>
        public Type ElementType
        {
            get { return typeof(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBankverbindungBasis); }
        }
		
		/// <summary>
        /// Retrieves the item at the specified index.
		/// If the item is set to a not null value, the Parent property of the new element will be set to the current instance.
        /// </summary>
        /// <param name='idx' type='int'>Zero-based index of the element to get or set.</param>
        /// <returns>The element at the specified index.</returns>
        public new BrowseBankverbindungBasis this[int idx]
        {
            get { return this.Items[idx] ; }
			set { 
					base[idx] = value;
					if (value != null) value.Parent = this;
				}
        }
		
		/// <summary>
		/// Marked as <see cref="XmlIgnoreAttribute"/> so the property will not be serialized with the DTO.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
		{
			get { return _parent; }
			set 
			{ 
				_parent = value; 
				_parent.AddCollection(ElementType.ToString(), this);
			}
		}
		
		/// <summary>
        /// Retrieves the collection for the specified key.
        /// </summary>
		
		/// <param name='key' type='string'>The key for which the IList object should be retrieved.</param>
        public virtual System.Collections.IList GetCollection(string key)
		{
			return SddHelper.GetCollection(this, collectionDictionary, key);
		}
		
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary =
			new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
		
		/// <summary>
        /// Adds an IList instance to collection dictionary.
		/// This method is used only by the set accessor of the Parent property.
        /// </summary>
		/// <param name='key' type='string'>The key associated with the IList object.</param>
		/// <param name='collection' type='System.Collections.IList'>The IList object to be added.</param>        
		public virtual void AddCollection(string key, System.Collections.IList collection)
		{
			if (!collectionDictionary.ContainsKey(key))
				collectionDictionary.Add(key, collection);
		}

		/// <summary>
		/// BrowseBankverbindungBasis Verwendungszweck (Art der Bankverbindung).
		/// Returns the first element which contains the specified Art der Bankverbindung.
		/// </summary>
		public BrowseBankverbindungBasis GetBankverbindungVerwendungszweck(System.Byte BankverbindungVerwendungszweck)
		{
			for (int i = 0; i < this.Count; i++)
			{
                if (this[i].Verwendungszwecke != null)
                {
                    for (int y = 0; y < this[i].Verwendungszwecke.Count; y++)
                    {
                        if (BankverbindungVerwendungszweck == this[i].Verwendungszwecke[y].Art)
                        {
                            return this[i];
                        }
                    }
                }
			}
			return null;
        }

		/// <summary>
		/// Hauptbankverbindung.
		/// Returns the first element which contains the specified Art der Bankverbindung.
		/// </summary>
		public BrowseBankverbindungBasis GetHauptbankverbindung()
		{
			for (int i = 0; i < this.Count; i++)
			{
                if (this[i].Verwendungszwecke != null)
                {
                    for (int y = 0; y < this[i].Verwendungszwecke.Count; y++)
                    {
                        if (System.Byte.Parse("1") == this[i].Verwendungszwecke[y].Art)
                        {
                            return this[i];
                        }
                    }
                }
			}
			return null;
        }

		/// <summary>
		/// Bankkreditor _Debitorenkonto.
		/// Returns the first element which contains the specified Art der Bankverbindung.
		/// </summary>
		public BrowseBankverbindungBasis GetBankRechnungsschreibung()
		{
			for (int i = 0; i < this.Count; i++)
			{
                if (this[i].Verwendungszwecke != null)
                {
                    for (int y = 0; y < this[i].Verwendungszwecke.Count; y++)
                    {
                        if (System.Byte.Parse("2") == this[i].Verwendungszwecke[y].Art)
                        {
                            return this[i];
                        }
                    }
                }
			}
			return null;
        }
	}
}
