// Stand-in for the vendor framework's op code of an OPCodeModel module: the module's code number, written as
// "<module>.<code>", usable wherever an OPCode is.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public class OPCode<TModule> : OPCode
        where TModule : OPCodeModel
    {
        public OPCode(long code)
            : base(OPDomain.DQ, 0, 0, 0, code)
        {
        }

        public static implicit operator OPCode<TModule>(int code) => new OPCode<TModule>(code);

        public override string ToString() => typeof(TModule).Name + "." + this.Code;
    }
}
