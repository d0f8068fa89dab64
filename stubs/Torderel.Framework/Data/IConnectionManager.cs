// Stand-in for the vendor framework's connection manager: managed SQL connections by key.
namespace Torderel.Framework.Data
{
    public interface IConnectionManager
    {
        bool ContainsKey(string key);

        ITorderelSqlConnection AddNew(ConnectionConfiguration connection);

        ITorderelSqlConnection Get(string key);

        void Remove(string key);
    }
}
