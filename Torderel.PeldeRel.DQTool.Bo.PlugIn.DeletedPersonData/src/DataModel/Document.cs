/*
 * Maps rows of the I_KAMMER index table to objects through LINQ to SQL attributes, with each
 * property backed by a private field named in its Storage setting. The DqToolPropertyItem
 * attributes tell the data-quality tool how each column is shown, grouped and edited. The system
 * columns come from IndexTable overrides, and the person columns hold the PERSON_ID reference that
 * the cleanser repairs.
 */
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.DataModel;

/// <summary>
/// The table name I_KAMMER is also the only DDCName that ProvideProposedData accepts, so both must
/// stay equal.
/// </summary>
[Table(Name = "I_KAMMER")]
public class Document : IndexTable
{
    /// <summary>
    /// LINQ to SQL reads and writes these fields directly through each Column's Storage name,
    /// bypassing the property setters.
    /// </summary>
    private string _xhdoc;
    private int _xxsysid;
    private string _uid;
    private string _personNumber;
    private string _personId;
    private string _personNotation;
    private string _personalNr;
    private string _personalName;
    private int _itemNumber;
    private int _sysIndexState;

    /// <summary>
    /// System columns are hidden from the modified view and kept out of the group key.
    /// </summary>
    [DqToolPropertyItem(DisplayName = "XHDOC", IsUsedForGroupKey = false, ShowInModifiedView = false,
        IsSystemColumn = true)]
    [Column(Name = "XHDOC", Storage = "_xhdoc", CanBeNull = true)]
    public override string Xhdoc
    {
        get { return _xhdoc; }
        set { _xhdoc = value; }
    }

    [DqToolPropertyItem(DisplayName = "XXSYSID", IsUsedForGroupKey = false, ShowInModifiedView = false,
        IsSystemColumn = true)]
    [Column(Name = "XXSYSID", Storage = "_xxsysid", CanBeNull = true)]
    public override int Xxsysid
    {
        get { return _xxsysid; }
        set { _xxsysid = value; }
    }

    [DqToolPropertyItem(DisplayName = "UID", IsUsedForGroupKey = false, ShowInModifiedView = false,
        IsSystemColumn = true)]
    [Column(Name = "UNIQUE_DOK_ID", Storage = "_uid", CanBeNull = true)]
    public override string Uid
    {
        get { return _uid; }
        set { _uid = value; }
    }

    /// <summary>
    /// The only property marked mandatory and user-modifiable; DisplayOrder 0 puts it first, and
    /// its column PERSON_KENNUMMER is also shown in the cleansing dropdown.
    /// </summary>
    [DqToolPropertyItem(DisplayName = "Personnummer:", IsUsedForGroupKey = true, ShowInModifiedView = true,
        IsMandantoryField = true, DisplayOrder = 0, IsModifialbeByUser = true)]
    [Column(Name = "PERSON_KENNUMMER", Storage = "_personNumber", CanBeNull = true)]
    public string PersonNumber
    {
        get { return _personNumber; }
        set { _personNumber = value; }
    }

    /// <summary>
    /// PERSON_ID is the column the cleanser sets as the value column, so a replacement person's ID
    /// lands here.
    /// </summary>
    [DqToolPropertyItem(DisplayName = "Personen-ID", IsUsedForGroupKey = true)]
    [Column(Name = "PERSON_ID", Storage = "_personId", CanBeNull = true)]
    public string PersonId
    {
        get { return _personId; }
        set { _personId = value; }
    }

    [DqToolPropertyItem(DisplayName = "Personenbezeichnung:", IsUsedForGroupKey = true, ShowInModifiedView = true)]
    [Column(Name = "PERSON_KURZNAME", Storage = "_personNotation", CanBeNull = true)]
    public string PersonNotation
    {
        get { return _personNotation; }
        set { _personNotation = value; }
    }

    /// <summary>
    /// PersonalNr and PersonalName have no display name and are excluded from the group key.
    /// </summary>
    [DqToolPropertyItem(IsUsedForGroupKey = false)]
    [Column(Name = "PERSONAL_NR", Storage = "_personalNr", CanBeNull = true)]
    public string PersonalNr
    {
        get { return _personalNr; }
        set { _personalNr = value; }
    }

    [DqToolPropertyItem(IsUsedForGroupKey = false)]
    [Column(Name = "PERSONAL_NAME", Storage = "_personalName", CanBeNull = true)]
    public string PersonalName
    {
        get { return _personalName; }
        set { _personalName = value; }
    }

    /// <summary>
    /// ItemNumber is stored in the DOKU_NR column.
    /// </summary>
    [DqToolPropertyItem(DisplayName = "Dokumentennummer", IsUsedForGroupKey = false, IsSystemColumn = true)]
    [Column(Name = "DOKU_NR", Storage = "_itemNumber", CanBeNull = true)]
    public override int ItemNumber
    {
        get { return _itemNumber; }
        set { _itemNumber = value; }
    }

    [DqToolPropertyItem(IsUsedForGroupKey = false, ShowInModifiedView = false, IsSystemColumn = true)]
    [Column(Name = "SYSINDEXSTATE", Storage = "_sysIndexState", CanBeNull = true)]
    public override int SysIndexState
    {
        get { return _sysIndexState; }
        set { _sysIndexState = value; }
    }
}
