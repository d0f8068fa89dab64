#region Using-Direktiven
using System;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using PeldeRel.Pea.PlugIn.Sdd.Data.Sdd;
#endregion

[assembly: CLSCompliant(true)]
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseBeziehungBasisCollection")]
    public class BrowseBeziehungBasisCollection : BindingList<BrowseBeziehungBasis>, IDataObject
    {
        private IDataObject _parent;
        
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();           

        public Type ElementType
        {
            get { return (typeof(BrowseBeziehungBasis)); }
        }

        public new BrowseBeziehungBasis this[int idx]
        {
            get { return Items[idx]; }
            set 
            {  
                base[idx] = value;
                if (value != null)
                {
                    value.Parent = this;
                }
            }
        }
    
    
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
