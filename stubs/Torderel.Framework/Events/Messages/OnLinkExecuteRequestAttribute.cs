// Stand-in for the vendor framework's link request subscription: marks a handler of the links (help links) a message
// shown by the framework asks to open.
namespace Torderel.Framework.Events.Messages
{
    using System;

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class OnLinkExecuteRequestAttribute : Attribute
    {
    }
}
