namespace PeldeRel.PlugIn.Dibu
{
    /// <summary>Identifies the signal that was received from a dialog.</summary>
    /// <remarks>
    ///     <para>
    ///         This class is part of the DIBU plug-in interface. Changes to this class may result in losing interoperability
    ///         with existing plug-ins.
    ///     </para>
    /// </remarks>
    public enum DibuDialogResult
    {
        /// <summary>
        ///     This value will never be returned by a dialog box. It indicates that there is no result. If, for whatever reason,
        ///     the dialog box does not return a valid value, the value is <c>None</c>.
        /// </summary>
        None = 0,

        /// <summary>
        ///     Indicates that the dialog box's return value is <c>Ok</c>. Used for example by an OK button.
        /// </summary>
        Ok,

        /// <summary>
        ///     Indicates that the dialog box's return value is <c>Cancel</c>. Used for example by a Cancel button.
        /// </summary>
        Cancel
    }
}
