// Stands in for Saperion's UBI index field of a document definition (DDC): its name, field type and lookup table.
namespace Com.Saperion.UBI
{
  public class DDCField
  {
    private readonly string _name;
    private readonly int    _fieldType;
    private readonly bool   _hasLookupTable;

    public DDCField( string name, int fieldType, bool hasLookupTable )
    {
      _name           = name;
      _fieldType      = fieldType;
      _hasLookupTable = hasLookupTable;
    }

    public string GetName() => _name;

    public int GetFieldType() => _fieldType;

    public bool GetHasLookupTable() => _hasLookupTable;
  }
}
