/*
 * Tests how ServiceClientExecutor runs a call against a channel proxy. The proxy is a Moq mock,
 * Given steps store the call and an optional before-call action, and When_Calling_Service hands
 * all three to CallService. Then steps count TestCall, Close and Abort on the mock, which shows
 * whether the executor closed the channel after the call or aborted it.
 * Given_An_ServiceClientExecuter must come first, since it creates both objects the other steps
 * use.
 */
using System;
using System.Linq.Expressions;
using System.ServiceModel;
using Torderel.DocumentViewer.TestFramework;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Moq;
using Assert = Microsoft.VisualStudio.TestTools.UnitTesting.Assert;

namespace Torderel.DocumentViewer.Converting.Test.StoryActions;

public class ServiceClientExecuterStoryActions : StoryActionBase
{
    #region Constants and Types

    /// <summary>
    /// A loose mock: unless a test sets them up, Close and Abort do nothing and TestCall returns 0.
    /// Every call is recorded for Verify.
    /// </summary>
    private Mock<IServiceClientProxySub> _mockedServiceClientProxy;
    private IServiceClientExecuter<IServiceClientProxySub> _serviceClientExecuter;

    private Func<IServiceClientProxySub, int> _givenServiceCall;

    /// <summary>
    /// Left null unless Given_A_BeforeCallingServiceAction runs, in which case CallService receives
    /// null.
    /// </summary>
    private Action<IServiceClientProxySub> _givenBeforeCallingServiceAction;

    #endregion

    #region Methods

    public ServiceClientExecuterStoryActions Given_An_ServiceClientExecuter()
    {
        return this.ExecuteCurrentContext(() =>
                                         {
                                             _mockedServiceClientProxy = new Mock<IServiceClientProxySub>();
                                             _serviceClientExecuter = new ServiceClientExecutor<IServiceClientProxySub>();
                                         });
    }

    public ServiceClientExecuterStoryActions Given_A_ServiceCall(Func<IServiceClientProxySub, int> givenServiceCall)
    {
        return this.ExecuteCurrentContext(() => _givenServiceCall = givenServiceCall);
    }

    public ServiceClientExecuterStoryActions Given_A_BeforeCallingServiceAction(Action<IServiceClientProxySub> givenBeforeCallingServiceAction)
    {
        return this.ExecuteCurrentContext(() => _givenBeforeCallingServiceAction = givenBeforeCallingServiceAction);
    }

    public void When_Calling_Service()
    {
        CatchOccuredException(() => _serviceClientExecuter.CallService(_mockedServiceClientProxy.Object, _givenServiceCall, _givenBeforeCallingServiceAction));
    }

    public ServiceClientExecuterStoryActions Then_TestCall_Of_ServiceClient_Was_Called_Times(int expectedCallCount)
    {
        // Times.Exactly(0) checks that the call never happened, and a wrong count throws
        // MockException.
        return this.ExecuteCurrentContext(() => _mockedServiceClientProxy.Verify(mscp => mscp.TestCall(), Times.Exactly(expectedCallCount)));
    }

    public ServiceClientExecuterStoryActions Then_Close_Of_ServiceClient_Was_Called_Times(int expectedCallCount)
    {
        return this.ExecuteCurrentContext(() => _mockedServiceClientProxy.Verify(mscp => mscp.Close(), Times.Exactly(expectedCallCount)));
    }

    public ServiceClientExecuterStoryActions Then_Abort_Of_ServiceClient_Was_Called_Times(int expectedCallCount)
    {
        return this.ExecuteCurrentContext(() => _mockedServiceClientProxy.Verify(mscp => mscp.Abort(), Times.Exactly(expectedCallCount)));
    }

    #endregion
}
