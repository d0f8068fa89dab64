using System;
using System.Xml.Serialization;
using System.Collections;
using System.Xml.Schema;
using Torderel.Framework.Dataelements;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
using Torderel.Sdd.BusinessCore.Proxies;
using Torderel.Sdd.Data.ClientInterfaces;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
[GeneratedCodeAttribute("XsdGenerator", "1.1.0.0")]
[XmlTypeAttribute(TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseMandantCollection")]
public class BrowseMandantCollection : System.ComponentModel.BindingList<BrowseMandant>, IDataObject
{
    private IDataObject _parent;

    private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();

    public Type ElementType { get { return typeof(BrowseMandant); } }
    public new BrowseMandant this[int idx] 
    {
        get
        {
            return this.Items[idx];
        }
        set
        {
            base[idx] = value;
            if (value != null)
                value.Parent = this;
        }
    }

    [Browsable(false)]
    [XmlIgnore]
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
            collectionDictionary.Add(key, collection);
    }

    
	[SddMethodInfo(Style=SddMethodStyleEnum.Persistent, PrimaryKey="Nummer")]
	public BrowseMandant GetByNummer(UInt64 Nummer)
	{
        for (int i = 0; i < Count; i++)
        {
            if (Nummer == this[i].Nummer)
            {
                return this[i];
            }
        }
        return null;		
	}
	public BrowseMandant GetByID(System.Guid ID)
	{
        for (int i = 0; i < Count; i++)
        {
            if (ID == this[i].ID)
            {
                return this[i];
            }
        }
        return null;		
	}
}
} //namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
