// Stand-in for the framework's marker of classes that define real-time tracing codes.
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public interface IOPCodeDefinition
    {
    }
}
