namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;WorkspaceKeys&quot;.
    /// </summary>
    public static class WorkspaceKeys
    {
        #region Constants

        /// <summary>
        /// Enumeration of WorkspaceKeys of enumeration valued property StateId (defined in "Torderel.Torderel.Framework.Interface.Workspaces")
        /// </summary>
        public const string SdiWorkspace = "PeldeRel.Dokumentekorb.SdiWorkspace";

        /// <summary>
        /// Enumeration of WorkspaceKeys of enumeration valued property StateId (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string ReferenceNumberBrowsingWorkspace = "Torderel.PeldeRel.DocTrayPlugIn.Workflow.Association.MasterData.ReferenceNumberBrowsingWorkspace";

        #endregion
    }
}
