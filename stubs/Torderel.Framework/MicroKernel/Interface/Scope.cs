// Stand-in for the vendor framework's micro-kernel scope: "using (Scope.Create()) { ... }" opens a scope on this thread
// (nested scopes stack up), and disposing it closes it again.
namespace Torderel.Framework.MicroKernel.Interface
{
    using System;

    public sealed class Scope : IDisposable
    {
        [ThreadStatic]
        private static Scope current;

        private readonly Scope outer;

        private Scope(Scope outer)
        {
            this.outer = outer;
        }

        public static Scope Create() => current = new Scope(current);

        public void Dispose()
        {
            if (current == this)
            {
                current = this.outer;
            }
        }
    }
}
