// Stand-in for the vendor framework's work-item constants. The parts import this namespace and use none of its members.
namespace Torderel.Framework.WorkItemModel.Constants
{
    public static class WorkItemConstants
    {
    }
}
