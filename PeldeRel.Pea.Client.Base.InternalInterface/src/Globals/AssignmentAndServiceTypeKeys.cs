namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Felder der Auftrags-/Leistungsarten
    /// </summary>
    public static class AssignmentAndServiceTypeKeys
    {
        /// <summary>
        /// Name der Tabelle
        /// </summary>
        public const string TableName = "DA_AA";

        /// <summary>
        /// Key der Datenart
        /// </summary>
        public const string DaKey = "DaKey";

        /// <summary>
        /// Bezeichnung der Datenart
        /// </summary>
        public const string DaBezeichnung = "DaBezeichnung";

        /// <summary>
        /// Key der Auftrags-/Leistungsart
        /// </summary>
        public const string AaKey = "AaKey";

        /// <summary>
        /// Kurzbezeichnung der Auftrags-/Leistungsart
        /// </summary>
        public const string AaKurzBez = "AaKurzBez";

        /// <summary>
        /// Namen der Auftrags-/Leistungsart
        /// </summary>
        public const string AaBez = "AaBez";

        /// <summary>
        /// Spalte 'Guid' der Datatable
        /// </summary>
        public const string DataTableColumnGuid = "Guid";

        /// <summary>
        /// Spalte 'ShortName' der Datatable
        /// </summary>
        public const string DataTableColumnShortName = "ShortName";

        /// <summary>
        /// Spalte 'Name' der Datatable
        /// </summary>
        public const string DataTableColumnName = "Name";
    }
}
