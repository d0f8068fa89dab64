namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;SddEditorKeys&quot;.
    /// </summary>
    public static class SddEditorKeys
    {
        #region Constants

        /// <summary>
        /// Torderel.Sdd.ActionCodes.OpenObject
        /// </summary>
        public const string ActionOpenObject = @"Torderel.Sdd.ActionCodes.OpenObject";
        
        /// <summary>
        /// Torderel.Sdd.ActionCodes.CreateObject
        /// </summary>
        public const string ActionCreateObject = @"Torderel.Sdd.ActionCodes.CreateObject";

        /// <summary>
        /// Torderel.Sdd.CallbackActionCodes.ObjectSaved
        /// </summary>
        public const string CallbackActionObjectSaved = @"Torderel.Sdd.CallbackActionCodes.ObjectSaved";

        /// <summary>
        /// Torderel.Sdd.CallbackActionCodes.InstanceShutDown
        /// </summary>
        public const string CallbackActionClosed = @"Torderel.Sdd.CallbackActionCodes.InstanceShutDown";

        /// <summary>
        /// Torderel.Sdd.CallbackActionCodes.ConnectionEstablished
        /// </summary>
        public const string CallbackActionOpened = @"Torderel.Sdd.CallbackActionCodes.ConnectionEstablished";

        /// <summary>
        /// SDD ID
        /// </summary>
        public const string GroupSddClientData = "SDDBaseClientData";

        /// <summary>
        /// EOB Id
        /// </summary>
        public const string GroupEoClientData = "EOBusinessClientData";

        /// <summary>
        /// Torderel.Sdd.Ui.Editsite.BestFittingPage
        /// </summary>
        public const string StartPageBestFitting = @"Torderel.Sdd.Ui.Editsite.BestFittingPage";

        /// <summary>
        /// Torderel.Sdd.Ui.Editsite.ClientDataPage
        /// </summary>
        public const string StartPageClientData = @"Torderel.Sdd.Ui.Editsite.ClientDataPage";

        /// <summary>
        /// Torderel.Sdd.Ui.Editsite.CompanyPage
        /// </summary>
        public const string StartPageCompany = @"Torderel.Sdd.Ui.Editsite.CompanyPage";

        /// <summary>
        /// Torderel.Sdd.Ui.Editsite.NaturalPersonPage
        /// </summary>
        public const string StartPageNaturalPerson = @"Torderel.Sdd.Ui.Editsite.NaturalPersonPage";

        #endregion
    }
}
