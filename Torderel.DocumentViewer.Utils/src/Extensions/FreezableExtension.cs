/*
 * Freezes a WPF Freezable when WPF allows it and returns the same instance either way, so the call
 * can sit inside an expression.
 */
using System.Windows;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class FreezableExtension
    {
        public static TFreezable TryFreeze<TFreezable>(this TFreezable freezable) where TFreezable: Freezable
        {
            if (freezable.CanFreeze)
            {
                freezable.Freeze();
            }

            return freezable;
        }
    }
}
