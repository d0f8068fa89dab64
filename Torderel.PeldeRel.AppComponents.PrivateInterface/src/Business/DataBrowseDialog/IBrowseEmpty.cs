/*
 * Marks the blank row a browse dialog shows when nothing (or too much) was found.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog
{
    public interface IBrowseEmpty
    {
    }
}
