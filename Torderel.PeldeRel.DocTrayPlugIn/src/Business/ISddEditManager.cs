using System;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Provides access to sdd interface.
    /// </summary>
    public interface ISddEditManager
    {
        /// <summary>
        /// This method open an dialog of the sdd editor, delete all messages connect with successfull sdd editor action and select tax client with the 
        /// new created mandant gui. If the mandant gui is Guid.Empty, no select performed.
        /// </summary>
        /// <param name="mandantGuid">The mandant GUI which will be selected after the dialog closed.</param>
        void ShowSddEditorChangeClient(Guid mandantGuid);

        /// <summary>
        /// This method open an dialog of the sdd editor, delete all messages connect with successfull sdd editor action and select tax client with the 
        /// new created mandant gui. If the mandant gui is Guid.Empty, no select performed.
        /// </summary>
        void ShowSddEditorCreateClient();

        /// <summary>
        /// This method removes the event handler from sdd interface as well from published and subscribed EventTopic collections.
        /// </summary>
        void DetachEvents();
    }
}
