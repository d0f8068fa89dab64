/*
 * Message IDs that are looked up to show user messages; each is a FRE code.
 */
namespace PeldeRel.Fred.ClientBase
{
    public static class MessageIds
    {
        public const string NoConnectionToDmsServer = "FRE00001";

        public const string AskOverrideIndexData = "FRE00002";

        public const string DdaNotConfigured = "FRE00003";
    }
}
