using System;

namespace Torderel.DocumentViewer.Contracts.Enums
{
    /// <summary>
    /// Typen für Gebucht/Gezahlt-Stempel
    /// </summary>
    [Flags]
    public enum Stempel
    {
        /// <summary>
        /// Kein Stempel
        /// </summary>
        None = 0b_0000_0000,
        /// <summary>
        /// Stempel Gebucht
        /// </summary>
        Gebucht = 0b_0000_0001,
        /// <summary>
        /// Stempel Gezahlt
        /// </summary>
        Gezahlt = 0b_0000_0010,
    }
}
