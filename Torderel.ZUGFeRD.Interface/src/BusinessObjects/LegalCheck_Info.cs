using System;
using System.Collections.Generic;
using Torderel.Framework.ServiceBus.Crosscut;

/*!
 * \file
 * \brief   Contains all types needed for structuring PDF information that might be missing after the PDF gets
 *          checked for legal consistency.
 *          Also: a type receiving the result of the legal check, telling, whether the check was passed successfully or not.
 */
namespace Torderel.ZUGFeRD.Interface.BusinessObjects
{
    /// <summary>
    /// States the component of a ZUGFeRD-invoice, which is missing after the legal check.
    /// </summary>
    public enum LegalCheckInformation
    {
        /// <summary>
        /// Missing buyer name in the invoice's address data.
        /// </summary>
        BuyerName,
        
        /// <summary>
        /// Missing seller name in the invoice's address data.
        /// </summary>
        SellerName,

        /// <summary>
        /// Neither German VAT-ID nor Tax-ID existent as a seller's tax registration, that would be associated with the seller's buisness address.
        /// </summary>
        SellerTaxRegistration,

        /// <summary>
        /// Missing buyer or seller address in the invoice's address data.
        /// </summary>
        Address,

        /// <summary>
        /// Missing invoice date.
        /// </summary>
        InvoiceDate,

        /// <summary>
        /// Missing invoice number.
        /// </summary>
        InvoiceNumber,

        /// <summary>
        /// Missing occurence date.
        /// </summary>
        OccurenceDate,

        /// <summary>
        /// Missing tax basis total amount.
        /// </summary>
        TaxBasisTotalAmount,

        /// <summary>
        /// Missing tax code or tax calculated amount  in the line item's trade tax.
        /// </summary>
        TradeTax,

        /// <summary>
        /// Missing item id or item position in a line item.
        /// </summary>
        TradeItems,

        /// <summary>
        /// Missing invoice amount.
        /// </summary>
        InvoiceAmount,

        SellerAddress = Address,

        TaxNumber = SellerTaxRegistration,

        TaxBasisAmount = TaxBasisTotalAmount,

        TaxInformation = TradeTax,

        TradeItemInformation = TradeItems
    }
    
    /// <summary>
    /// Bundles the boolean that tells, whether the legal check has been passed, with a list of meta data elements,
    /// that are missing in the invoice.
    /// </summary>
    [Serializable]
    public class LegalCheckResult : Result
    {
        /// <summary>
        /// This flag indicates, whether legal checks are passed or not.
        /// </summary>
        public bool CheckPassed { get; set; }

        /// <summary>
        /// This attribute indicates the missing information, if checks are not passed.
        ///     The key is a value from the <c>LegalCheckInformation</c> enum.
        ///     The value is the return Message of the execution, which includes the error description.
        /// </summary>
        public IList<KeyValuePair<LegalCheckInformation,string>> MissingInformation { get; set; }
    }
}
