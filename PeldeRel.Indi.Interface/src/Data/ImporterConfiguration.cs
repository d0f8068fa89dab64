namespace PeldeRel.Indi.Interface.Data
{
    /// <summary>
    /// The configuration of the INDI importers (configuration context "PeldeRel.Indi.Interface.Data"):
    /// which importers run, in which order.
    /// </summary>
    public class ImporterConfiguration
    {
        public ImporterData Data { get; set; } = new ImporterData();
    }
}
