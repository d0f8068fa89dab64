// Stand-in for Aspose.Words.Saving.SaveOptions.
namespace Aspose.Words.Saving
{
    public abstract class SaveOptions
    {
        /// <summary>
        /// Defaults to false, unlike Aspose.Words.
        /// </summary>
        public bool UpdateFields { get; set; }
        public bool UpdateLastSavedTimeProperty { get; set; }
        public PageSet PageSet { get; set; }
    }
}
