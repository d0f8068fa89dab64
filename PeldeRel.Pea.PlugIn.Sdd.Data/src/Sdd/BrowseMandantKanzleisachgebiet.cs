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
/// <para xml:lang="de">Einfacher Mandant</para>
/// <para>Simple client</para>
/// </summary>
[GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
[Serializable]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseMandantKanzleisachgebiet", Namespace="http://xml.torderel.de/SDD/Browse/v01_2")]
[TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
[XmlSerializerAssembly]
public class BrowseMandantKanzleisachgebiet :
    IDataObject, INotifyPropertyChanged
{
    #region Private Fields
    private string bezeichnungField;
    private string kurzbezeichnungField;
    private Guid kanzleiunternehmenIDField;
    private uint kanzleiunternehmenNummerField;
    private string kanzleiunternehmenBezeichnungField;
    private Guid idField;
    #endregion //Private Fields

    private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();

    public BrowseMandantKanzleisachgebiet()
    {
    }
    
    /// <summary>
    /// <para xml:lang="de">Bezeichnungsfeld für bspw. Name einer Person oder den Namen eines Unternehmens oder einer Behörde</para>
    /// <para>Designation field for example name of a person or the name of a company or an authority</para>
    /// </summary>
    [SddFieldInfo(ShortHandExpression="BEZ30", DeId="459", Description="Datenelement 459", Style=SddFieldStyleEnum.WriteAndAccepted)]
    [Dataelement(459, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [XmlElementAttribute(IsNullable = true)]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public string Bezeichnung
    {
        get { return this.bezeichnungField; }
        set { 
            if (value != Bezeichnung)
            {
                this.bezeichnungField = value;
                this.NotifyPropertyChanged("Bezeichnung");
            }
        }
    }
    /// <summary>
    /// <para xml:lang="de">Abkürzender Suchbegriff für schnelle Treffersuche</para>
    /// <para>Abbreviated search term for fast hit search</para>
    /// </summary>
    [SddFieldInfo(ShortHandExpression="KBEZ10", DeId="462", Description="Datenelement 462", Style=SddFieldStyleEnum.WriteAndAccepted)]
    [Dataelement(462, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public string Kurzbezeichnung
    {
        get { return this.kurzbezeichnungField; }
        set { 
            if (value != Kurzbezeichnung)
            {
                this.kurzbezeichnungField = value;
                this.NotifyPropertyChanged("Kurzbezeichnung");
            }
        }
    }
    /// <summary>
    /// <para xml:lang="de">Eindeutige Kanzlei-ID des Mandanten</para>
    /// <para>Unique firm ID of the client</para>
    /// </summary>
    [Browsable(false)]
    [XmlIgnoreAttribute]
    public bool KanzleiunternehmenIDSpecified {
        get { return this.KanzleiunternehmenID != System.Guid.Empty; }
        set {  }
    }
    /// <summary>
    /// <para xml:lang="de">Eindeutige Kanzlei-ID des Mandanten</para>
    /// <para>Unique firm ID of the client</para>
    /// </summary>
    [SddFieldInfo(ShortHandExpression="GUID", DeId="2358", Description="Datenelement 2358", Style=SddFieldStyleEnum.WriteAndAccepted)]
    [Dataelement(2358, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    public Guid KanzleiunternehmenID
    {
        get { return this.kanzleiunternehmenIDField; }
        set
        {            
            if (value != KanzleiunternehmenID)
            {
                this.kanzleiunternehmenIDField = value;
                this.NotifyPropertyChanged("KanzleiunternehmenID");
            }
            KanzleiunternehmenIDSpecified = true;
        }
    }
    [SddFieldInfo(ShortHandExpression="IDNR", DeId="243", Description="Datenelement 243", Style=SddFieldStyleEnum.Accepted)]
    [Dataelement(243, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public uint KanzleiunternehmenNummer
    {
        get { return this.kanzleiunternehmenNummerField; }
        set { 
            if (value != KanzleiunternehmenNummer)
            {
                this.kanzleiunternehmenNummerField = value;
                this.NotifyPropertyChanged("KanzleiunternehmenNummer");
            }
        }
    }
    [SddFieldInfo(ShortHandExpression="BEZ30", DeId="459", Description="Datenelement 459", Style=SddFieldStyleEnum.WriteAndAccepted)]
    [Dataelement(459, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public string KanzleiunternehmenBezeichnung
    {
        get { return this.kanzleiunternehmenBezeichnungField; }
        set { 
            if (value != KanzleiunternehmenBezeichnung)
            {
                this.kanzleiunternehmenBezeichnungField = value;
                this.NotifyPropertyChanged("KanzleiunternehmenBezeichnung");
            }
        }
    }
    /// <summary>
    /// <para xml:lang="de">eindeutige ID DE::SDD::KANZLEI::BROWSE::0.2</para>
    /// <para>Unique ID DE::SDD::KANZLEI::BROWSE::0.2</para>
    /// </summary>
    [Browsable(false)]
    [XmlIgnoreAttribute]
    public bool IDSpecified {
        get { return this.ID != System.Guid.Empty; }
        set {  }
    }
    /// <summary>
    /// <para xml:lang="de">eindeutige ID DE::SDD::KANZLEI::BROWSE::0.2</para>
    /// <para>Unique ID DE::SDD::KANZLEI::BROWSE::0.2</para>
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
