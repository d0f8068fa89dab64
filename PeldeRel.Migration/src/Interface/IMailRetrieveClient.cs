/*
 * Contract for fetching a stored email, identified by its guid and document version, either into a
 * file at a given path or as a Stream. Each fetch has a blocking and a Task-based form with the
 * same parameters. The convertToEml flag asks for an MSG to be turned into EML on the way out.
 * ResetClient returns the client to its initial state, and CanFindService reports whether the
 * service could be loaded.
 */
using System.IO;
using System.Threading.Tasks;

namespace PeldeRel.Migration.Interface
{
    /// <summary>
    /// The file and stream methods differ only in where the result goes: the path methods write it
    /// to disk and return nothing, while the stream methods hand the content back to the caller.
    /// The async forms return a Task that completes when the retrieval has finished.
    /// </summary>
    public interface IMailRetrieveClient
    {
        /// <summary>
        /// Abrufen einer Email.
        /// </summary>
        /// <param name="docGuid">Guid der Email.</param>
        /// <param name="convertToEml">Wahrheitswert, ob <see cref="bool"/> es sich um eine MSG handelt die in ein EML konvertiert werden muss.</param>
        /// <param name="path">Der Pfad unter dem das Zielobjekt abgelegt werden soll.</param>
        /// <param name="docVersion">Dokumentversion.</param>
        void RetrieveEmail(string docGuid, bool convertToEml, string path, int docVersion);

        /// <summary>
        /// Abrufen einer Email.
        /// </summary>
        /// <param name="docGuid">Guid der Email.</param>
        /// <param name="convertToEml">Wahrheitswert, ob <see cref="bool"/> es sich um eine MSG handelt die in ein EML konvertiert werden muss.</param>
        /// <param name="path">Der Pfad unter dem das Zielobjekt abgelegt werden soll.</param>
        /// <param name="docVersion">Dokumentversion.</param>
        Task RetrieveEmailAsync(string docGuid, bool convertToEml, string path, int docVersion);

        /// <summary>
        /// Abrufen einer Email als Datenstrom.
        /// </summary>
        /// <param name="docGuid">Guid der Email.</param>
        /// <param name="convertToEml">Wahrheitswert, ob <see cref="bool"/> es sich um eine MSG handelt die in ein EML konvertiert werden muss.</param>
        /// <param name="docVersion">Dokumentversion.</param>
        /// <returns>Datenstrom, welcher das Abgerufene Ziel enthält.</returns>
        Stream RetrieveEmailAsStream(string docGuid, bool convertToEml, int docVersion);

        /// <summary>
        /// Abrufen einer Email als Datenstrom.
        /// </summary>
        /// <param name="docGuid">Guid der Email.</param>
        /// <param name="convertToEml">Wahrheitswert, ob <see cref="bool"/> es sich um eine MSG handelt die in ein EML konvertiert werden muss.</param>
        /// <param name="docVersion">Dokumentversion.</param>
        /// <returns>Datenstrom, welcher das Abgerufene Ziel enthält.</returns>
        Task<Stream> RetrieveEmailAsStreamAsync(string docGuid, bool convertToEml, int docVersion);

        /// <summary>
        /// Setzt den Zustand des Clienten auf initial.
        /// </summary>
        void ResetClient();

        /// <summary>
        /// Prüft ob der Service verfügbar ist
        /// </summary>
        /// <returns><c>true</c> wenn das laden des Services erfolgreich war, sonst <c>false</c></returns>
        bool CanFindService();
    }
}
