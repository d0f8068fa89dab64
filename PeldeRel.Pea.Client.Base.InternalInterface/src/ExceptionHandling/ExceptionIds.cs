namespace PeldeRel.Pea.Client.Base.InternalInterface.ExceptionHandling
{
    /// <summary>
    /// Exception Ids
    /// </summary>
    public static class ExceptionIds
    {
        /// <summary>
        /// Ids Business
        /// </summary>
        public static class Business
        {
            /// <summary>
            /// Exception Id der PEA
            /// </summary>
        public const string Pea10001 = "PEA10001";
        
            /// <summary>
            /// Exception Id der PEA
            /// </summary>
        public const string Pea10002 = "PEA10002";
        }
    }
}
