// Stands in for Saperion's UBI index field of a document definition (DDC): its name, field type and lookup table (the
// table's definition and the column the field takes from it).
namespace Com.Saperion.UBI
{
  public class DDCField
  {
    private readonly string _name;
    private readonly int    _fieldType;
    private readonly bool   _hasLookupTable;
    private readonly string _lookupTableDef;
    private readonly string _lookupTableField;

    public DDCField( string name, int fieldType, bool hasLookupTable, string lookupTableDef = null, string lookupTableField = null )
    {
      _name             = name;
      _fieldType        = fieldType;
      _hasLookupTable   = hasLookupTable;
      _lookupTableDef   = lookupTableDef ?? string.Empty;
      _lookupTableField = lookupTableField ?? string.Empty;
    }

    public string GetName() => _name;

    public int GetFieldType() => _fieldType;

    public bool GetHasLookupTable() => _hasLookupTable;

    public string GetLookupTableDef() => _lookupTableDef;

    public string GetLookupTableField() => _lookupTableField;
  }
}
