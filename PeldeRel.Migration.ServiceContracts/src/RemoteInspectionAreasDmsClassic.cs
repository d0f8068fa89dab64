/*
 * Reports the result of inspecting the old-archive areas. It keeps all inspected areas in one list
 * and the invalid ones in a second list, on top of the inherited key, result and action settings.
 * Both lists are created empty on first read, so they are never null to callers.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteInspectionAreasDmsClassic : RemoteInspection
    {
        private IList<RemoteAreaClassic> _areasClassic;
        /// <summary>
        /// The invalid list is filled independently of AreasClassic; nothing here keeps the two
        /// lists consistent.
        /// </summary>
        private IList<RemoteAreaClassic> _invalidAreaClassic;

        public IList<RemoteAreaClassic> AreasClassic
        {
            get { return _areasClassic ?? (_areasClassic = new List<RemoteAreaClassic>()); }
            set { _areasClassic = value; }
        }

        public IList<RemoteAreaClassic> InvalidAreasClassic
        {
            get { return _invalidAreaClassic ?? (_invalidAreaClassic = new List<RemoteAreaClassic>()); }
            set { _invalidAreaClassic = value; }
        }
    }
}
