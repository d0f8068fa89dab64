namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
    
    
    /// <summary>
    /// Represents a strongly typed collection of objects.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasisCollection")]
    public partial class BrowseKommunikationsverbindungBasisCollection : BindingList<PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasis>, IDataObject {
        
		
		private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;   
		
        /// <summary>
        /// Returns the type of the collection elements.
        /// </summary>
        public Type ElementType {
            get {
                return typeof(PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasis);
            }
        }
		
		/// <summary>
        /// Retrieves the item at the specified index.
		/// If the item is set to a not null value, the Parent property of the new element will be set to the current instance.
        /// </summary>
        /// <param name='idx' type='int'>Zero-based index of the element to get or set.</param>
        /// <returns>The element at the specified index.</returns>
        public new PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasis this[int idx] {
            get {
                return this.Items[idx];
            }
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
		public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent {
			get {
				return _parent;
			}
			set {
				_parent = value; 
				_parent.AddCollection(ElementType.ToString(), this);
			}
		}
		
		/// <summary>
        /// Retrieves the collection for the specified key.
        /// </summary>
		
		/// <param name='key' type='string'>The key for which the IList object should be retrieved.</param>
        public virtual System.Collections.IList GetCollection(string key) {
			return SddHelper.GetCollection(this, collectionDictionary, key);
		}
		
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
		
		/// <summary>
        /// Adds an IList instance to collection dictionary.
		/// This method is used only by the set accessor of the Parent property.
        /// </summary>
		/// <param name='key' type='string'>The key associated with the IList object.</param>
		/// <param name='collection' type='System.Collections.IList'>The IList object to be added.</param>        
		public virtual void AddCollection(string key, System.Collections.IList collection) {
			if (!collectionDictionary.ContainsKey(key)) {
				collectionDictionary.Add(key, collection);
			}
		}

		/// <summary>
		/// BrowseKommunikationsverbindungBasis Verwendungszweck (Kommunikationsart).
		/// Returns the first element which contains the specified Kommunikationsart.
		/// </summary>
		public PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasis GetKommunikationsverbindungVerwendungszweck(System.UInt16 KommunikationsverbindungVerwendungszweck) {
			for (int i = 0; i < this.Count; i++) {
                if (this[i].Verwendungszwecke != null) {
                    for (int y = 0; y < this[i].Verwendungszwecke.Count; y++) {
                        if ((KommunikationsverbindungVerwendungszweck == this[i].Verwendungszwecke[y].Art)) {
                            return this[i];
                        }
                    }
                }
			}
			return null;
        }

		/// <summary>
		/// Telefon.
		/// Returns the first element which contains the specified Kommunikationsart.
		/// </summary>
		public PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasis GetTelefon() {
			for (int i = 0; i < this.Count; i++) {
                if (this[i].Verwendungszwecke != null) {
                    for (int y = 0; y < this[i].Verwendungszwecke.Count; y++) {
                        if ((System.UInt16.Parse("1") == this[i].Verwendungszwecke[y].Art)) {
                            return this[i];
                        }
                    }
                }
			}
			return null;
        }

		/// <summary>
		/// EMail.
		/// Returns the first element which contains the specified Kommunikationsart.
		/// </summary>
		public PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasis GetEMail() {
			for (int i = 0; i < this.Count; i++) {
                if (this[i].Verwendungszwecke != null) {
                    for (int y = 0; y < this[i].Verwendungszwecke.Count; y++) {
                        if ((System.UInt16.Parse("2") == this[i].Verwendungszwecke[y].Art)) {
                            return this[i];
                        }
                    }
                }
			}
			return null;
        }

		/// <summary>
		/// Internet.
		/// Returns the first element which contains the specified Kommunikationsart.
		/// </summary>
		public PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasis GetInternet() {
			for (int i = 0; i < this.Count; i++) {
                if (this[i].Verwendungszwecke != null) {
                    for (int y = 0; y < this[i].Verwendungszwecke.Count; y++) {
                        if ((System.UInt16.Parse("3") == this[i].Verwendungszwecke[y].Art)) {
                            return this[i];
                        }
                    }
                }
			}
			return null;
        }

		/// <summary>
		/// Mobiltelefon.
		/// Returns the first element which contains the specified Kommunikationsart.
		/// </summary>
		public PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasis GetMobiltelefon() {
			for (int i = 0; i < this.Count; i++) {
                if (this[i].Verwendungszwecke != null) {
                    for (int y = 0; y < this[i].Verwendungszwecke.Count; y++) {
                        if ((System.UInt16.Parse("4") == this[i].Verwendungszwecke[y].Art)) {
                            return this[i];
                        }
                    }
                }
			}
			return null;
        }

		/// <summary>
		/// Fax.
		/// Returns the first element which contains the specified Kommunikationsart.
		/// </summary>
		public PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasis GetFax() {
			for (int i = 0; i < this.Count; i++) {
                if (this[i].Verwendungszwecke != null) {
                    for (int y = 0; y < this[i].Verwendungszwecke.Count; y++) {
                        if ((System.UInt16.Parse("5") == this[i].Verwendungszwecke[y].Art)) {
                            return this[i];
                        }
                    }
                }
			}
			return null;
        }

		/// <summary>
		/// Geschäftsleitungstelefon.
		/// Returns the first element which contains the specified Kommunikationsart.
		/// </summary>
		public PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKommunikationsverbindungBasis GetGeschäftsleitungstelefon() {
			for (int i = 0; i < this.Count; i++) {
                if (this[i].Verwendungszwecke != null) {
                    for (int y = 0; y < this[i].Verwendungszwecke.Count; y++) {
                        if ((System.UInt16.Parse("6") == this[i].Verwendungszwecke[y].Art)) {
                            return this[i];
                        }
                    }
                }
			}
			return null;
        }
	}
}
