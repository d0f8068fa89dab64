// Stand-in for the accounting program's posting interface (IRW External.Buchen): where the posting dialog moves in the receipt list.
namespace Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface
{
    public enum NavigationType
    {
        Previous,
        Next,
        PreviousPage,
        NextPage,
    }
}
