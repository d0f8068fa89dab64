namespace Torderel.PeldeRel.DocTrayPlugIn.Dataelements
{
    /// <summary>
    /// Keys for dataelements
    /// </summary>
    public static class Inventory
    {
        /// <summary>
        /// Default exchange dataelement
        /// </summary>
        public const string Default = "Torderel.PeldeRel.DocTrayPlugIn.DataElementsProjectInventory";
    }
}
