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
/// <para xml:lang="de">Stammdatenelement Kontakt</para>
/// <para>Master data element contact</para>
/// </summary>
[GeneratedCodeAttribute("XsdGenerator", "1.1.0.1")]
[Serializable]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(TypeName = "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd.BrowseKontakt", Namespace="http://xml.torderel.de/SDD/Browse/v01_2")]
[TypeDescriptionProviderAttribute(typeof(SddHyperTypeDescriptionProvider))]
[XmlSerializerAssembly]
public class BrowseKontakt :
    IDataObject, INotifyPropertyChanged
{
    #region Private Fields
    private string bezeichnungField;
    private string kurznameField;
    private string aliasnameField;
    private byte typField;
    private byte istBetriebsstaetteField;
    private Nullable<DateTime> datumVonField;
    private bool datumVonFieldSpecified;
    private Nullable<DateTime> datumBisField;
    private bool datumBisFieldSpecified;
    private Guid idField;
    private byte statusField;
    private byte istEhekontaktField;
    private DateTime aenderungsTimestampField;
    #endregion //Private Fields

    private Dictionary<string, System.Collections.IList> collectionDictionary = new Dictionary<string, System.Collections.IList>();

    public BrowseKontakt()
    {
        this.statusField = ((byte)(1));
        this.istEhekontaktField = ((byte)(0));
    }
    /// <summary>
    /// <para xml:lang="de">der Name einer Person oder Firma</para>
    /// <para>the name of a person or company</para>
    /// </summary>
    [SddFieldInfo(ShortHandExpression="NAME", DeId="2750", Description="Datenelement 2750", Style=SddFieldStyleEnum.Accepted)]
    [Dataelement(2750, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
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
    /// <para xml:lang="de">Abkürzender Suchbegriff für schnelle Treffersuche -  nur für Personen verwendbar (Vorname - Name)</para>
    /// <para>Abbreviated search term for fast hit search - only for persons (first name - name)</para>
    /// </summary>
    [XmlElement(IsNullable = true)]
    [SddFieldInfo(ShortHandExpression="MDTKURZB", DeId="1044", Description="Datenelement 1044", Style=SddFieldStyleEnum.WriteAndAccepted)]
    [Dataelement(1044, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public string Kurzname
    {
        get { return this.kurznameField; }
        set { 
            if (value != Kurzname)
            {
                this.kurznameField = value;
                this.NotifyPropertyChanged("Kurzname");
            }
        }
    }
    /// <summary>
    /// <para xml:lang="de">Weiterführender Suchbegriff</para>
    /// <para>Advanced search term</para>
    /// </summary>
    [SddFieldInfo(ShortHandExpression="NAME", DeId="2750", Description="Datenelement 2750", Style=SddFieldStyleEnum.WriteAndAccepted)]
    [Dataelement(2750, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public string Aliasname
    {
        get { return this.aliasnameField; }
        set { 
            if (value != Aliasname)
            {
                this.aliasnameField = value;
                this.NotifyPropertyChanged("Aliasname");
            }
        }
    }
    /// <summary>
    /// <para xml:lang="de">Gibt an um welchen Typ es sich handelt: 1-natürliche Person,2-juristische Person,3-Behörden,4-Gruppe</para>
    /// <para>Specifies what type it is: 1-natural person, 2-legal person, 3-public authority, 4-group</para>
    /// </summary>
    [SddFieldInfo(ShortHandExpression="ADRTYPSDD", DeId="2709", Description="Datenelement 2709", Style=SddFieldStyleEnum.Accepted)]
    [Dataelement(2709, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public byte Typ
    {
        get { return this.typField; }
        set { 
            if (value != Typ)
            {
                this.typField = value;
                this.NotifyPropertyChanged("Typ");
            }
        }
    }
    /// <summary>
    /// <para xml:lang="de">Gibt an ob der Kontakt eine Betriebsstätte ist.</para>
    /// <para>Specifies whether the contact is a business premises.</para>
    /// </summary>
    [SddFieldInfo(ShortHandExpression="BOOL", DeId="2328", Description="Datenelement 2328", Style=SddFieldStyleEnum.Accepted)]
    [Dataelement(2328, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public byte IstBetriebsstaette
    {
        get { return this.istBetriebsstaetteField; }
        set { 
            if (value != IstBetriebsstaette)
            {
                this.istBetriebsstaetteField = value;
                this.NotifyPropertyChanged("IstBetriebsstaette");
            }
        }
    }
    /// <summary>
    /// <para xml:lang="de">das Datum von bzw erstmalig gültig (z.B. ewige Ruhe), für die Änderung muß ein neuer Datensatz angelegt werden</para>
    /// <para>the date from which it is first valid; a change requires a new record</para>
    /// </summary>
    [XmlElement(DataType="date", IsNullable = true)]
    [SddFieldInfo(ShortHandExpression="DAT", DeId="12", Description="Datenelement 12", Style=SddFieldStyleEnum.WriteAndAccepted)]
    [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public Nullable<DateTime> DatumVon
    {
        get { return this.datumVonField; }
        set { 
            if (value != DatumVon)
            {
                this.datumVonField = value;
                this.NotifyPropertyChanged("DatumVon");
            }
            DatumVonSpecified = true;
        }
    }
    /// <summary>
    /// <para xml:lang="de">das Datum bis ausschliesslich gültig (z.B. bis 30.11.2006), Änderungsgrund: umzug, namenswechsel, priv. Grund, keine weitere Aktivitaet auf DMS, dann wird der hier benannte Kontakt logisch auf "inaktiv" gesetzt (Status=0)</para>
    /// <para>the date until which it is valid, exclusive (e.g. until 30.11.2006); reasons for change: relocation, change of name, private reason, no further activity in the DMS; the contact is then logically set to "inactive" (Status = 0)</para>
    /// </summary>
    [XmlElement(DataType="date", IsNullable = true)]
    [SddFieldInfo(ShortHandExpression="DAT", DeId="12", Description="Datenelement 12", Style=SddFieldStyleEnum.WriteAndAccepted)]
    [Dataelement(12, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public Nullable<DateTime> DatumBis
    {
        get { return this.datumBisField; }
        set { 
            if (value != DatumBis)
            {
                this.datumBisField = value;
                this.NotifyPropertyChanged("DatumBis");
            }
            DatumBisSpecified = true;
        }
    }
    [XmlIgnoreAttribute]
    public bool DatumVonSpecified {
        get { return this.datumVonFieldSpecified; }
        set { this.datumVonFieldSpecified = value; }
    }
    [XmlIgnoreAttribute]
    public bool DatumBisSpecified {
        get { return this.datumBisFieldSpecified; }
        set { this.datumBisFieldSpecified = value; }
    }
    /// <summary>
    /// <para xml:lang="de">eindeutige ID DE::SDD::KANZLEI::BROWSE::AA.BB</para>
    /// <para>Unique ID DE::SDD::KANZLEI::BROWSE::AA.BB</para>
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
    /// <summary>
    /// <para xml:lang="de">Änderungstimestamp des Kontaktes</para>
    /// <para>Modification timestamp of contact</para>
    /// </summary>
    [XmlAttributeAttribute]
    [SddFieldInfo(ShortHandExpression="TIME_S", DeId="692", Description="Datenelement 692", Style=SddFieldStyleEnum.Accepted)]
    [Dataelement(692, "PeldeRel.Pea.PlugIn.Sdd.Data.Sdd")]
    [TypeConverterAttribute(typeof(DataelementValueTypeConverter))]
    public DateTime AenderungsTimestamp
    {
        get { return this.aenderungsTimestampField; }
        set { 
            if (value != AenderungsTimestamp)
            {
                this.aenderungsTimestampField = value;
                this.NotifyPropertyChanged("AenderungsTimestamp");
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
