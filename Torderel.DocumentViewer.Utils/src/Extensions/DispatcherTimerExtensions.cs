/*
 * Small DispatcherTimer helpers. Restart stops and starts the timer, so its full interval counts
 * again from now. Stopped halts a timer and returns it, for chained setup.
 */
using System.Windows.Threading;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class DispatcherTimerExtensions
    {
        public static void Restart(this DispatcherTimer dispatcherTimer)
        {
            dispatcherTimer.Stop();
            dispatcherTimer.Start();
        }

        public static DispatcherTimer Stopped(this DispatcherTimer dispatcherTimer)
        {
            dispatcherTimer.Stop();
            return dispatcherTimer;
        }
    }
}
