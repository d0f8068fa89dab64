namespace PeldeRel.Pea.Client.Base.InternalInterface.Business
{
    /// <summary>
    /// Prozesse starten und stoppen
    /// </summary>
    public interface IProcessManager
    {
        /// <summary>
        /// Prozess starten
        /// </summary>
        /// <param name="fileName">FQFN der auszuführenden Datei</param>
        /// <param name="arguments">Argumente</param>
        /// <param name="useShellExecute">Verwenden der ShellExecute Funktionalität</param>
        /// <param name="workingDirectory">Arbeitsverzeichnis des Prozesses</param>
        /// <param name="createNoWindow">Prozess ohne Fenster starten</param>
        /// <returns>true wenn Prozess gestartet werden konnte</returns>
        bool StartProcess(string fileName, string arguments, bool useShellExecute, string workingDirectory, bool createNoWindow);

        /// <summary>
        /// Stoppt einen Prozess nach Namen
        /// </summary>
        /// <param name="processName">Prozessname des zu stoppenden Prozesses</param>
        void StopProcess(string processName);
    }
}
