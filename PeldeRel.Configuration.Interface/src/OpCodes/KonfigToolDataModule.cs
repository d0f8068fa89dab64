namespace PeldeRel.Configuration.Interface.OpCodes
{
    using Torderel.Framework.Diagnostics.RealTimeTracing;

    /// <summary>The trace codes of the configuration tool's data layer (PeldeRel.Configuration.Data), one per service.</summary>
    public static class KonfigToolDataModule
    {
        private static OPCode Create(int code) => new OPCode(OPDomain.DMS, 18, 41, 1, code);

        public static readonly OPCode DmsDataManager = Create(1);
        public static readonly OPCode ArpManager = Create(2);
        public static readonly OPCode SaperionAccessController = Create(3);
        public static readonly OPCode OfficeIntegrationService = Create(4);
    }
}
