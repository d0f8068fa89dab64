namespace Torderel.ZUGFeRD.Interface.Globals;

/// <summary>
/// Listet alle XRechnungsnamensräume auf
/// </summary>
public static class XInvoice
{
    /// <summary>
    /// CII Version XRechnung
    /// </summary>
    public const string Cii = "cii-xr";

    /// <summary>
    /// UBL Invoice Version XRechnung
    /// </summary>
    public const string Ubl = "ubl-invoice-xr";

    /// <summary>
    /// UBL CreditNote
    /// </summary>
    public const string UblCreditNote = "ubl-creditnote-xr";

    /// <summary>
    /// Source directory 'XInvoice'
    /// </summary>
    public const string Directory = "XInvoice";

    /// <summary>
    /// scenarios filename
    /// </summary>
    public const string ScenariosFilename = "scenarios.xml";
}
