// Stand-in for the DEO data-access layer: run one SQL statement on a named database.
namespace TORDEREL.Deo.Interface
{
    public interface IDeoDirectAccess
    {
        DeoDirectAccessError SetDBName(string databaseName);

        DeoDirectAccessError SetStatement(string statement);

        DeoDirectAccessError Execute(bool forUpdate, bool asynchronous);
    }
}
