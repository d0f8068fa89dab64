namespace PeldeRel.PlugIn.Dibu
{
    /// <summary>
    ///     Type of the settings. Defines where settings belongs to.
    /// </summary>
    /// <remarks>
    ///     <para>
    ///         This class is part of the DIBU plug-in interface. Changes to this class may result in losing interoperability
    ///         with existing plug-ins.
    ///     </para>
    /// </remarks>
    public enum DibuSettingsType
    {
        /// <summary>
        ///     Accounting relevant settings.
        /// </summary>
        /// <remarks>This class is part of the DIBU plug-in interface. Changes to this class may result in losing interoperability with existing plug-ins.</remarks>
        Accounting,

        /// <summary>
        ///     Application or import relevant settings.
        /// </summary>
        /// <remarks>This class is part of the DIBU plug-in interface. Changes to this class may result in losing interoperability with existing plug-ins.</remarks>
        Import
    }
}
