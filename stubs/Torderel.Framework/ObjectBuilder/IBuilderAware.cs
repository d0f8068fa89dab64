// Stand-in for the vendor framework's object builder: an object told when it has been built up and when it is torn down.
namespace Torderel.Framework.ObjectBuilder
{
    public interface IBuilderAware
    {
        void OnBuiltUp(string id);

        void OnTearingDown();
    }
}
