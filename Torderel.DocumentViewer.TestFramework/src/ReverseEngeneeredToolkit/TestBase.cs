/*
 * Gives each test class a fresh actions object of its chosen StoryActionBase subtype.
 */
namespace Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit
{
    /// <summary>
    /// base class for all unit test toolkit tests
    /// </summary>
    public class TestBase<T> where T : StoryActionBase, new()
    {
        public T Actions = new T();
    }
}
