// Stand-in for Aspose.Words.Saving.PageRange.
namespace Aspose.Words.Saving
{
    public class PageRange
    {
        public PageRange(int from, int to)
        {
            From = from;
            To = to;
        }

        public int From { get; }
        public int To { get; }
    }
}
