// Stand-in for the workplace's browsing service (Torderel.Arbeitsplatz IEO): the data of a named browsing
// (a master-data list such as "DienstleistungsartenAuftragsarten") as a DataSet.
namespace Torderel.Arbeitsplatz.IEO.Browsings.Interface
{
    using System.Data;

    public interface IBrowsingsService
    {
        DataSet ReadBrowsingData(string browsingName);
    }
}
