/*
 * Answers which navigation categories and tabs are enabled, visible or editable, and whether
 * post-migration work is finished. Every member is read-only except IsApplicationInReadOnlyMode,
 * which callers can also set.
 */
namespace PeldeRel.Migration.Wizard.Interface.Workflow
{
    public interface INavigationStateWorkItem
    {
        bool MigrationCategoryEnabled { get; }
        bool MigrationConfigurationEnabled { get; }
        bool MigrationStatusEnabled { get; }

        bool PostMigrationCategoryEnabled { get; }

        bool IsPostMigrationFinished { get; }

        bool ActivateDmsCategoryEnabled { get; }

        bool AllNavigationTabsAreDisabled { get; }
        bool IsTimeConfigurationTabVisible { get; }
        bool IsTimeConfigurationTabEnabled { get; }
        bool IsTimeConfigurationTabEditable { get; }

        bool IsExcludedDocumentsEnabled { get; }
        bool IsChangedDocumentsEnabled { get; }
        
        bool IsApplicationInReadOnlyMode { get; set; }
    }
}
