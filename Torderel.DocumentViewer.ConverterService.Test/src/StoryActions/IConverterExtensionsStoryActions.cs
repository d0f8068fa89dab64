/*
 * Story actions for the converter extension guards on bitmap results. The Given steps store a
 * bitmap source or a raw bitmap pointer. Each When step runs one guard inside
 * CatchOccuredException so the test can assert on whether it threw.
 */
using System;
using System.Windows.Media.Imaging;
using Torderel.DocumentViewer.ConverterService.Extensions;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;

namespace Torderel.DocumentViewer.ConverterService.Test.StoryActions
{
    public class IConverterExtensionsStoryActions: StoryActionBase
    {
        private IConverter _mockedConverter;
        private BitmapSource _givenBitmapSource;
        private ConvertParameter _givenConvertParameter;
        /// <summary>
        /// An IntPtr field defaults to IntPtr.Zero, so a When step run without
        /// Given_A_BitmapPointer checks a zero pointer.
        /// </summary>
        private IntPtr _givenBitmapPointer;

        public IConverterExtensionsStoryActions Given_A_Converter()
        {
            return this.ExecuteCurrentContext(() => { _mockedConverter = (new Moq.Mock<IConverter>()).Object; });
        }

        public IConverterExtensionsStoryActions Given_A_BitmapSource(BitmapSource givenBitmapSource)
        {
            return this.ExecuteCurrentContext(() => { _givenBitmapSource = givenBitmapSource;});
        }
        
        public IConverterExtensionsStoryActions Given_A_ConvertParameter(ConvertParameter givenConvertParameter)
        {
            return this.ExecuteCurrentContext(() => { _givenConvertParameter = givenConvertParameter;});
        }
        
        public IConverterExtensionsStoryActions Given_A_BitmapPointer(IntPtr givenBitmapPointer)
        {
            return this.ExecuteCurrentContext(() => { _givenBitmapPointer = givenBitmapPointer;});
        }
        
        public  void When_Throwing_An_Exception_If_Bitmap_Is_Null()
        {
            // The guard is an extension method, so the call is made even when the stored
            // BitmapSource is null instead of failing at the call site.
            this.CatchOccuredException(() => { _givenBitmapSource.ThrowsAnExceptionIfBitmapIsNull(); });
        }
       
       public  void When_Throwing_An_Exception_If_No_BitmapPointer_Is_Available()
       {
           this.CatchOccuredException(() => { _givenBitmapPointer.ThrowsAnExceptionIfNoBitmapPointerIsAvailable(); });
       }
    }
}
