namespace PeldeRel.Migration.Wizard.Presentation.Inspection.ViewModels
{
    /// <summary>
    /// UiInspectionItem for UiItem for data path check
    /// </summary>
    public class UiInspectionDataPathItem : UiInspectionItem
    {
        /// <summary>
        /// Text for variable ActionText for inspection data path
        /// </summary>
        public string VariableActionText { get; set; }
    }
}
