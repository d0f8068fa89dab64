/*
 * Bundles everything needed to map areas: the old areas, the new areas, the mappings between them,
 * a validity flag and the user's confirmation of the mapping. Each collection and the confirmation
 * is created on first read when no value has been set. Callers can therefore add items straight
 * away, and assigning null only resets the property to a fresh empty value.
 */
namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteAreaMappingConfiguration
    {
        private RemoteAreaMappingCollection _areaMappings;
        private RemoteAreaClassicCollection _areasDmsClassic;
        private RemoteAreaDmsCollection _areasDms;
        private RemoteExtendedConfirmation _confirmation;

        public bool IsValid { get; set; }
        
        public RemoteExtendedConfirmation Confirmation
        {
            // On first access a confirmation keyed "AreaMappingIsCorrect" is created. A
            // confirmation assigned through the setter keeps whatever key it came with.
            get { return _confirmation ?? (_confirmation = new RemoteExtendedConfirmation {Key = "AreaMappingIsCorrect"}); }
            set { _confirmation = value; }
        }
        
        public RemoteAreaClassicCollection AreasDmsClassic
        {
            get { return _areasDmsClassic ?? (_areasDmsClassic = new RemoteAreaClassicCollection()); }
            set { _areasDmsClassic = value; }
        }

        public RemoteAreaDmsCollection AreasDms
        {
            get { return _areasDms ?? (_areasDms = new RemoteAreaDmsCollection()); }
            set { _areasDms = value; }
        }

        public RemoteAreaMappingCollection AreaMappings
        {
            get { return _areaMappings ?? (_areaMappings = new RemoteAreaMappingCollection()); }
            set { _areaMappings = value; }
        }

        /// <summary>
        /// Unlike the other members, this one is not created lazily, so it stays null until it is
        /// assigned.
        /// </summary>
        public RemoteAreaMapping SpecialCaseFileAreaMapping { get; set; }
    }
}
