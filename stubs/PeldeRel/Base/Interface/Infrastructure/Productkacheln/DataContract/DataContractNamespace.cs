// Stand-in for the new DMS's base interfaces (namespace the migration imports).
namespace PeldeRel.Base.Interface.Infrastructure.Productkacheln.DataContract
{
    public static class DataContractNamespace
    {
    }
}
