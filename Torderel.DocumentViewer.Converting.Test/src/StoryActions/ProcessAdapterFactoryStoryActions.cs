/*
 * Drives the real SynchronizedProcessAdapterFactory rather than a mock. A Given step stores an
 * executable path, and the When step asks the factory to create a process adapter from it.
 */
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;

namespace Torderel.DocumentViewer.Converting.Test.StoryActions;

public class ProcessAdapterFactoryStoryActions : StoryActionBase
{
    #region Constants and Types

    private string _givenProcessPath;

    private readonly IProcessAdapterFactory _processAdapterFactory;

    #endregion

    #region Constructors

    public ProcessAdapterFactoryStoryActions()
    {
        _processAdapterFactory = new SynchronizedProcessAdapterFactory();
    }

    #endregion

    #region Methods

    public ProcessAdapterFactoryStoryActions Given_A_Process_Path(string givenProcessPath)
    {
        return this.ExecuteCurrentContext(() => _givenProcessPath = givenProcessPath);
    }

    public void When_Creating_Instance_By_Path()
    {
        // Passes "1" in the position ServiceHostProcessManager fills with the log file path and
        // null in the last two, and discards the adapter.
        CatchOccuredException(() => _processAdapterFactory.CreateNewFromPath(_givenProcessPath, "1", null, null));
    }

    #endregion
}
