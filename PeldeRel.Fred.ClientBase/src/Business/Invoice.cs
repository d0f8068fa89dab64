/*
 * Holds the values read from one invoice: the number, amount and date, each wrapped in InvoiceData
 * together with its page, position and confidence, plus plain strings for the sender, the sender
 * XML and the accounting fields. InvoiceManager fills an instance after OCR analysis, and
 * InvoiceData keeps HasValue separate so that a default Data value can be told apart from a value
 * that was really read.
 */
using System;
using System.Drawing;

namespace PeldeRel.Fred.ClientBase.Business
{
  /// <summary>
  /// Eine Rechnung
  /// </summary>
  public sealed class Invoice
  {
    #region Felder
    /// <summary>
    /// The three wrappers start as empty instances, so Number, Amount and Date are not null unless
    /// a caller assigns null, and an unread value shows HasValue false.
    /// </summary>
    InvoiceData<string> number = new InvoiceData<string>();
    InvoiceData<decimal> amount = new InvoiceData<decimal>();
    InvoiceData<DateTime> date = new InvoiceData<DateTime>();
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the number.
    /// </summary>
    /// <value>The number.</value>
    public InvoiceData<string> Number
    {
      get { return number; }
      // The setter replaces the whole wrapper; InvoiceManager assigns here the new instances built
      // by GetOcrItemValue.
      set { number = value; }
    }

    /// <summary>
    /// Gets or sets the amount.
    /// </summary>
    /// <value>The amount.</value>
    public InvoiceData<decimal> Amount
    {
      get { return amount; }
      set { amount = value; }
    }

    /// <summary>
    /// Gets or sets the date.
    /// </summary>
    /// <value>The date.</value>
    public InvoiceData<DateTime> Date
    {
      get { return date; }
      set { date = value; }
    }

    /// <summary>
    /// Gets or sets the sender.
    /// </summary>
    /// <value>The sender.</value>
    public string Sender { get; set; }

    /// <summary>
    /// Gets or sets the sender info.
    /// </summary>
    /// <value>The sender info.</value>
    public string SenderInfo { get; set; }

    /// <summary>
    /// Gets or sets the accounting key.
    /// </summary>
    /// <value>The accounting key.</value>
    public string AccountingKey { get; set; }

    /// <summary>
    /// Gets or sets the cost1.
    /// </summary>
    /// <value>The cost1.</value>
    public string Cost1 { get; set; }

    /// <summary>
    /// Gets or sets the cost2.
    /// </summary>
    /// <value>The cost2.</value>
    public string Cost2 { get; set; }

    /// <summary>
    /// Gets or sets the impersonal account.
    /// </summary>
    /// <value>The impersonal account.</value>
    public string ImpersonalAccount { get; set; }

    /// <summary>
    /// Gets or sets the voucher field1.
    /// </summary>
    /// <value>The voucher field1.</value>
    public string VoucherField1 { get; set; }

    /// <summary>
    /// Gets or sets the voucher field2.
    /// </summary>
    /// <value>The voucher field2.</value>
    public string VoucherField2 { get; set; }

    /// <summary>
    /// Gets or sets the torderel info.
    /// </summary>
    /// <value>The torderel info.</value>
    public string TorderelInfo { get; set; }
    #endregion
  }

  /// <summary>
  /// Rechnungsdaten.
  /// </summary>
  /// <typeparam name="T">Typ der Werte (Betrag, Datum, Rechnungsnummer)</typeparam>
  public sealed class InvoiceData<T>
  {
    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether this instance has value.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance has value; otherwise, <c>false</c>.
    /// </value>
    public bool HasValue { get; set; }

    /// <summary>
    /// Gets or sets the data.
    /// </summary>
    /// <value>The data.</value>
    public T Data { get; set; }

    /// <summary>
    /// Gets or sets the position.
    /// </summary>
    /// <value>The position.</value>
    public Rectangle Position { get; set; }

    /// <summary>
    /// Gets or sets the index of the page.
    /// </summary>
    /// <value>The index of the page.</value>
    public int PageIndex { get; set; }

    /// <summary>
    /// Gets or sets the confidence.
    /// </summary>
    /// <value>The confidence.</value>
    public string Confidence { get; set; }
    #endregion
  }
}
