namespace Torderel.ZUGFeRD.Interface.Globals;

/// <summary>
/// Listet alle Zugferdnamensräume auf
/// </summary>
public static class Zugferd
{
    /// <summary>
    /// Zugferd Version 1.0
    /// </summary>
    public const string V1p0 = "urn:ferd:crossindustrydocument:invoice:1p0";

    /// <summary>
    /// Zugferd Version 1.0 Release Candidate
    /// </summary>
    public const string V1p0_RC = "urn:un:unece:uncefact:data:standard:cbfbuy:5";

    /// <summary>
    /// Zugferd Version 2.0
    /// </summary>
    public const string V2p0 = "urn:un:unece:uncefact:data:standard:crossindustryinvoice:100";

    /// <summary>
    /// Torderel-Zugferd Version for DCII
    /// </summary>
    public const string Dcii = "urn:cen.eu:en16931:2017#conformant#urn:torderel.de:1p0:dcii";

    /// <summary>
    /// Source directory 'Zugferd'
    /// </summary>
    public const string Directory = "Zugferd";

    /// <summary>
    /// scenarios filename
    /// </summary>
    public const string ScenariosFileName = "scenarios.xml";

    /// <summary>
    /// Profilbezichnungen für Zugferd
    /// </summary>
    public static class Profiles
    {
        /// <summary>
        /// Zugferd-Profil MINIMUM
        /// </summary>
        public const string MINIMUM = "MINIMUM";
        /// <summary>
        /// Zugferd-Profil BASIC WL
        /// </summary>
        public const string BASICWL = "BASIC WL";
        /// <summary>
        /// Zugferd-Profil Basic
        /// </summary>
        public const string BASIC = "Basic";
        /// <summary>
        /// Zugferd-Profil EN 16391
        /// </summary>
        public const string EN16391 = "EN 16391";
        /// <summary>
        /// Zugferd-Profil COMFORT
        /// </summary>
        public const string COMFORT = "COMFORT";
        /// <summary>
        /// Zugferd-Profil EXTENDED
        /// </summary>
        public const string EXTENDED = "EXTENDED";
        /// <summary>
        /// Zugferd-Profil XRECHNUNG
        /// </summary>
        public const string XRECHNUNG = "XRECHNUNG";
    }
}
