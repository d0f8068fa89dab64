namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0
{
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class InboundCommunicationCollection : System.ComponentModel.BindingList<InboundCommunication>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(InboundCommunication));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public InboundCommunication this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class PeriodCollection : System.ComponentModel.BindingList<Period>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(Period));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public Period this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class ContractPeriodCollection : System.ComponentModel.BindingList<ContractPeriod>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(ContractPeriod));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public ContractPeriod this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class OutboundCommunicationCollection : System.ComponentModel.BindingList<OutboundCommunication>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(OutboundCommunication));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public OutboundCommunication this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class SiteOfMailAdministrationCollection : System.ComponentModel.BindingList<SiteOfMailAdministration>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(SiteOfMailAdministration));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public SiteOfMailAdministration this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class DocumentTypeCollection : System.ComponentModel.BindingList<DocumentType>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(DocumentType));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public DocumentType this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class TaxTypeCollection : System.ComponentModel.BindingList<TaxType>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(TaxType));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public TaxType this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class InboundCommunicationTypeCollection : System.ComponentModel.BindingList<InboundCommunicationType>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(InboundCommunicationType));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public InboundCommunicationType this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class OutboundCommunicationTypeCollection : System.ComponentModel.BindingList<OutboundCommunicationType>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(OutboundCommunicationType));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public OutboundCommunicationType this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class PeriodTypeCollection : System.ComponentModel.BindingList<PeriodType>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(PeriodType));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public PeriodType this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class StateOfWorkCollection : System.ComponentModel.BindingList<StateOfWork>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(StateOfWork));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public StateOfWork this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class HolidayCollection : System.ComponentModel.BindingList<Holiday>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(Holiday));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public Holiday this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class AddresseeTypeCollection : System.ComponentModel.BindingList<AddresseeType>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(AddresseeType));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public AddresseeType this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class ProvisionalAssessmentItemCollection : System.ComponentModel.BindingList<ProvisionalAssessmentItem>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(ProvisionalAssessmentItem));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public ProvisionalAssessmentItem this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class MonthOfAssessmentCollection : System.ComponentModel.BindingList<MonthOfAssessment>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(MonthOfAssessment));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public MonthOfAssessment this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class PlaceHolderTaxTextCollection : System.ComponentModel.BindingList<PlaceHolderTaxText>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(PlaceHolderTaxText));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public PlaceHolderTaxText this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class OfficeOfficialNoticeCollection : System.ComponentModel.BindingList<OfficeOfficialNotice>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(OfficeOfficialNotice));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public OfficeOfficialNotice this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class OfficeFilingOfDocumentCollection : System.ComponentModel.BindingList<OfficeFilingOfDocument>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(OfficeFilingOfDocument));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public OfficeFilingOfDocument this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class OfficeOfficialNoticePositionCollection : System.ComponentModel.BindingList<OfficeOfficialNoticePosition>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(OfficeOfficialNoticePosition));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public OfficeOfficialNoticePosition this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
	
	/// <summary>
	/// BindingList derived class
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class UInt16Collection : System.ComponentModel.BindingList<ushort>, Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject
		{
		private System.Collections.Generic.Dictionary<string, System.Collections.IList> collectionDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.IList>();
        private Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject _parent;
		/// <summary>
		/// Type of an element within the collection
		/// </summary>
		public System.Type ElementType 
			{
			get
				{
				return (typeof(ushort));
				}
			}
		/// <summary>
		/// Get or set an element on index
		/// </summary>
		/// <param name="idx">Index of an element within the collection</param>
		/// <returns>Element of the collection's type</returns>
		public ushort this[int idx] 
			{
			get 
				{
				return this.Items[idx];
				}
			set 
				{
				base[idx] = value;
			}
		}
        /// <summary>
        /// Parent for the whole collection
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [System.ComponentModel.Browsable(false)]
        public virtual Torderel.Sdd.BusinessCore.Interfaces.DataObjects.IDataObject Parent
        {
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
            get
            {
                return _parent;
            }
        }
		/// <summary>
		/// Get a sub collection
		/// </summary>
		/// <param name="key">Name of the sub collection</param>
		/// <returns>Sub collection depending on name</returns>
		public virtual System.Collections.IList GetCollection(string key)
			{
			return SddHelper.GetCollection(this, collectionDictionary, key);
			}

		/// <summary>
		/// Add a collection
		/// </summary>
		/// <param name="key">Name of the collection to add</param>
		/// <param name="collection">Reference to the collection</param>
		public virtual void AddCollection(string key, System.Collections.IList collection)
			{
			if(!collectionDictionary.ContainsKey(key))
				{
				collectionDictionary.Add(key, collection);
				}
			}
		}
}
