/*
 * Names the workspaces of the presentation layer as string constants that all begin with
 * "PeldeRel.Migration.WorkspaceKeys.". The nested ListMicropart class holds a default key plus
 * one key per variant, each formed by adding a segment to the default. Every value is distinct, so
 * no two workspaces share a name.
 */
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// WorkspaceKeys used in Presentation Layer
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class WorkspaceKeys
    {
        /// <summary>
        /// Top-level values share the prefix but add no ".ListMicropart" segment, so they cannot
        /// equal any of the ListMicropart keys.
        /// </summary>
        public const string MigrationExpertConfiguration = "PeldeRel.Migration.WorkspaceKeys.MigrationExpertConfiguration";
        public const string ActivatePeldeRelGroup = "PeldeRel.Migration.WorkspaceKeys.ActivatePeldeRelGroup";
        public const string CheckMigration = "PeldeRel.Migration.WorkspaceKeys.CheckMigration";
        public const string AreaNamesConfiguration = "PeldeRel.Migration.WorkspaceKeys.AreaNamesConfiguration";

        /// <summary>
        /// WorkspaceKeys of the ListMicropart smart part used in Presentation Layer
        /// </summary>
        public static class ListMicropart
        {
            /// <summary>
            /// Default is exactly the leading part of every sibling value: "…ListMicropart" +
            /// ".AdhesiveNote" gives AdhesiveNote. Code that matches keys by prefix rather than by
            /// equality would therefore catch all of them.
            /// </summary>
            public const string Default = "PeldeRel.Migration.WorkspaceKeys.ListMicropart";

            /// <summary>
            /// The keys run alphabetically up to ActiveDmsClassicUsers, which comes last. The order
            /// has no effect, because each key is a separate constant.
            /// </summary>
            public const string AdhesiveNote = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.AdhesiveNote";
            public const string ArpAcl = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ArpAcl";
            public const string Bemerkung = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.Bemerkung";
            public const string ChangedIndexDataDocuments = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ChangedIndexDataDocuments";
            public const string ClientAcl = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ClientAcl";
            public const string DefectMedias = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DefectMedias";
            public const string DmsClassicQuery = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DmsClassicQuery";
            public const string DocumentAcls = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DocumentAcls";
            public const string DocumentError = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.DocumentError";
            public const string FristDocuments = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.FristDocuments";
            public const string GroupOverviewDmsClassic = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.GroupOverviewDmsClassic";
            public const string InvalidAreasDmsClassic = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.InvalidAreasDmsClassic";
            public const string LawyerFileAcl = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.LawyerFileAcl";
            public const string MissingAclRights = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.MissingAclRights";
            public const string NotMigratedDocuments = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.NotMigratedDocuments";
            public const string ActiveDmsClassicUsers = "PeldeRel.Migration.WorkspaceKeys.ListMicropart.ActiveDmsClassicUsers";
        }
    }
}
