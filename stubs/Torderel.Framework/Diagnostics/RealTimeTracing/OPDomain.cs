// Stand-in for the vendor framework's real-time tracing domains (first part of an OPCode).
namespace Torderel.Framework.Diagnostics.RealTimeTracing
{
    public enum OPDomain
    {
        None = 0,
        Framework = 1,
        RealTimeTracing = 2,
        Shared = 3,
        SharedLayer = 4,
        Software = 5,
        Torderel = 6,
        DMS = 10,
        Dms = DMS,
        dms = DMS,
        DMS_APPLICATION = 11,
        APPLICATION = 12,
        Application = APPLICATION,
        Client = 13,
        Bo = 14,
        BusinessObject = 15,
        DQ = 16,
        DocumentViewer = 17,
        PELDEREL_COMPONENT = 18,
        VW = 19,
        UnitTest = 99,
    }
}
