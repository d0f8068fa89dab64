// Stand-in for the vendor framework's recognition manager (the new DMS client keeps a reference; it calls none of it).
namespace Torderel.Framework.Recognition
{
    public interface IRecognitionManager
    {
    }
}
