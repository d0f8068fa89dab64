// Stand-in for the vendor framework's grid: asks the owner of a search provider to read the data for a search text
// and answers the text the grid then filters by.
namespace Torderel.Framework.Windows.Controls
{
    public delegate string SimpleSearchReadDataEventHandler(object sender, string filterText);
}
