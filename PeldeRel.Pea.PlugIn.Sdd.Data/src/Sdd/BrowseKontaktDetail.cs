using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using Torderel.Framework.Dataelements;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;
using Torderel.Sdd.BusinessCore.Interfaces.TypeDescription;
using Torderel.Sdd.BusinessCore.Proxies;

namespace PeldeRel.Pea.PlugIn.Sdd.Data.Sdd {
/// <summary>
/// <para xml:lang="de">Subtyp vom Kontakt. Detailinformationen je nach Organisationsstruktur.</para>
/// <para>Subtype of contact. Detailed information depending on the organizational structure.</para>
/// </summary>
[GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
[Serializable]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKontaktDetail", Namespace="http://xml.torderel.de/SDD/Browse/v01_2")]
[TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
[XmlSerializerAssembly]
public class BrowseKontaktDetail :
    IDataObject, INotifyPropertyChanged
{
    #region Private Fields
    private KontaktDetail kontaktField;
    private Guid idField;
    private byte statusField;
    private byte istEhekontaktField;
    #endregion //Private Fields

    private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();

    public BrowseKontaktDetail()
    {
        this.statusField = ((byte)(1));
        this.istEhekontaktField = ((byte)(0));
    }
    public KontaktDetail Kontakt
    {
        get { return this.kontaktField; }
        set
        {            
            this.kontaktField = value;
            if (value != null)
                value.Parent = this;
        }
    }
    [Browsable(false)]
    [XmlIgnoreAttribute]
    public bool IDSpecified {
        get { return this.ID != System.Guid.Empty; }
        set {  }
    }
    /// <summary>
    /// <para xml:lang="de">eindeutige ID DE::SDD::KANZLEI::BROWSE::0.2.0</para>
    /// <para>Unique ID DE::SDD::KANZLEI::BROWSE::0.2.0</para>
    /// </summary>
    [XmlAttributeAttribute]
    [SddFieldInfo(ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358", Style=SddFieldStyleEnum.Accepted)]
    [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public Guid ID
    {
        get { return this.idField; }
        set
        {            
            if (value != ID)
            {
                this.idField = value;
                this.NotifyPropertyChanged("ID");
            }
            IDSpecified = true;
        }
    }
    /// <summary>
    /// <para xml:lang="de">Status, Default 1 - Aktiv,  0 - Inaktiv</para>
    /// <para>Status, default 1 - active, 0 - inactive</para>
    /// </summary>
    [XmlAttributeAttribute]
    [SddFieldInfo(ShortHandExpression="MDTSTAT", DeId="2024", Description="Datenelement 2024", Style=SddFieldStyleEnum.Accepted)]
    [Dataelement(2024, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public byte Status
    {
        get { return this.statusField; }
        set { 
            if (value != Status)
            {
                this.statusField = value;
                this.NotifyPropertyChanged("Status");
            }
        }
    }
    /// <summary>
    /// <para xml:lang="de">Gibt an ob der Kontakt die Rolle eines Ehepartners besitzt.</para>
    /// <para>Indicates wether the contact has the role of a partner.</para>
    /// </summary>
    [XmlAttributeAttribute]
    [SddFieldInfo(ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328", Style=SddFieldStyleEnum.Accepted)]
    [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public byte IstEhekontakt
    {
        get { return this.istEhekontaktField; }
        set { 
            if (value != IstEhekontakt)
            {
                this.istEhekontaktField = value;
                this.NotifyPropertyChanged("IstEhekontakt");
            }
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
