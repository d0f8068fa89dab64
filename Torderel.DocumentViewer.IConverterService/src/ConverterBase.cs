/*
 * Base of the single-file converters: a converter renders pages itself and opens the file for
 * batch use; the page count comes from that opened file.
 */
namespace Torderel.DocumentViewer.IConverterService
{
    public abstract class ConverterBase : IConverter
    {
        public abstract ConvertedPage ConvertToImage(ConvertParameter convertParameter);

        public abstract IPrintConverterDisposable ForBatchExecution(string filename);

        public virtual int GetPageCount(PageParameter pageParameter)
        {
            using (var printConverter = ForBatchExecution(pageParameter.FileName))
            {
                return printConverter.GetPageCount(pageParameter);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
