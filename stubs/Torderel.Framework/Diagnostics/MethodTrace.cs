// Stand-in for the vendor framework's method trace: notes entry and, on Dispose, the exit with the return value.
namespace Torderel.Framework.Diagnostics
{
    using System;
    using System.Diagnostics;

    internal sealed class MethodTrace : IMethodTrace
    {
        [ThreadStatic]
        private static MethodTrace current;

        private readonly MethodTrace outer;
        private readonly Level level;
        private readonly string category;
        private readonly Stopwatch watch = Stopwatch.StartNew();
        private bool disposed;

        internal MethodTrace(Level level, string category, string methodName, object[] args)
        {
            this.level = level;
            this.category = category;
            this.MethodName = methodName;
            this.outer = current;
            current = this;
            if (Tracer.ShouldTrace(level))
            {
                Tracer.Write(level, category, "> " + methodName + "(" + (args == null ? string.Empty : string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString()))) + ")");
            }
        }

        internal static MethodTrace Current => current;

        public string MethodName { get; }

        private object returnValue;

        public object ReturnValue
        {
            get => this.returnValue;
            set
            {
                this.returnValue = value;
                this.HasReturnValue = true;
            }
        }

        public bool HasReturnValue { get; set; }

        public void SetMethodReturnValue(object returnValue) => this.ReturnValue = returnValue;

        public void SetReturnValue(object returnValue) => this.SetMethodReturnValue(returnValue);

        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;
            if (current == this)
            {
                current = this.outer;
            }

            if (Tracer.ShouldTrace(this.level))
            {
                Tracer.Write(this.level, this.category, "< " + this.MethodName + " = " + (this.ReturnValue ?? "void") + " (" + this.watch.ElapsedMilliseconds + " ms)");
            }
        }
    }
}
