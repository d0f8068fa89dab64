/*
 * Declares the queries the program uses to learn which products and options are present in its
 * installation. Each Is…Installed call, NukoActive and IsNukoAdminOrSuperAdmin answers true or
 * false, and GetZmsdActiveDataPath returns a path as a string. None of them takes arguments, so
 * every answer comes from the environment and not from the caller.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /**
     * IEnvironmentService
     * Der Umgebungsdienst liefert alle Informationen, mit denen das Programm wissen kann, in welcher Umgebung es läuft. 
     * Das können Sptitzendaten sein wie:
     *  - Mindverson Anwalt DatenBasis ist installiert
     *  - Fristen und Bescheide ist installiert
     *  - ZM SD Hauptkomponente ist installiert
     * Aber auch Daten die von diesen Komponenten ermittelt werden:
     * - Datenpfad Name lt. Registry
     */
    public interface IEnvironmentService
    {
        bool IsAnwaltDatenBasisInstalled();

        bool IsPostFristenUndBescheideInstalled();

        bool IsZmsdMainKomponentInstalled();

        bool IsUnternehmensstrukturenInstalled();
        
        /// <summary>
        /// Hyperdoc not considered
        /// </summary>
        /// <returns></returns>
        bool IsEoComfortOrEoComfortProInstalled();

        bool NukoActive();

        bool IsNukoAdminOrSuperAdmin();

        string GetZmsdActiveDataPath();

        /// <summary>
        /// Erweiterungsprodukt "ZM-SD Individuelle Tabellen" ist installiert (oder auch nicht).
        /// </summary>
        /// <returns>true = wenn es das EP "ZM-SD Individuelle Tabellen" gibt.</returns>
        bool IsIndividuelleTabellenInstalled();

        bool IsEoInstalled();
    }
}
