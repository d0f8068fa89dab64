/*
 * Topic names for publishing document state fills and new status information to subscribers.
 */
namespace PeldeRel.Recognition
{
    public static class EventTopics
    {
        public const string FillDocumentState = @"topics://PeldeRel.Recognition.FillDocumentState";
        public const string NewInformationReceived = "topics://PeldeRel.Recognition.ClientHelper.NewInformationReceived";
    }
}
