/*
 * Checks the start and stop life cycle of the service host process manager. A process factory and
 * a process adapter are supplied, and the tests count factory calls, Start, Kill and file
 * deletions. Start must build and start the process only once, however often it is called. Stop
 * must kill the process and delete files only after a successful start, and only once. A process
 * that cannot start must raise InvalidOperationException. Because the chained When steps in the
 * setup return the story actions, a first start or stop can be staged there before the action
 * under test.
 */
using System;
using Torderel.DocumentViewer.Converting.Test.StoryActions;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Converting.Test
{
    [TestClass]
    public class ServiceHostProcessManagerTest : TestBase<ServiceHostProcessManagerStoryActions>
    {
        /// <summary>
        /// Passed to Given_A_Port; the tests never read it back.
        /// </summary>
        private const string ConnectionId = "500";
        /// <summary>
        /// Handed to the manager as its application path; the tests never assert on it.
        /// </summary>
        private const string ApplicationPath = "pathToServieApplication";

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_ServiceHostProcess_Has_Not_Been_Started__ServiceHostProcess_Is_Started()
        {
            Actions.Given_A_ServiceHostProcessManager_With_ApplicatonPath(ApplicationPath)
                   .Given_A_Port(ConnectionId)
                   .Given_An_ProcessFactory()
                   .Given_A_Process_Build_From_The_ProcessFactory(true);

            Actions.When_Starting();

            Actions.Then_ProcessFactory_Was_Called_Times(1)
                   .Then_Start_Of_ProcessAdapter_Was_Called_Times(1)
                   .Then_Kill_Of_ProcessAdapter_Was_Called_Times(0)
                   .Then_Files_Were_Deleted_Times(0)
                   .Then_No_Exception_Is_Occured();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_ServicHostProcess_Was_Already_Started___Nothing_Happens_On_Second_Start()
        {
            Actions.Given_A_ServiceHostProcessManager_With_ApplicatonPath(ApplicationPath)
                   .Given_A_Port(ConnectionId)
                   .Given_An_ProcessFactory()
                   .Given_A_Process_Build_From_The_ProcessFactory(true)
                   .When_Starting();

            Actions.When_Starting();

            // All counts stay at one, which shows the second start neither rebuilds nor restarts
            // the process.
            Actions.Then_Start_Of_ProcessAdapter_Was_Called_Times(1)
                   .Then_ProcessFactory_Was_Called_Times(1)
                   .Then_Kill_Of_ProcessAdapter_Was_Called_Times(0)
                   .Then_Files_Were_Deleted_Times(0)
                   .Then_No_Exception_Is_Occured();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Process_Was_Created_That_Could_Not_Be_Started___An_Exception_Occurs()
        {
            Actions.Given_A_ServiceHostProcessManager_With_ApplicatonPath(ApplicationPath)
                   .Given_A_Port(ConnectionId)
                   .Given_An_ProcessFactory()
                   .Given_A_Process_Build_From_The_ProcessFactory(false);

            Actions.When_Starting();

            Actions.Then_An_Exception_Occurs_Of_Type<InvalidOperationException>();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_No_ProcessAdapter_Was_Started___Nothing_Happens()
        {
            Actions.Given_A_ServiceHostProcessManager_With_ApplicatonPath(ApplicationPath)
                   .Given_A_Port(ConnectionId)
                   .Given_An_ProcessFactory()
                   .Given_A_Process_Build_From_The_ProcessFactory(true);

            // Stop without a prior Start: nothing was created, so nothing may be killed or
            // deleted.
            Actions.When_Stopping();

            Actions.Then_Start_Of_ProcessAdapter_Was_Called_Times(0)
                   .Then_ProcessFactory_Was_Called_Times(0)
                   .Then_Kill_Of_ProcessAdapter_Was_Called_Times(0)
                   .Then_Files_Were_Deleted_Times(0)
                   .Then_No_Exception_Is_Occured();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_ServiceHostManager_Was_Started_And_Then_Stopped___Kill_Process_Was_Performed_Once()
        {
            Actions.Given_A_ServiceHostProcessManager_With_ApplicatonPath(ApplicationPath)
                   .Given_A_Port(ConnectionId)
                   .Given_An_ProcessFactory()
                   .Given_A_Process_Build_From_The_ProcessFactory(true)
                   .When_Starting();

            Actions.When_Stopping();

            // A single stop after a start kills the process and deletes files exactly once.
            Actions.Then_Start_Of_ProcessAdapter_Was_Called_Times(1)
                   .Then_ProcessFactory_Was_Called_Times(1)
                   .Then_Kill_Of_ProcessAdapter_Was_Called_Times(1)
                   .Then_Files_Were_Deleted_Times(1)
                   .Then_No_Exception_Is_Occured();
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_ServiceHostManager_Was_Started_And_Then_Stopped_And_Stopped_Again___Nothing_Happens_On_Second_Stop()
        {
            Actions.Given_A_ServiceHostProcessManager_With_ApplicatonPath(ApplicationPath)
                   .Given_A_Port(ConnectionId)
                   .Given_An_ProcessFactory()
                   .Given_A_Process_Build_From_The_ProcessFactory(true)
                   .When_Starting()
                   .When_Stopping();

            // A second stop must not kill or delete again; every count stays at one.
            Actions.When_Stopping();

            Actions.Then_Start_Of_ProcessAdapter_Was_Called_Times(1)
                   .Then_ProcessFactory_Was_Called_Times(1)
                   .Then_Kill_Of_ProcessAdapter_Was_Called_Times(1)
                   .Then_Files_Were_Deleted_Times(1)
                   .Then_No_Exception_Is_Occured();
        }
    }
}
