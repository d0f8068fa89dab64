// Stand-in for the vendor framework's extender contract: asks an extender whether it extends the given object in a
// fresh extender context.
namespace Torderel.Framework.Extenders
{
    public static class ExtenderExtensions
    {
        public static bool CanExtend(this IExtender extender, object extendee) => extender.CanExtend(extendee, new ExtenderContext());
    }
}
