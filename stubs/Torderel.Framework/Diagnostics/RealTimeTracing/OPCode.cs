// Stand-in for the vendor framework's RealTimeTracing: one operation code (domain, application, component, module, code).
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public class OPCode
    {
        public OPCode(OPDomain domain, long application, long component, long module, long code, OPCodeTags tags = OPCodeTags.None)
        {
            Domain = domain;
            Application = application;
            Component = component;
            Module = module;
            Code = code;
            Tags = tags;
        }

        public OPDomain Domain { get; }
        public long Application { get; }
        public long Component { get; }
        public long Module { get; }
        public long Code { get; }
        public OPCodeTags Tags { get; }

        public override string ToString()
        {
            return $"{Domain}.{Application}.{Component}.{Module}.{Code}";
        }
    }
}
