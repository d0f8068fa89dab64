/*
 * Three enums with implicit values counting from 0 in declaration order, so inserting a member
 * shifts every later value.
 */
namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// All available profiles to determine the invoice type.
    /// </summary>
    public enum Profile
    {
        None,
        Minimum,
        BasicWl,
        Basic,
        Comfort,
        En16931,
        Extended,
        Unknown = None,
        BasicWithoutLines = BasicWl
    }

    /// <summary>
    /// All criteria that can be searched for.
    /// </summary>
    public enum SearchCriteria
    {
        None,
        TaxRegistration,
        IBAN,
        Address,
        MaskedIban,
        Name,
        FinancialAccount = IBAN,
        Adress = Address,
        FilteredByIban = MaskedIban,
        AdresseeName = Name
    }

    /// <summary>
    /// Available invoice types
    /// </summary>
    public enum XmlInvoiceType
    {
        /// <summary>
        /// ZugFerd is 0, so an unset InvoiceInfo.XmlInvoiceType reads as ZugFerd.
        /// </summary>
        ZugFerd,
        XInvoice,
        ZUGFeRD = ZugFerd,
        Zugferd = ZugFerd,
        XRechnung = XInvoice
    }

}
