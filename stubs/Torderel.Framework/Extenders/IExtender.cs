// Stand-in for the vendor framework's extender contract: an object that adds behaviour to an extendee (a presentation) it accepts.
namespace Torderel.Framework.Extenders
{
    public interface IExtender
    {
        /// <summary>Whether this extender extends the given object.</summary>
        bool CanExtend(object extendee, IExtenderContext extenderContext);

        bool IsActive { get; set; }
    }
}
