namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    /// <summary>
    /// Two flags for the data quality part of the preparations section, both written as XML
    /// booleans.
    /// </summary>
    public class DataQualityStatistic
    {
        public bool IsLastDqToolRunUpToDate { get; set; }        

        public bool DocumentsToCleanExistBeforeMigration { get; set; }
    }
}
