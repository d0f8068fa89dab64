// Stand-in for the vendor's helper library: why a recorder line is written (it leads the line's text).
namespace PeldeRel.HelperLibrary.Interface.Recorder.Implementation
{
    public enum Reasons
    {
        All,
        BusinessCritical,
        BusinessLogic,
        Cause,
        ConfigurationService,
        Contains,
        Core,
        Debug,
        Default,
        Error,
        External,
        Function,
        FunctionalProblem,
        Info,
        Infos,
        InterfaceCall,
        Length,
        Method,
        Misc,
        None,
        Part,
        Performance,
        StartEnd,
        Support,
        Trace,
        UICommand,
        UiInteraction,
        UsageUserInterface,
        Work,
        WorkItem,
    }
}
