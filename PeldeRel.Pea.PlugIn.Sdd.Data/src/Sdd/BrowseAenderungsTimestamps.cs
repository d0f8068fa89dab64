using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml;
using Torderel.Framework.Dataelements;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
using Torderel.Sdd.BusinessCore.Proxies;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {

/// <summary>
/// <para xml:lang="de">Container für Änderungstimestamps von Kontakten und Geschäftspartnern</para>
/// <para>Container for modification timestamps of contacts and business partners</para>
/// </summary>
[GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
[Serializable]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseAenderungsTimestamps", AnonymousType=true, Namespace="http://xml.torderel.de/SDD/Browse/v01_2")]
[TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
[XmlSerializerAssembly]
public class BrowseAenderungsTimestamps :
    IDataObject, INotifyPropertyChanged
{
    #region Private Fields
    private BrowseKontaktAenderungsTimestampCollection aenderungsTimestampKontaktField;
    private BrowseGeschaeftspartnerAenderungsTimestampCollection aenderungsTimestampGeschaeftspartnerField;
    #endregion //Private Fields

    private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();

    [XmlElement("AenderungsTimestampKontakt")]
    public BrowseKontaktAenderungsTimestampCollection AenderungsTimestampKontakt
    {
        get { return this.aenderungsTimestampKontaktField; }
        set
        {            
            this.aenderungsTimestampKontaktField = value;
            if (value != null)
                value.Parent = this;
        }
    }
    [XmlElement("AenderungsTimestampGeschaeftspartner")]
    public BrowseGeschaeftspartnerAenderungsTimestampCollection AenderungsTimestampGeschaeftspartner
    {
        get { return this.aenderungsTimestampGeschaeftspartnerField; }
        set
        {            
            this.aenderungsTimestampGeschaeftspartnerField = value;
            if (value != null)
                value.Parent = this;
        }
    }
    
    #region IDataObject implementation
    private IDataObject _parent;

    [Browsable(false)]
    [XmlIgnore]
    public virtual IDataObject Parent
    {
        get { return _parent; }
        set { _parent = value; }
    }
    #endregion

#region INotifyPropertyChanged implementation

    public event PropertyChangedEventHandler PropertyChanged;

    public virtual IList GetCollection(string key)
    {
        return SddHelper.GetCollection(this, collectionDictionary, key);
    }

    public virtual void AddCollection(string key, IList collection)
    {
        if (!collectionDictionary.ContainsKey(key))
            collectionDictionary.Add(key, collection);
    }

    public virtual void NotifyPropertyChanged(string info)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
    #endregion

}
} //namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd
