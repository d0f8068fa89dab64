// Stand-in for the vendor framework's base of op-code modules that number their codes themselves:
// "public static OPCode<MyModule> Step = Register(100);".
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public abstract class OPCodeModel
    {
        /// <summary>The code number of a module's op code; the field's type, OPCode&lt;TModule&gt;, names the module.</summary>
        protected static int Register(int code) => code;
    }
}
