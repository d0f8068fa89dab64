/*
 * Receives text messages through an event-handler signature, so an implementation can subscribe to
 * an event that carries console output.
 */
using Torderel.Framework.EventModel;

namespace PeldeRel.Pea.MatchingData.Business
{
    /// <summary>
    ///  This interface is used to forward the messages to the console (if the application is started without an instaleld dispatcher.
    /// </summary>
    public interface IOutputWriter
    {
        void OnWriteOutput(object sender, DataEventArgs<string> e);
    }
}
