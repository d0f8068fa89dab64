/*
 * Holds the values the decision dialog binds to and derives them all from one configuration
 * object. SetDecisionDialogConfiguration is the single entry point: it stores the configuration,
 * copies its texts and image, works out which optional parts are visible, and refills the button
 * list.
 */
#region

using System.ComponentModel;
using System.Drawing;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;

#endregion

namespace PeldeRel.Migration.Wizard.Base.Presentation.DecisionDialog.ViewModels
{
    public class DecisionDialogViewModel : ViewModelBase
    {
        #region public properties

        public DecisionDialogConfiguration DecisionDialogConfiguration { get; set; }

        public BindingList<ButtonsFlowControlItem> Buttons { get; set; } = new BindingList<ButtonsFlowControlItem>();

        public string WindowSmartPartTitleText { get; set; }

        public string HeadLineText { get; set; }

        public string TopHintText { get; set; }

        public Image WarningImage { get; set; }

        public bool WarningImageVisible { get; set; }

        public string WarningText { get; set; }

        public bool WarningTextVisible { get; set; }

        public string QuestionText { get; set; }

        public bool QuestionTextVisible { get; set; }

        #endregion

        #region public methods

        /// <summary>
        /// The configuration must not be null, because both update steps read from it.
        /// </summary>
        public void SetDecisionDialogConfiguration(DecisionDialogConfiguration decisionDialogConfiguration)
        {
            DecisionDialogConfiguration = decisionDialogConfiguration;
            UpdateTexts();
            UpdateButtons();
        }

        #endregion
        #region private methods

        private void UpdateTexts()
        {
            WindowSmartPartTitleText = DecisionDialogConfiguration.WindowTitleText;
            HeadLineText = DecisionDialogConfiguration.HeadlineText;
            TopHintText = DecisionDialogConfiguration.TopHintText;
            WarningImage = DecisionDialogConfiguration.WarningImage;
            WarningText = DecisionDialogConfiguration.WarningText;
            QuestionText = DecisionDialogConfiguration.QuestionText;

            // Whitespace-only text counts as missing, so a question of "  " sets
            // QuestionTextVisible to false. The icon and the warning text are judged separately,
            // so an image without text still shows the icon.
            QuestionTextVisible = !string.IsNullOrWhiteSpace(QuestionText);
            WarningTextVisible = !string.IsNullOrWhiteSpace(WarningText);
            WarningImageVisible = WarningImage != null;
        }

        private void UpdateButtons()
        {
            // The same list is cleared and refilled rather than replaced, so a binding already
            // holding this BindingList sees the new buttons through its change events.
            Buttons.Clear();
            foreach (var buttonsFlowControlItem in DecisionDialogConfiguration.Buttons)
            {
                Buttons.Add(buttonsFlowControlItem);
            }
        }

        #endregion
    }
}
