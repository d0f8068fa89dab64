/*
 * Names workspaces for the wizard: three dialogs, the area-names configuration, and a family of
 * list workspaces. Each list name extends the Default value by one more segment, so each list kind
 * gets its own workspace. Examples are the ACL, document-error and defect-media lists.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class WorkspaceKeys
    {
        public const string MigrationExpertConfiguration = "PeldeRel.Migration.WorkspaceKeys.MigrationExpertConfiguration";
        public const string ActivatePeldeRelGroup = "PeldeRel.Migration.WorkspaceKeys.ActivatePeldeRelGroup";
        public const string CheckMigration = "PeldeRel.Migration.WorkspaceKeys.CheckMigration";

        public const string AreaNamesConfiguration = "PeldeRel.Migration.WorkspaceKeys.AreaNamesConfiguration";

       public static class ListMicropart
        {
            /// <summary>
            /// Default is the bare prefix that the other list keys extend. Appending .ArpAcl to it
            /// gives the ArpAcl value, for example.
            /// </summary>
            public const string Default = "PeldeRel.Migration.WorkspaceKeys.ListMicropart";
            public const string ArpAcl = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ArpAcl";
            public const string DocumentAcl = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DocumentAcl";

            public const string ClientAcl = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ClientAcl";

            public const string LawyerFile = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.LawyerFile";

            public const string AdhesiveNote = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.AdhesiveNote";

            public const string Bemerkung = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.Bemerkung";

            /// <summary>
            /// The last segment of this value is IndexDataDocuments, not the member name
            /// ChangedIndexDataDocuments, so look it up through the constant.
            /// </summary>
            public const string ChangedIndexDataDocuments = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.IndexDataDocuments";

            public const string DefectMedias = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DefectMedias";

            public const string DmsClassicQuery = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DmsClassicQuery";

            /// <summary>
            /// DocumentError, NotMigratedDocuments and MissingAclRights resemble names in the
            /// BusinessObjects enums, but nothing here links them.
            /// </summary>
            public const string DocumentError = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DocumentError";

            public const string FristDocuments = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.FristDocuments";
            public const string GroupOverviewDmsClassic = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.GroupOverviewDmsClassic";

            public const string InvalidAreasDmsClassic = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.InvalidAreasDmsClassic";

            public const string MissingAclRights = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.MissingAclRights";

            public const string NotMigratedDocuments = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.NotMigratedDocuments";
            public const string ActiveDmsClassicUsers = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ActiveDmsClassicUsers";
        }
    }
}
