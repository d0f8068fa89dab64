/*
 * Holds the message table key that identifies the user a message is addressed to.
 */
namespace PeldeRel.Recognition.ClientHelperPlugIn
{
    public static class DdaConstants
    {
        public const string MessageContentUserId = "USERID";
    }
}
