namespace PeldeRel.Recognition.ServiceContracts.Business.BusinessObjects
{
    /// <summary>
    /// Analyzed file type.
    /// </summary>
    public enum AnalyserDataType
    {
        /// <summary>
        /// BANK
        /// </summary>
        Pea,
        /// <summary>
        /// BILL
        /// </summary>
        Bea,

        /// <summary>
        /// DIVA
        /// </summary>
        Diva,

        /// <summary>
        /// X-Invoice
        /// </summary>
        XInvoice,

        /// <summary>
        /// Best
        /// </summary>
        Best,
    }
}
