// Stand-in for the vendor framework's event broker: the thread a subscription's handler runs on.
namespace Torderel.Framework.EventModel
{
    public enum ThreadOption
    {
        /// <summary>On the publisher's thread, before Fire returns.</summary>
        Publisher,
        /// <summary>On a thread-pool thread.</summary>
        BackgroundThread,
        /// <summary>The name some callers give BackgroundThread.</summary>
        Background = BackgroundThread,
        /// <summary>On the synchronization context (UI thread) current when the subscription was made; on the
        /// publisher's thread where there is none.</summary>
        UserInterface,
        Caller = Publisher,
        Main = UserInterface,
    }
}
