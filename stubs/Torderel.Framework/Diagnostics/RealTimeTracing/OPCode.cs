// Stand-in for the framework's real-time tracing code: domain, application, component, module and identifier.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public class OPCode
    {
        public OPCode(OPDomain domain, int application, int component, int module, int identifier, OPCodeTags tags = OPCodeTags.None)
        {
            Domain = domain;
            Application = application;
            Component = component;
            Module = module;
            Identifier = identifier;
            Tags = tags;
        }

        public OPDomain Domain { get; }
        public int Application { get; }
        public int Component { get; }
        public int Module { get; }
        public int Identifier { get; }
        public OPCodeTags Tags { get; }

        public TraceEvent TraceEvent(params object[] parameters)
        {
            return new TraceEvent(this, parameters);
        }

        public override string ToString()
        {
            return $"{Domain}.{Application}.{Component}.{Module}.{Identifier}";
        }
    }
}
