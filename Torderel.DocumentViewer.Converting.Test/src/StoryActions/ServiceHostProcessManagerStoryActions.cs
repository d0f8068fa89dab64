/*
 * Tests ServiceHostProcessManager using a mocked process adapter factory, a mocked process adapter
 * and a counting lambda in place of the file remover. The first Given step builds all of these
 * afresh. Later Given steps configure what the factory returns and what Start reports, and
 * When_Starting and When_Stopping drive the manager. The Then steps count factory, Start and Kill
 * calls and file removals. Given_An_ProcessFactory and
 * Given_A_Process_Build_From_The_ProcessFactory both need the first step to have run, because they
 * set up mocks it creates.
 */
using System;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using Moq.Language.Flow;

namespace Torderel.DocumentViewer.Converting.Test.StoryActions;

public class ServiceHostProcessManagerStoryActions : StoryActionBase
{
    #region Constants and Types

    private const string PathToLogFile = "someLogFile";

    private IServiceHostProcessManager _serviceHostProcessManager;
    private Mock<IProcessAdapter> _mockedProcessAdapter;
    private string _connectionId;

    private Action _mockedFileRemover;

    private Mock<IProcessAdapterFactory> _mockedProcessAdapterFactory;

    private string _applicationPath;
    private int _numberOfCallsToFileRemover;

    #endregion

    #region Methods

    public ServiceHostProcessManagerStoryActions Given_A_ServiceHostProcessManager_With_ApplicatonPath(string applicationPath)
    {
        return this.ExecuteCurrentContext(() =>
                                         {
                                             _applicationPath = applicationPath;
                                             _mockedProcessAdapter = new Mock<IProcessAdapter>();

                                             _numberOfCallsToFileRemover = 0;
                                             // Stands in for the file remover passed to Start.
                                             // Each call only increments the counter reset on the
                                             // line above, which Then_Files_Were_Deleted_Times
                                             // reads.
                                             _mockedFileRemover = () => _numberOfCallsToFileRemover++;

                                             _mockedProcessAdapterFactory = new Mock<IProcessAdapterFactory>();

                                             _serviceHostProcessManager = new ServiceHostProcessManager(_mockedProcessAdapterFactory.Object);
                                         });
    }

    public ServiceHostProcessManagerStoryActions Given_An_ProcessFactory()
    {
        // Without this setup the loose mock returns null from CreateNewFromPath. Returns captures
        // the adapter mock created by the first Given step, so that step must come first.
        return this.ExecuteCurrentContext(() => _mockedProcessAdapterFactory.Setup(factory => factory.CreateNewFromPath(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<string>(), It.IsAny<string>())).Returns(_mockedProcessAdapter.Object));
    }

    public ServiceHostProcessManagerStoryActions Given_A_Port(string connectionId)
    {
        return this.ExecuteCurrentContext(() => _connectionId = connectionId);
    }

    public ServiceHostProcessManagerStoryActions Given_A_Process_Build_From_The_ProcessFactory(bool givenProcessStartState)
    {
        // Sets what Start reports for any callback; if this step is skipped, the loose mock
        // returns false.
        return this.ExecuteCurrentContext(() => _mockedProcessAdapter.Setup(mpa => mpa.Start(It.IsAny<Action>())).Returns(givenProcessStartState));
    }

    public ServiceHostProcessManagerStoryActions When_Starting()
    {
        // Passes default(TimeSpan), which is zero, as the last argument.
        return this.ExecuteCurrentContext(() => CatchOccuredException(() =>
                                                                                    _serviceHostProcessManager.Start(_connectionId, _applicationPath, PathToLogFile, _mockedFileRemover, default(TimeSpan))));
    }

    public ServiceHostProcessManagerStoryActions When_Stopping()
    {
        return this.ExecuteCurrentContext(() => _serviceHostProcessManager.Stop());
    }

    public ServiceHostProcessManagerStoryActions Then_Start_Of_ProcessAdapter_Was_Called_Times(int expectedCallCount)
    {
        return this.ExecuteCurrentContext(() => _mockedProcessAdapter.Verify(mpa => mpa.Start(It.IsAny<Action>()), Times.Exactly(expectedCallCount)));
    }

    public ServiceHostProcessManagerStoryActions Then_Kill_Of_ProcessAdapter_Was_Called_Times(int expectedCallCount)
    {
        return this.ExecuteCurrentContext(() => _mockedProcessAdapter.Verify(mpa => mpa.Kill(), Times.Exactly(expectedCallCount)));
    }

    public ServiceHostProcessManagerStoryActions Then_ProcessFactory_Was_Called_Times(int expectedCallCount)
    {
        // Checks the manager's argument order. After Start("c1", "app.exe", ...), the factory must
        // have been asked for ("app.exe", "someLogFile", "c1", any string).
        return this.ExecuteCurrentContext(() => _mockedProcessAdapterFactory.Verify(mpa => mpa.CreateNewFromPath(_applicationPath, PathToLogFile, _connectionId, It.IsAny<string>()), Times.Exactly(expectedCallCount)));
    }

    public ServiceHostProcessManagerStoryActions Then_Files_Were_Deleted_Times(int expectedCallCount)
    {
        return this.ExecuteCurrentContext(() => Assert.AreEqual(expectedCallCount, _numberOfCallsToFileRemover));
    }
    #endregion
}
