/*
 * Checks the service client executer, which runs a before-call action and then a service call on a
 * client. The tests then count how often the mocked client's TestCall, Close and Abort ran. When
 * both delegates complete, the client is closed once. When either delegate throws, the client is
 * aborted once and the exception still reaches the caller. A null delegate of either kind raises
 * ArgumentNullException.
 */
using System;
using Torderel.DocumentViewer.Converting.Test.StoryActions;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Torderel.DocumentViewer.TestFramework;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Converting.Test
{
    [TestClass]
    public class ServiceClientExecuterTest : TestBase<ServiceClientExecuterStoryActions>
    {
        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Calling_A_Method_Of_A_ServiceClient___ServiceClientCall_Is_Executed_And_Client_Is_Closed()
        {
            Actions.Given_An_ServiceClientExecuter()
                   .Given_A_ServiceCall(scc => scc.TestCall())
                   .Given_A_BeforeCallingServiceAction(scc => { });

            Actions.When_Calling_Service();

            Actions.Then_TestCall_Of_ServiceClient_Was_Called_Times(1)
                   .Then_Close_Of_ServiceClient_Was_Called_Times(1);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Calling_A_Method_Of_A_ServiceClient_And_An_Exception_Occurs_In_BeforeServiceCallClientAction___ServiceClientCall_Is_Not_Executed_And_Client_Is_Closed()
        {
            Actions.Given_An_ServiceClientExecuter()
                   .Given_A_ServiceCall(scc => scc.TestCall())
                   .Given_A_BeforeCallingServiceAction(scc => { throw new ArgumentException("Test Exception"); });

            Actions.When_Calling_Service();

            Actions.Then_TestCall_Of_ServiceClient_Was_Called_Times(0)
                   .Then_Abort_Of_ServiceClient_Was_Called_Times(1)
                   .Then_An_Exception_Occurs_Of_Type<ArgumentException>();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Calling_A_Method_Of_A_ServiceClient_And_When_Calling_ServiceClient_An_Exception_Occurs___ServiceClientCall_Is_Not_Executed_And_Client_Is_Closed()
        {
            Actions.Given_An_ServiceClientExecuter()
                   .Given_A_ServiceCall(scc => { throw new ArgumentException("Test Exception"); })
                   .Given_A_BeforeCallingServiceAction(scc => { });

            Actions.When_Calling_Service();

            Actions.Then_TestCall_Of_ServiceClient_Was_Called_Times(0)
                  .Then_Abort_Of_ServiceClient_Was_Called_Times(1)
                  .Then_An_Exception_Occurs_Of_Type<ArgumentException>();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Calling_A_Method_Of_A_ServiceClient_With_NullReferenced_ServiceCall___An_Exception_Occurs()
        {
            Actions.Given_An_ServiceClientExecuter()
                   .Given_A_ServiceCall(null)
                   .Given_A_BeforeCallingServiceAction(scc => { });

            Actions.When_Calling_Service();

            Actions.Then_An_Exception_Occurs_Of_Type<ArgumentNullException>();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Calling_A_Method_Of_A_ServiceClient_With_NullReferenced_BeforeCallingServiceClientAction___An_Exception_Occurs()
        {
            Actions.Given_An_ServiceClientExecuter()
                   .Given_A_ServiceCall(scc => scc.TestCall())
                   .Given_A_BeforeCallingServiceAction(null);

            Actions.When_Calling_Service();

            Actions.Then_An_Exception_Occurs_Of_Type<ArgumentNullException>();
        }
    }
}
