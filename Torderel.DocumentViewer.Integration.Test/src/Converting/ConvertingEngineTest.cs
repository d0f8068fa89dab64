/*
 * Runs story-style tests on the converting engine through ConvertingEngineStoryActions. Given
 * steps set up the engine, endpoint address, channel factory and stubbed service results. A When
 * step runs one operation, and Then steps check the calls on the service client and the host
 * process manager. Stopping must call Stop once and clear the endpoint. Page-count and conversion
 * requests must call Start twice and never Stop. Null or empty JPEG bytes must leave the
 * conversion result null.
 */
using System.Diagnostics;
using Torderel.DocumentViewer.Integration.Test.Converting.StoryActions;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Integration.Test.Converting
{
    /// <summary>
    /// Actions comes from TestBase and is the fluent object that each Given and Then step returns,
    /// which lets the steps chain.
    /// </summary>
    [TestClass]
    public class ConvertingEngineTest : TestBase<ConvertingEngineStoryActions>
    {
        [TestMethod]
        public void If_Stopping_ConvertingEngine___Stop_Of_ServiceHostProcessManager_Was_Called()
        {
            Actions.Given_A_ConvertingEngine()
                   .Given__EndpointAddress()
                   .Given__ChannelFactory();

            Actions.When_Stopping();

            // After a stop, the engine must also drop its service endpoint, not only stop the host
            // process.
            Actions.Then_Stop_Of_ServiceHostProcessManager_Was_Called_Times(1)
                   .Then_ServiceEndpoint_Is_Set_To_Null();
        }

        [TestMethod]
        public void If_Requesting_PageCount___GetPageCount_Of_ImageConverterServiceClient_Was_Called_And_ServiceHostProcess_Is_Not_Stopped()
        {
            // A page count of 4 is stubbed, but the test checks only the call counts, not the
            // returned value.
            Actions.Given_A_ConvertingEngine()
                   .Given_A_GetPageCountResult(4)
                   .Given_PageParameter(new IConverterService.PageParameter())
                   .Given__EndpointAddress()
                   .Given__ChannelFactory();

            Actions.When_Getting_PageCount();

            // The host process must be started twice and left running after the request.
            Actions.Then_GetPageCount_Was_Called_Times(1)
                   .Then_Start_Of_ServiceHostProcessManager_Was_Called_Times(2)
                   .Then_Stop_Of_ServiceHostProcessManager_Was_Called_Times(0);
        }

        [TestMethod]
        public void If_Converting_A_Image_To_Jpeg___ConvertToImage_Of_ImageConverterServiceClient_Was_Called_And_Service_Is_Not_Stopped()
        {
#if LAUNCH_DEBUGGER
            Debugger.Launch();
#endif
            // A ConvertParameter with an empty PageParameter, which is enough for the stubbed
            // conversion call.
            var convertParameter = new IConverterService.ConvertParameter
                                   {
                                       PageParameter = new IConverterService.PageParameter()
                                   };
            // The stubbed result holds the real JPEG bytes of the test image, so this is the
            // non-empty image path.
            Actions.Given_A_ConvertingEngine()
                   .Given_A_ConversionResult(ConversionResultStubGenerator.CreateInstance())
                   .Given__EndpointAddress()
                   .Given__ChannelFactory()
                   .Given_ConvertParameter(convertParameter);

            Actions.When_Converting_To_Image();

            Actions.Then_ConvertToImage_Of_ImageConverterServiceClient_Was_Called_Times(1)
                   .Then_Start_Of_ServiceHostProcessManager_Was_Called_Times(2)
                   .Then_Stop_Of_ServiceHostProcessManager_Was_Called_Times(0);
        }

        [TestMethod]
        public void If_Converting_A_Image_To_Image_And_ApplicationPath_Is_Set_After_Converting_Engine_Is_Created__Start_Process_Is_Started()
        {
            var convertParameter = new IConverterService.ConvertParameter
                                   {
                                       PageParameter = new IConverterService.PageParameter()
                                   };
            Actions.Given_A_ConvertingEngine()
                   .Given_A_ConversionResult(ConversionResultStubGenerator.CreateInstance())
                   .Given__EndpointAddress()
                   .Given__ChannelFactory()
                   .Given_ConvertParameter(convertParameter);

            Actions.When_Converting_To_Image();

            // Same flow as the previous test, but the Start calls must also have been made with
            // the expected parameters.
            Actions.Then_ConvertToImage_Of_ImageConverterServiceClient_Was_Called_Times(1)
                   .Then_Stop_Of_ServiceHostProcessManager_Was_Called_Times(0)
                   .Then_Start_Of_ServiceHostProcessManager_Was_Called_With_Correct_Params_Times(2);
        }

        [TestMethod]
        public void If_Converting_A_Image_To_Image_When_BinaryJpegImage_IsNull___No_Bitmap_Is_Available()
        {
            var convertParameter = new IConverterService.ConvertParameter
                                   {
                                       PageParameter = new IConverterService.PageParameter()
                                   };
            // The service returns a page whose JpegBytes is null.
            Actions.Given_A_ConvertingEngine()
                   .Given__EndpointAddress()
                   .Given__ChannelFactory()
                   .Given_ConvertParameter(convertParameter)
                   .Given_A_ConversionResult(new IConverterService.ConvertedPage { JpegBytes = null });

            Actions.When_Converting_To_Image();

            // The service call and the process handling still happen as usual; only the conversion
            // result ends up null.
            Actions.Then_ConvertToImage_Of_ImageConverterServiceClient_Was_Called_Times(1)
                   .Then_Start_Of_ServiceHostProcessManager_Was_Called_Times(2)
                   .Then_Stop_Of_ServiceHostProcessManager_Was_Called_Times(0)
                   .Then_ConversionResult_Is_Null();
        }

        [TestMethod]
        public void If_Converting_A_Image_To_Image_When_BinaryJpegImage_IsEmpty___No_Bitmap_Is_Available()
        {
            var convertParameter = new IConverterService.ConvertParameter
                                   {
                                       PageParameter = new IConverterService.PageParameter()
                                   };
            // CreateInstance(0) returns an empty byte array, which must be treated like null and
            // give no result.
            Actions.Given_A_ConvertingEngine()
                   .Given__EndpointAddress()
                   .Given__ChannelFactory()
                   .Given_ConvertParameter(convertParameter)
                   .Given_A_ConversionResult(ConversionResultStubGenerator.CreateInstance(0));

            Actions.When_Converting_To_Image();

            Actions.Then_ConvertToImage_Of_ImageConverterServiceClient_Was_Called_Times(1)
                   .Then_Start_Of_ServiceHostProcessManager_Was_Called_Times(2)
                   .Then_Stop_Of_ServiceHostProcessManager_Was_Called_Times(0)
                   .Then_ConversionResult_Is_Null();
        }
    }
}
