namespace PeldeRel.PlugIn.Dibu.Business
{
    /// <summary>Constants of the DIBU business services.</summary>
    public static class DibuConstants
    {
        /// <summary>The component number of DIBU's trace codes.</summary>
        public const long RealTimeTracingComponent = 36;
    }
}
