// Stand-in for the field-exchange COM servers' interface (type library DFieldExchange: ProgIds
// TORDEREL.FieldExchange.IDVSMandant, KISUnternehmen, KISNiederlassung, KISKostenstelle, KISSachgebiet).
// Each member answers a return code; 0 is success.
namespace DFieldExchange
{
    public interface IDFieldExchange
    {
        int Login(string user, string password);

        int Browse(int modus, out string str);

        int Find(string pszClientId, int iClientAccess, string pszYear, int lYearAccess);

        int Mode(int modus);

        int ChangeIndex(int sort);

        int Filter(string filter);

        int Count(out int count);

        int GetTextValue(string fieldName, int[] array, out string textValue);

        int DeleteValue(string fieldName, int index, string value);
    }
}
