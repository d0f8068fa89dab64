namespace Torderel.PeldeRel.Shared.Interfaces
{
    /// <summary>Opens the help page of a DMS application for a help context.</summary>
    public interface IDmsHelpProviderService
    {
        /// <summary>Opens the help link of the context; false where there is none.</summary>
        bool ShowHelpInformation(DmsApplicationHelp application, string context);
    }
}
