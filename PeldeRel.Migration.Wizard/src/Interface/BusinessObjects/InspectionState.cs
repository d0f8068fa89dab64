/*
 * Base state of one inspection: key, result, a Collapsed flag that starts true, and its action
 * configurations. The action list is created empty on first read, and subclasses add the data each
 * check collects.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class InspectionState
    {
        public string Key { get; set; }

        public InspectionResult Result { get; set; }

        public bool Collapsed { get; set; } = true;

        public IList<InspectionActionConfiguration> ActionConfigurations
        {
            get => _actionConfigurations ?? (_actionConfigurations = new List<InspectionActionConfiguration>());
            set => _actionConfigurations = value;
        }

        private IList<InspectionActionConfiguration> _actionConfigurations;
    }
}
