// Stand-in for the vendor framework's real-time tracing operation code: domain, application, component, module and
// code number, written as "domain.application.component.module.code".
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    using System;
    using System.Globalization;

    public class OPCode : IEquatable<OPCode>
    {
        /// <summary>appSys is the application, appSubSys the component (the names 123's module passes them by).</summary>
        public OPCode(OPDomain domain, long appSys, long appSubSys, long module, long code, OPCodeTags tags = OPCodeTags.None)
        {
            this.Domain = domain;
            this.Application = appSys;
            this.Component = appSubSys;
            this.Module = module;
            this.Code = code;
            this.Tags = tags;
        }

        /// <summary>The form that names component, module (any enum of the caller's modules) and sub-module; the
        /// sub-module is kept in the module number's upper digits.</summary>
        public OPCode(OPDomain domain, long component, System.Enum module, OPSubModule submodule, long code, OPCodeTags tags = OPCodeTags.None)
            : this(domain, 0, component, System.Convert.ToInt64(module, CultureInfo.InvariantCulture) + ((long)submodule * 1000), code, tags)
        {
        }

        /// <summary>A code packed in 32 bits: domain, application, component, module and code 6 bits each from the top,
        /// then 2 bits of tags.</summary>
        public static OPCode FromUInt32(uint value)
            => new OPCode((OPDomain)((value >> 26) & 63), (value >> 20) & 63, (value >> 14) & 63, (value >> 8) & 63, (value >> 2) & 63, (OPCodeTags)(value & 3));

        public OPDomain Domain { get; }

        public long Application { get; }

        public long Component { get; }

        public long Module { get; }

        public long Code { get; }

        public long Identifier => this.Code;

        public OPCodeTags Tags { get; }

        /// <summary>Starts a timed trace event of this code; Done (or Dispose) writes its end.</summary>
        public TraceEvent TraceEvent(params object[] parameters) => new TraceEvent(this, parameters);

        public bool Equals(OPCode other) => other != null && other.ToString() == this.ToString();

        public override bool Equals(object obj) => this.Equals(obj as OPCode);

        public override int GetHashCode() => this.ToString().GetHashCode();

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}.{4}", this.Domain, this.Application, this.Component, this.Module, this.Code);
    }
}
