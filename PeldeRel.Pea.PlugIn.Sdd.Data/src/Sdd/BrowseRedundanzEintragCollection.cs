namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;

    [GeneratedCode("XsdGenerator", "1.1.0.0")]
    [XmlType(TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseRedundanzEintragCollection")]
    public class BrowseRedundanzEintragCollection : BindingList<BrowseRedundanzEintrag>, IDataObject
    {
        private Dictionary<string, IList> collectionDictionary = new Dictionary<string, IList>();
        private IDataObject _parent;

        public virtual IList GetCollection(string key) =>
            SddHelper.GetCollection(this, collectionDictionary, key);

        public virtual void AddCollection(string key, IList collection)
        {
            if (!collectionDictionary.ContainsKey(key))
                collectionDictionary.Add(key, collection);
        }

        [XmlIgnore, Browsable(false)]
        public virtual IDataObject Parent
        {
            get => _parent;
            set
            {
                _parent = value;
                _parent.AddCollection(ElementType.ToString(), this);
            }
        }

        public Type ElementType => typeof(BrowseRedundanzEintrag);

        public BrowseRedundanzEintrag this[int idx]
        {
            get => base.Items[idx];
            set
            {
                base[idx] = value;
                if (value != null) value.Parent = this;
            }
        }
    }
}
