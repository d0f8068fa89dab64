/*
 * Extends InspectionState with defect media given as plain strings, in a list created empty on
 * first read.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class InspectionDefectMediaState : InspectionState
    {
        public IList<string> DefectMedias
        {
            get => _defectMedias ?? (_defectMedias = new List<string>());
            set => _defectMedias = value;
        }

        private IList<string> _defectMedias;
    }
}
