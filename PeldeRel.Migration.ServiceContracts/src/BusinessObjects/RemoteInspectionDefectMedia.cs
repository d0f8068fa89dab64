/*
 * Inspection result that lists defect media as plain strings; DefectMedias creates an empty list
 * on first read, so it never returns null.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteInspectionDefectMedia : RemoteInspection
    {
        private IList<string> _defectMedias;

        public IList<string> DefectMedias
        {
            get { return _defectMedias ?? (_defectMedias = new List<string>()); }
            set { _defectMedias = value; }
        }
    }
}
