// Stand-in for the vendor's helper library: locks shared by the callers that build objects lazily.
namespace PeldeRel.HelperLibrary.Interface
{
    public static class LockObjects
    {
        /// <summary>Held while an object is resolved through the object builder (passed by ref to LazyInitializer).</summary>
        public static object DflObjectBuilderLock = new object();
    }
}
