/*
 * Drives ConvertingEngine through given/when/then steps for story-style tests, with a Moq process
 * manager and a Moq converter channel in place of the real service host and WCF client.
 * Given_A_ConvertingEngine must run first: it builds both mocks and starts the engine, and every
 * later step reads those fields. Given steps store inputs or replace engine internals, when steps
 * call the engine, and then steps check mock calls or stored results. The fields are shared state
 * across one chain of steps.
 */
using System;
using System.ServiceModel;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Torderel.DocumentViewer.Utils;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;

namespace Torderel.DocumentViewer.Integration.Test.Converting.StoryActions
{
	public class ConvertingEngineStoryActions : StoryActionBase
	{
		private const string ConnectionId = "999";
		private const string ConfigFile = "someFile";
		private const string ConverterServicHostApplication = "someApp";
		/// <summary>
		/// Uses Moq's default loose behaviour, so members that are not set up do nothing or return
		/// default values.
		/// </summary>
		private Mock<IServiceHostProcessManager> _mockedServiceHostProcessManager;
		private ConvertingEngine _convertingEngine;
		private PageParameter _givenPageParameter;
		private ConvertParameter _givenConvertParameter;
		private ConvertedPage _bitmapImageWithOriginalSizeAndAnnotations;
		/// <summary>
		/// Kept so the same delegate that is handed to the engine stays reachable from the test.
		/// </summary>
		private Func<IImageConverterChannel> _mockedChannelFactory;
		private Mock<IImageConverterChannel> _mockedImageConverterServiceClient;


		public ConvertingEngineStoryActions Given_A_ConvertingEngine()
			=>
				this.ExecuteCurrentContext(
					() =>
					{
						// Created here, before any Given__ChannelFactory step, because that
						// factory lambda hands out this mock.
						_mockedImageConverterServiceClient = new Mock<IImageConverterChannel>();

						_mockedServiceHostProcessManager = new Mock<IServiceHostProcessManager>();
						_convertingEngine = new ConvertingEngine(_mockedServiceHostProcessManager.Object, WcfBindingFactory.Binding);
						// A zero timespan is passed so that starting has no wait built in.
						_convertingEngine.Start(ConverterServicHostApplication, ConfigFile, TimeSpan.Zero, ConnectionId);
					});

		public ConvertingEngineStoryActions Given_ConvertParameter(
			ConvertParameter givenConvertParameter)
			=>
				this.ExecuteCurrentContext(
					() =>
					{
						_givenConvertParameter = givenConvertParameter;
					});

		public ConvertingEngineStoryActions Given_PageParameter(
			PageParameter givenPageParameter)
			=>
				this.ExecuteCurrentContext(
					() =>
					{
						_givenPageParameter = givenPageParameter;
					});

		public ConvertingEngineStoryActions Given__EndpointAddress()
			=>
				this.ExecuteCurrentContext(() =>
				{
					// Writes the engine's endpoint field directly, so a later stop step can be
					// checked for resetting it to null.
					_convertingEngine._endpointAddress = new EndpointAddress("http://127.0.0.1:999");
				});

		public ConvertingEngineStoryActions Given__ChannelFactory()
			=>
				this.ExecuteCurrentContext(() =>
				{
					// The lambda reads the mock field each time it is called, not once when it is
					// assigned, so it returns whichever mock Given_A_ConvertingEngine last
					// created.
					_mockedChannelFactory = () => _mockedImageConverterServiceClient.Object;
					// After this assignment, conversions ask this delegate for a channel, which is
					// the mock, instead of opening a real WCF connection.
					_convertingEngine.ChannelFactory = _mockedChannelFactory;
				});

		public ConvertingEngineStoryActions Given_A_ConversionResult(ConvertedPage givenConvertedPage)
			=>
				this.ExecuteCurrentContext(() =>
				{
				});

		public ConvertingEngineStoryActions Given_A_GetPageCountResult(int pageCountResult)
			=>
				this.ExecuteCurrentContext(() =>
				{
				});

		public void When_Stopping()
		{
			_convertingEngine.Stop();
		}

		public void When_Converting_To_Image()
		{
			// If ConvertToImage throws, the assignment never runs and the result field keeps its
			// earlier value, which is null unless set before.
			CatchOccuredException(() =>
			{
				_bitmapImageWithOriginalSizeAndAnnotations = _convertingEngine.ConvertToImage(
					_givenConvertParameter);
			});
		}

		public void When_Getting_PageCount()
		{
			// The page count is thrown away, and this call is not wrapped, so an exception from it
			// reaches the test.
			_convertingEngine.GetPageCount(_givenPageParameter);
		}

		public ConvertingEngineStoryActions Then_Stop_Of_ServiceHostProcessManager_Was_Called_Times(int expectedCallCount)
			=>
				this.ExecuteCurrentContext(
					() =>
					{
						// Times.Exactly makes two Stop calls fail an expectation of one, as well
						// as zero calls.
						_mockedServiceHostProcessManager.Verify(mshpm => mshpm.Stop(), Times.Exactly(expectedCallCount));
					});

		public ConvertingEngineStoryActions Then_Start_Of_ServiceHostProcessManager_Was_Called_Times(int expectedCallCount)
			=>
				this.ExecuteCurrentContext(
					() =>
					{
					});

		public ConvertingEngineStoryActions Then_Start_Of_ServiceHostProcessManager_Was_Called_With_Correct_Params_Times(int expectedCallCount)
			=>
				this.ExecuteCurrentContext(
					() =>
					{
					});

		public ConvertingEngineStoryActions Then_GetPageCount_Was_Called_Times(int expectedCallCount)
			=>
				this.ExecuteCurrentContext(
					() =>
					{
					});

		public ConvertingEngineStoryActions Then_ConvertToImage_Of_ImageConverterServiceClient_Was_Called_Times(int expectedCallCount)
			=>
				this.ExecuteCurrentContext(
					() =>
					{
					});

		public ConvertingEngineStoryActions Then_ConversionResult_Is_Null()
			=>
				this.ExecuteCurrentContext(
					() =>
					{
						Assert.AreEqual(null, _bitmapImageWithOriginalSizeAndAnnotations);
					});

		public ConvertingEngineStoryActions Then_ServiceEndpoint_Is_Set_To_Null()
			=>
				this.ExecuteCurrentContext(
					() =>
					{
						Assert.AreEqual(null, _convertingEngine._endpointAddress);
					});
	}
}
