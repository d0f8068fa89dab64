/*
 * Upper-case key names for entries in a message table, such as document GUID, user, success and
 * data path.
 */
namespace PeldeRel.Recognition
{
    public static class MessageTableKeys
    {
        public const string DocumentGuid = "GUID";
        public const string UserId = "USERID";
        public const string Success = "SUCCESS";
        public const string PublishedServerName = "PUBLISHEDSERVERNAME";
        public const string Ccs = "CCS";
        public const string Datapath = "DATAPATH";
    }
}
