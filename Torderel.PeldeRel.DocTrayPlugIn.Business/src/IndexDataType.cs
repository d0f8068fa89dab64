namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Definition of the known index data types for the dms
    /// </summary>
    public static class IndexDataType
    {
        /// <summary>
        /// data type for task taxclient related data
        /// </summary>
        public const string Taxclient = "TAXCLIENT";

        /// <summary>
        /// data type for task lawfile related data
        /// </summary>
        public const string Lawfile = "LAWFILE";

        /// <summary>
        /// data type for task record related data
        /// </summary>
        public const string Record = "RECORD";
    }
}
