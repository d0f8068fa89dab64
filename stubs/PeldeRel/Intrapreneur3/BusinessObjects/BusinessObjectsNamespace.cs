// Stand-in for the new DMS's Intrapreneur3 business objects (namespace the migration imports).
namespace PeldeRel.Intrapreneur3.BusinessObjects
{
    public static class BusinessObjectsNamespace
    {
    }
}
