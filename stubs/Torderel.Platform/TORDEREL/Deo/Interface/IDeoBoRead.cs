// Stand-in for the DEO business-object reader: walk the rows of an executed statement.
namespace TORDEREL.Deo.Interface
{
    public interface IDeoBoRead
    {
        int GetCount();

        DeoBoError Move(DeoBoMove move, string[] autoCloseTableNames);

        DeoBoError GetValue(string fieldName, out object value);

        DeoBoError GetValue(string fieldName, out string value);
    }
}
