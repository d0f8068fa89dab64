namespace Torderel.ZUGFeRD.Interface.Globals;
/// <summary>
/// Protocol result messages for the two methods interface
/// </summary>
public static class ResultMessages
{
    /// <summary>
    /// Protokollmeldung, wenn die angegebene Datei nicht gefunden wurde.
    /// </summary>
    public const string FileNotFound = "Die angegebende Datei konnte nicht gefunden werden.";

    /// <summary>
    /// Protokollmeldung, wenn die angegebene Datei ist kein PDF/A ist.
    /// </summary>
    public const string FileNotPdfA = "Die angegebende Datei ist kein PDF/A.";

    /// <summary>
    /// Protokollmeldung, wenn die angegebene Datei kein XML-Anhang enthält.
    /// </summary>
    public const string NoXmlEmbedded = "Die angegebende Datei enthält keinen XML-Anhang.";

    /// <summary>
    /// Protokollmeldung, wenn die angegebene Datei kein Invoice-XML enthält.
    /// </summary>
    public const string NoInvoiceEmbedded = "Die angegebende Datei enthält kein Invoice-XML.";

    /// <summary>
    /// Protokollmeldung, wenn die angegebene Datei keine XRechnung ist.
    /// </summary>
    public const string NoXInvoice = "Die angegebende Datei ist keine XRechnung.";

    /// <summary>
    /// Protokollmeldung, wenn die Übergabeparameter nicht vollständig sind.
    /// </summary>
    public const string MissingInput = "Die Übergabeparameter sind nicht vollständig.";

    /// <summary>
    /// Protokollmeldung, wenn die Datenstruktur nicht ZUGFeRD-konform ist.
    /// </summary>
    public const string XmlNotValid = "Die Datenstruktur ist nicht ZUGFeRD-konform.";

    /// <summary>
    /// Protokollmeldung, wenn die Scenario Xml nicht unter der Komponenet 5280 gefunden wurde.
    /// </summary>
    public const string ScenarioXmlNotFound = "Die Scenario Xml wurde nicht unter der Komponenet 5280 gefunden.";

    /// <summary>
    /// Protokollmeldung, wenn die Scenario Xml fehlerhaft ist.
    /// </summary>
    public const string InvalidScenarionXml = "Die Scenario Xml ist fehlerhaft.";
}
