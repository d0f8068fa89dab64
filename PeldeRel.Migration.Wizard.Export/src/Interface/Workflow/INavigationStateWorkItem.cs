/*
 * Getter flags telling which navigation categories and tabs are enabled, visible or editable, and
 * whether post-migration has finished.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Workflow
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

    /// <summary>
    /// The only settable member; every other flag has just a getter, so its value comes from the
    /// implementing work item.
    /// </summary>
    bool IsApplicationInReadOnlyMode { get; set; }
  }
}
