// Stand-in for the workplace's services-server (LUE) client plug-in interface: browse the services table.
namespace Torderel.Arbeitsplatz.LeistungenServer.ClientPlugIn
{
    using System.Data;

    public interface ILUEClient
    {
        DataSet BrowseLeistungen(string whereClause);
    }
}
