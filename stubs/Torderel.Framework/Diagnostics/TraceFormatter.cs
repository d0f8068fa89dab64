// Stand-in for the vendor framework's default trace formatter: "yyyy-MM-dd HH:mm:ss.fff message".
namespace Torderel.Framework.Diagnostics
{
    using System;
    using System.Globalization;

    public class TraceFormatter : ITraceFormatter
    {
        public virtual string Format(string message) => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + message;
    }
}
