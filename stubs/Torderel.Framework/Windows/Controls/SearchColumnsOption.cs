// Stand-in for the vendor framework's choice of the columns a grid combo box looks typed text up in.
namespace Torderel.Framework.Windows.Controls
{
    public enum SearchColumnsOption
    {
        DisplayMember,
        AllVisible,
        FirstOnly,
    }
}
