namespace PeldeRel.Dokumentekorb.Public
{
    /// <summary>
    /// What the import does with the INDI files of an import folder once they are read.
    /// </summary>
    public enum ImportBehavior
    {
        KeepIndiFiles,
        DeleteIndiFiles
    }
}
