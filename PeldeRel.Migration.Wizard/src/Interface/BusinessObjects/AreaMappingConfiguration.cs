/*
 * Holds both area lists, their mappings, a confirmation and the IsValid flag, which the
 * access-protection view model reads to enable the transfer button and show its warning. Each list
 * is created empty on first read, so it is never null when read, and assigning null makes the next
 * read create a fresh empty list.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class AreaMappingConfiguration
    {
        private IList<AreaClassic> _areasDmsClassic;
        private IList<AreaDms> _areasDms;
        private IList<AreaMapping> _areaMappings;

        public bool IsValid { get; set; }

        public ExtendedConfirmationState Confirmation { get; set; }

        public IList<AreaClassic> AreasDmsClassic
        {
            get { return _areasDmsClassic ?? (_areasDmsClassic = new List<AreaClassic>()); }
            set { _areasDmsClassic = value; }
        }

        public IList<AreaDms> AreasDms
        {
            get { return _areasDms ?? (_areasDms = new List<AreaDms>()); }
            set { _areasDms = value; }
        }

        public IList<AreaMapping> AreaMappings
        {
            get { return _areaMappings ?? (_areaMappings = new List<AreaMapping>()); }
            set { _areaMappings = value; }
        }
    }
}
