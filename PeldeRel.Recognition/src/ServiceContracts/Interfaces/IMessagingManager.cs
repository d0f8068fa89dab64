namespace PeldeRel.Recognition.ServiceContracts.Interfaces
{
    /// <summary>
    /// Defines a messaging manager for initialization and the dispose of the underlaying messaging manager.
    /// </summary>
    public interface IMessagingManager
    {
        /// <summary>
        /// Initialize the messaging service where torderel progress logs can be logged.
        /// </summary>
        /// <param name="userAccountIdentifier">The id of the current user comfortable with <see cref="UserAccountDv.MessagingServiceId"/></param>
        void Initialize(string userAccountIdentifier);

        /// <summary>
        /// Disposes the messaging service of the specified user.
        /// </summary>
        /// <param name="userAccountIdentifier">The id of the current user comfortable with <see cref="UserAccountDv.MessagingServiceId"/></param>
        void DisposeMessaging(string userAccountIdentifier);
    }
}
