using System;
using System.Collections;

using System.Collections.Generic;
using System.Web;
using System.ComponentModel;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using System.Xml.Serialization;

namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider.PFB.Contract.Browse.V1_0
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    public class DateTimeCollection : BindingList<System.DateTime>, IDataObject
    {
        private IDataObject _parent;

        /// <summary>
        /// Liefert den Type der enthaltenen Element
        /// </summary>
        public Type ElementType
        {
            get
            {
                return typeof(System.DateTime);
            }
        }

        public new System.DateTime this[int idx]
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
        /// Übergeordnetes Objekt
        /// </summary>
        [XmlIgnore]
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

        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();

        public virtual IList GetCollection(string key)
        {
            return SddHelper.GetCollection(this, collectionDictionary, key);
        }

        public virtual void AddCollection(string key, IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
            {
                collectionDictionary.Add(key, collection);
            }
        }
    }
}
