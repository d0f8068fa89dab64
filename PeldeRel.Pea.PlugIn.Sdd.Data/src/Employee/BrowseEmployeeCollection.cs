namespace PeldeRel.Pea.PlugIn.Sdd.Data.Employee
{
    using System.Xml.Serialization;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
    
    /// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.0.3306.26390")]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Employee.BrowseEmployeeCollection")]
	public partial class BrowseEmployeeCollection : System.ComponentModel.BindingList<PeldeRel.Pea.PlugIn.Sdd.Data.Employee.BrowseEmployee>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
    {
		/// <remarks/>
		public System.Type ElementType { get { return typeof(PeldeRel.Pea.PlugIn.Sdd.Data.Employee.BrowseEmployee); } }
		/// <remarks/>
        public new PeldeRel.Pea.PlugIn.Sdd.Data.Employee.BrowseEmployee this[int idx] { 
            get {
                return base.Items[idx] as PeldeRel.Pea.PlugIn.Sdd.Data.Employee.BrowseEmployee;
            }
            set {
                base[idx] = value; 
                if (value != null)
                    value.Parent = this;
            }
        }
		/// <summary>
		/// Referenz auf das direkt übergeordnete Objekt
		/// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent { 
			get { 
				return this._parent; 
			} 
			set {
				this._parent = value;
                // Kind muss, da es zu einer Kollektion gehört, dieser ebenfalls zugewiesen werden
                this._parent.AddCollection(ElementType.ToString(), this);
			} 
		}

		private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		
		/// <remarks/>
		public virtual IList GetCollection(string key) {
            return SddHelper.GetCollection(this, this.collectionDictionary, key);
		}

        /// <remarks/>
        public virtual void AddCollection(string key, IList collection) {
            if (!this.collectionDictionary.ContainsKey(key))
                this.collectionDictionary.Add(key, collection);
        }

		/// <remarks/>
		public BrowseEmployee GetByNummer(uint Nummer) 
		{
			for (int i = 0; i < this.Count; i++)
			{	
				if (Nummer == this[i].Nummer)
				{
					return this[i] as BrowseEmployee;
				}
			}
			return null;
		}
	}
}
