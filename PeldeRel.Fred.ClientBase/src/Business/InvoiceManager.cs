/*
 * Turns OCR fulltext XML into invoice data and into text output for documents in a tray. Every
 * public method first parses the XML with the lazily fetched OCR engine factory. IsInvoiceDocument
 * matches the first page against a configured regex. GetInvoiceData runs the invoice analyzer and
 * copies amount, date, normalised number, positions and sender into an Invoice, while
 * AddFulltextFromXml writes each page's words with their coordinates into a StringBuilder. The
 * constructor loads and activates the OCR plug-ins before any service is requested, and
 * GetOcrService loads them again once if a service is still missing. Service references and the
 * invoice filter are cached in fields after their first non-null result and then kept for the life
 * of the instance.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Dokumentekorb.Public.Business;
using PeldeRel.Fred.ClientBase.Interface;
using PeldeRel.Ocr;
using PeldeRel.Recognition.ServiceContracts.Business;
using Torderel.Framework.ConfigurationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace PeldeRel.Fred.ClientBase.Business
{
  /// <summary>
  /// Klasse, die die Schnittstelle IInvoiceManager implementiert.
  /// </summary>
  [Service(typeof(IInvoiceManager))]
  public sealed class InvoiceManager : IInvoiceManager
  {
    #region Felder

    /// <summary>
    /// Container whose service registry supplies every dependency below; it is set once in the
    /// constructor and read by all lazy properties.
    /// </summary>
    private readonly WorkItem workItem;

    private IOcrEngineFactory ocrEngineFactory;

    /// <summary>
    /// Resolved on first access through GetOcrService, which may reload the plug-ins; a null result
    /// is not stored, so the next access asks again.
    /// </summary>
    private IOcrEngineFactory OcrEngineFactory
    {
      get
      {
        return ocrEngineFactory ?? (ocrEngineFactory = GetOcrService<IOcrEngineFactory>());
      }
    }

    private IOcrInvoiceAnalyzer ocrInvoiceAnalyzer;

    private IOcrInvoiceAnalyzer OcrInvoiceAnalyzer
    {
      get
      {
        return ocrInvoiceAnalyzer ?? (ocrInvoiceAnalyzer = GetOcrService<IOcrInvoiceAnalyzer>());
      }
    }

    private IPlugInManager plugInManager;

    /// <summary>
    /// Read straight from the work item rather than through GetOcrService, because GetOcrService
    /// calls LoadPlugin, which uses this property, and would recurse.
    /// </summary>
    private IPlugInManager PlugInManager
    {
      get
      {
        return plugInManager ?? (plugInManager = workItem.Services.Get<IPlugInManager>());
      }
    }

    private IBenchmarkTraceService benchmarkTraceService;

    private IBenchmarkTraceService BenchmarkTraceService
    {
      get
      {
        return benchmarkTraceService ?? (benchmarkTraceService = workItem.Services.Get<IBenchmarkTraceService>());
      }
    }

    private IOcrPlugin ocrPlugIn;

    private IOcrPlugin OcrPlugIn
    {
      get
      {
        return ocrPlugIn ?? (ocrPlugIn = GetOcrService<IOcrPlugin>());
      }
    }

    private IPublicTrayManager publicTrayManager;

    private IPublicTrayManager PublicTrayManager
    {
      get
      {
        return publicTrayManager ?? (publicTrayManager = workItem.Services.Get<IPublicTrayManager>());
      }
    }

    private IOcrInvoiceData ocrInvoiceData;

    private IOcrInvoiceData OcrInvoiceData
    {
      get
      {
        return ocrInvoiceData ?? (ocrInvoiceData = GetOcrService<IOcrInvoiceData>());
      }
    }

    private IOcrAnalyzerFactory ocrAnalyzerFactory;

    private IOcrAnalyzerFactory OcrAnalyzerFactory
    {
      get
      {
        return ocrAnalyzerFactory ?? (ocrAnalyzerFactory = GetOcrService<IOcrAnalyzerFactory>());
      }
    }

    private IConfigurationManager configurationManager;

    private IConfigurationManager ConfigurationManager
    {
      get
      {
        return configurationManager ?? (configurationManager = workItem.Services.Get<IConfigurationManager>());
      }
    }

    /// <summary>
    /// Tri-state cache for IsAccountingAssistantEnabled: null until the plug-in has answered
    /// without throwing.
    /// </summary>
    private bool? isAccountingAssistentEnabled;

    private string invoiceFilter;

    /// <summary>
    /// Read from the configuration of the ClientBase context with an app-config profile; if the
    /// configured Filter is null the field stays null and the settings are read again on every
    /// access.
    /// </summary>
    private string InvoiceFilter
    {
      get
      {
        if (invoiceFilter == null)
        {
          IConfigurationContext context = new ConfigurationContext("PeldeRel.Fred.ClientBase", new AppConfigProfile());
          InvoiceSettings invoiceSettings = ConfigurationManager.Read<InvoiceSettings>(context);
          invoiceFilter = invoiceSettings.Filter;
        }

        return invoiceFilter;
      }
    }

    private IDmsBaDataAccess dmsBaDataAccess;

    private IDmsBaDataAccess DmsBaDataAccess
    {
      get
      {
        return dmsBaDataAccess ?? (dmsBaDataAccess = workItem.Services.Get<IDmsBaDataAccess>(true));
      }
    }

    /// <summary>
    /// Liste der Formate, die für die Erkennung in Frage kommen
    /// </summary>
    private readonly List<string> analysableDocumentTypes = new List<string>
      {
        ".tif", ".tiff", ".pdf", ".jpg", ".png", ".gif", ".bmp"
      };

    #endregion

    #region Konstruktoren
    /// <summary>
    /// Initializes a new instance of the <see cref="InvoiceManager"/> class.
    /// </summary>
    [InjectionConstructor]
    public InvoiceManager([ServiceDependency] WorkItem workItem)
    {
      this.workItem = workItem;
      // Plug-ins are loaded here, before any lazy OCR property is read, so most GetOcrService
      // calls find their service on the first lookup.
      LoadPlugin();
    }
    #endregion

    #region IInvoiceManager Members

    /// <summary>
    /// Gets a value indicating whether [accounting assistent enabled].
    /// </summary>
    /// <value>
    /// 	<c>true</c> if [accounting assistent enabled]; otherwise, <c>false</c>.
    /// </value>
    public bool IsAccountingAssistantEnabled
    {
      get
      {
        try
        {
          // The plug-in is asked only until a value is stored; if IsActivated throws, nothing is
          // cached, the error is traced and false is returned, so the next read tries again.
          if (!isAccountingAssistentEnabled.HasValue)
          {
            isAccountingAssistentEnabled = OcrPlugIn.IsActivated();
          }

          return isAccountingAssistentEnabled.GetValueOrDefault(false);
        }
        catch (Exception ex)
        {
          Tracer.Error(Namespace.TraceCategory, ex);
          return false;
        }
      }
    }

    /// <summary>
    /// Fügt den OCR-Text des Dokumentes an.
    /// </summary>
    /// <param name="output"></param>
    /// <param name="fulltextXml">Fulltext xml</param>
    public bool AddFulltextFromXml(StringBuilder output, string fulltextXml)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        using (BenchmarkTraceService.TraceScope("Fred: Call OCR Service"))
        {
          using (TraceScope scope = new TraceScope(OpCodes.BusinessModule.GetFulltextFromXml, "Volltext aus XML extrahieren"))
          {
            // An early return happens inside the trace scopes and skips scope.Done, the same as in
            // IsInvoiceDocument and GetInvoiceData.
            if (output == null || string.IsNullOrEmpty(fulltextXml))
            {
              return false;
            }

            IOcrDocument ocrDocument = OcrEngineFactory.GetOcrDocumentFromXml(fulltextXml);

            // AddFulltext returns false when parsing yields null, so unparsable XML gives the same
            // result as empty input.
            var result = AddFulltext(output, ocrDocument);

            scope.Done();

            return result;
          }
        }
      }
    }

    /// <summary>
    /// Fügt das Indexfeld dem Dupliziertext an.
    /// </summary>
    /// <param name="output"></param>
    /// <param name="properties">Eigenschaften</param>
    public void AddIndexfields(StringBuilder output, Dictionary<string, string> properties)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        // Writes a fixed block: header line, six "Label: value" lines in this order, footer line,
        // each ended by CRLF. A missing key gives an empty value, not a skipped line, and
        // properties must not be null because AddIndexfield calls ContainsKey on it.
        output.Append("***Indexfelder***\r\n");

        // Bemerkung (BEMERKUNG)
        AddIndexfield(output, "Bemerkung: ", properties, "BEMERKUNG");

        // Betreff (BETREFF)
        AddIndexfield(output, "Betreff: ", properties, "BETREFF");

        // Auftragsbezeichnung (AUFTRAG_BEZ)
        AddIndexfield(output, "Auftragsbezeichnung: ", properties, "AUFTRAG_BEZ");

        // Mandantenbezeichnung (MANDANT_BEZ)
        AddIndexfield(output, "Mandantenbezeichnung: ", properties, "MANDANT_BEZ");

        // Notizen (NOTIZEN)
        AddIndexfield(output, "Notizen: ", properties, "NOTIZEN");

        // Buchungstext (BUCHUNGSTEXT)
        AddIndexfield(output, "Buchungstext: ", properties, "BUCHUNGSTEXT");

        output.Append("***Ende Indexfelder***\r\n");
      }
    }

    /// <summary>
    /// Fügt mehrere MOXEL Fulltext-XMLs zusammen
    /// </summary>
    /// <param name="xmlFulltextList">MOXEL Fulltext-XML-Liste</param>
    /// <returns>Zusammengefügtes MOXEL Fulltext-XML</returns>
    public string MergeXmlFulltexts(IList<string> xmlFulltextList)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        var ocrDocument = GetMergedOcrDocument(xmlFulltextList);

        // Returns an empty string, never null, when the list is null, empty or starts with an
        // empty entry.
        return ocrDocument != null ? ocrDocument.ToXml() : string.Empty;
      }
    }

    /// <summary>
    /// Prüft anhand der ersten Seite, ob es sich bei dem Volltext um ein Rechnungsbeleg handelt
    /// </summary>
    /// <param name="firstPageFulltextXml">Volltext der ersten Seite</param>
    /// <returns><c>true</c>, wenn es sich um ein Rechnungsbeleg handelt; <c>false</c> sonst.</returns>
    public bool IsInvoiceDocument(string firstPageFulltextXml)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        using (BenchmarkTraceService.TraceScope("Fred: Call Buchungsassistent Service"))
        {
          using (TraceScope scope = new TraceScope(OpCodes.BusinessModule.GetInvoiceData, "Buchungsassistent aufrufen"))
          {
            if (string.IsNullOrEmpty(firstPageFulltextXml))
            {
              return false;
            }

            IOcrDocument firstPageDocument = OcrEngineFactory.GetOcrDocumentFromXml(firstPageFulltextXml);

            // Done is called right after parsing, so the scope covers only the XML conversion and
            // not the regex match.
            scope.Done();

            // Only page 0 is tested; a missing document, page list or page text counts as not an
            // invoice.
            if (firstPageDocument == null || firstPageDocument.Pages == null || firstPageDocument.Pages.Count <= 0 || firstPageDocument.Pages[0].Text == null)
            {
              return false;
            }

            // The configured filter is applied as a case-insensitive regex over the whole
            // first-page text; a match anywhere in it makes the result true.
            return InvoiceFilter != null && Regex.IsMatch(firstPageDocument.Pages[0].Text, InvoiceFilter, RegexOptions.IgnoreCase);
          }
        }
      }
    }

    /// <summary>
    /// Prüft ob das Dokument analysiert werden kann
    /// </summary>
    /// <returns><c>true</c>, wenn das Dokumentenformat erlaubt ist; <c>false</c> sonst.</returns>
    public bool IsDocumentAnalysable(string fileExtension)
    {
      using (IMethodTrace trace = Tracer.TraceMethod(Namespace.TraceCategory, this, fileExtension))
      {
        // Compares the lowered extension including its leading dot: ".PDF" becomes ".pdf" and
        // matches, while "pdf" without the dot does not. A null extension throws.
        bool isAnalysable = analysableDocumentTypes.Contains(fileExtension.ToLower(CultureInfo.InvariantCulture));
        Tracer.SetMethodReturnValue(trace, isAnalysable);
        return isAnalysable;
      }
    }

    /// <summary>
    /// Splitet die XML-Textausgabe von OCR-Engine im Volltext in einzelne Seiten.
    /// </summary>
    public IList<string> SplitXmlFulltext(string xmlFulltext)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        IList<string> list = new List<string>();
        IOcrDocument ocrDocument = OcrEngineFactory.GetOcrDocumentFromXml(xmlFulltext);

        if (ocrDocument == null)
        {
          // An unparsable fulltext gives an empty list, never null.
          return list;
        }

        // The loop only ends if ExtractPage removes the page from ocrDocument; each extracted page
        // becomes one XML string, in the original page order.
        while (ocrDocument.Pages.Count > 0)
        {
          IOcrDocument document = ocrDocument.ExtractPage(0);
          list.Add(document.ToXml());
        }

        return list;
      }
    }

    /// <summary>
    /// Erkennt die Eigenschaften von einer Rechnung per OCR-Engine.
    /// </summary>
    /// <param name="xmlFulltext">Volltext</param>
    /// <param name="companyNumber">Firmennummer</param>
    /// <param name="fileType">Dateityp</param>
    /// <param name="doInvoiceRecognition">Soll die Lieferantenerkennung durchgeführt werden</param>
    /// <returns>Rechnung, wenn der Volltext als Rechnung erkannt wurde; <c>null</c> sonst.</returns>
    public Invoice GetInvoiceData(string xmlFulltext, string companyNumber, string fileType, bool doInvoiceRecognition)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        using (BenchmarkTraceService.TraceScope("Fred: Call Buchungsassistent Service"))
        {
          using (TraceScope scope = new TraceScope(OpCodes.BusinessModule.GetInvoiceData, "Buchungsassistent aufrufen"))
          {
            if (string.IsNullOrEmpty(xmlFulltext))
            {
              // Null is returned both for empty input and, from GetInvoiceFromOcrDocument, when
              // the analyzer finds no invoice or the required sender tax data is missing.
              return null;
            }

            IOcrDocument ocrDocument = OcrEngineFactory.GetOcrDocumentFromXml(xmlFulltext);

            var invoice = GetInvoiceFromOcrDocument(ocrDocument, companyNumber, fileType, doInvoiceRecognition);

            scope.Done();

            return invoice;
          }
        }
      }
    }

    /// <summary>
    /// Schreibt als Vorbereitung für das Lernen (zur Erkennung des Lieferanten) das OCR-Dokument und ggf. die Absenderinformationen weg.
    /// </summary>
    public void PrepareForLearning(Guid documentGuid, ITrayDocument trayDocument)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this, documentGuid))
      {
        if (trayDocument == null)
        {
          return;
        }

        // A document inside a container uses the container's fulltext and analyzer data instead of
        // its own; the same choice is made again for AnalyzerData below.
        var xmlFulltext = PublicTrayManager.GetFulltext(trayDocument.Container == null ? trayDocument.FulltextId : trayDocument.Container.FulltextId);

        if (string.IsNullOrEmpty(xmlFulltext))
        {
          return;
        }

        IOcrDocument ocrDocument = OcrEngineFactory.GetOcrDocumentFromXml(xmlFulltext);

        if (ocrDocument == null)
        {
          return;
        }

        // The OCR document is stored under the GUID's default string form even when no sender info
        // follows.
        OcrInvoiceData.WriteOcrDocument(documentGuid.ToString(), ocrDocument);

        // OCR-Sender
        var xmlAnalyzeData = trayDocument.Container == null ? trayDocument.AnalyzerData : trayDocument.Container.AnalyzerData;

        if (!String.IsNullOrWhiteSpace(xmlAnalyzeData))
        {
          string xmlSender = string.Empty;

          var objAnalyserData = AnalyserDataManager.DeserializeAnalyserData(xmlAnalyzeData, false);

          if (objAnalyserData != null && objAnalyserData.Item != null)
          {
            // Only the first item with the sender-info key is used, and from it only the Value of
            // its first alternative, which is the XML later passed to CreateOcrInvoiceSenderInfo.
            var senderInfoItem = objAnalyserData.Item.Where(analyserDataItem => analyserDataItem.Key == "PeldeRel.Fred.OcrSenderInfo").FirstOrDefault();

            if (senderInfoItem != null)
            {
              xmlSender = senderInfoItem.Alternative[0].Value;
            }
          }

          // Sender info is written only when that XML is non-empty, so a document without analyzer
          // data gets the OCR document alone.
          if (!string.IsNullOrEmpty(xmlSender))
          {
            IOcrInvoiceSenderInfo ocrInvoiceSenderInfo = OcrAnalyzerFactory.CreateOcrInvoiceSenderInfo(xmlSender);

            OcrInvoiceData.WriteOcrSenderInfo(documentGuid.ToString(), ocrInvoiceSenderInfo);
          }
        }
      }
    }

    #endregion

    #region Hilfsmethoden

    /// <summary>
    /// Gets the invoice from OCR document.
    /// </summary>
    /// <param name="ocrDocument">The OCR document.</param>
    /// <param name="companyNumber">The company number.</param>
    /// <param name="fileType">Type of the file.</param>
    /// <param name="doInvoiceRecognition">Soll die Lieferantenerkennung durchgeführt werden</param>
    /// <returns>Invoice, if the document has been recognized as invoice; <c>null</c> otherwise.</returns>
    private Invoice GetInvoiceFromOcrDocument(IOcrDocument ocrDocument, string companyNumber, string fileType, bool doInvoiceRecognition)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        // Created before the try, so the swallowed exception path below can still return this
        // partly filled invoice instead of null.
        var invoice = new Invoice();

        try
        {
          // Runs the analyzer with an empty second argument and InvoiceTypes.Reader; a null result
          // means the text is not an invoice.
          IOcrInvoice ocrInvoice = OcrInvoiceAnalyzer.Run(ocrDocument, string.Empty, companyNumber, InvoiceTypes.Reader);

          if (ocrInvoice == null)
          {
            return null;
          }

          if (doInvoiceRecognition)
          {
            // Because && binds tighter than ||, this reads: no sender, or both TaxNumber and TaxId
            // missing or empty. A sender with only a TaxId therefore passes.
            if (ocrInvoice.Sender == null
              || (ocrInvoice.Sender.TaxNumber == null || string.IsNullOrEmpty(ocrInvoice.Sender.TaxNumber.WordValue))
              && (ocrInvoice.Sender.TaxId == null || string.IsNullOrEmpty(ocrInvoice.Sender.TaxId.WordValue)))
            {
              return null;
            }
          }

          // PDF files get a target resolution of 96 so positions are scaled; every other type
          // passes 0, which keeps the original pixel positions in GetRectangleFromWord. The
          // comparison ignores case, so ".PDF" also gives 96.
          var newDpi = (string.Compare(fileType, ".pdf", StringComparison.CurrentCultureIgnoreCase) == 0) ? 96 : 0;

          invoice.Amount = GetOcrItemValue(ocrInvoice.Amount, ocrDocument, newDpi);
          invoice.Date = GetOcrItemValue(ocrInvoice.Date, ocrDocument, newDpi);
          // The invoice number goes through GetInvoiceNumber, which also normalises it; amount and
          // date are copied as read.
          invoice.Number = GetInvoiceNumber(ocrDocument, ocrInvoice, newDpi);
          invoice.TorderelInfo = GetTorderelInfo(ocrInvoice);

          if (ocrInvoice.Sender != null && ocrInvoice.Sender.Info != null)
          {
            invoice.SenderInfo = ocrInvoice.Sender.Info.ToXml();
          }

          if (ocrInvoice.AccountingInfo != null)
          {
            // The sender becomes a placeholder expression built from the personal account and
            // company number, e.g. account 70001 and company 1 give
            // "{Dms.Company.BusinessPartner(70001,1)}".
            invoice.Sender = "{Dms.Company.BusinessPartner(" + ocrInvoice.AccountingInfo.PersonalAccount + "," + companyNumber + ")}";

            if (ocrInvoice.AccountingInfo.AccountingEntries != null)
            {
              // Only the first accounting entry is copied; the break ends the loop after one pass.
              foreach (var accountingInfo in ocrInvoice.AccountingInfo.AccountingEntries)
              {
                invoice.AccountingKey = accountingInfo.AccountingKey;
                invoice.Cost1 = accountingInfo.Cost1;
                invoice.Cost2 = accountingInfo.Cost2;
                invoice.ImpersonalAccount = accountingInfo.ImpersonalAccount;
                invoice.VoucherField1 = accountingInfo.VoucherField1;
                invoice.VoucherField2 = accountingInfo.VoucherField2;

                break;
              }
            }
          }
          else
          {
            // Without accounting info the partner is looked up first in the DMS master data by tax
            // ID, then, if that finds nothing, in the OCR archive data by tax ID and tax number;
            // Sender stays null when both lookups come back empty.
            string partner = null;

            if (!string.IsNullOrEmpty(ocrInvoice.Sender?.TaxId?.WordValue ?? null))
            {
              partner = DmsBaDataAccess.ReadBusinessPartnerFromDmsMasterData(companyNumber, ocrInvoice.Sender?.TaxId?.WordValue ?? null);
            }

            if (string.IsNullOrEmpty(partner))
            {
              if (!string.IsNullOrEmpty(ocrInvoice.Sender?.TaxId?.WordValue ?? null)
                  || !string.IsNullOrEmpty(ocrInvoice.Sender?.TaxNumber?.WordValue ?? null))
              {
                partner = DmsBaDataAccess.ReadBusinessPartnerFromOcrArchiveData(companyNumber, ocrInvoice.Sender?.TaxId?.WordValue, ocrInvoice.Sender?.TaxNumber?.WordValue);
              }
            }

            if (!string.IsNullOrEmpty(partner))
            {
              invoice.Sender = partner;
            }
          }
        }
        catch (TargetInvocationException ex)
        {
          // A TargetParameterCountException inside a reflection call is traced as a missing DMS
          // login and swallowed, so the invoice filled so far is returned; every other exception
          // is traced and rethrown.
          if (ex.InnerException is TargetParameterCountException)
          {
            Tracer.Error(Namespace.TraceCategory,
              new Torderel.Framework.Diagnostics.FrameworkException("Keine DMS-Anmeldung erfolgt.", ex));
          }
          else
          {
            Tracer.Error(Namespace.TraceCategory, ex);
            throw;
          }
        }
        catch (Exception ex)
        {
          Tracer.Error(Namespace.TraceCategory, ex);
          throw;
        }

        return invoice;
      }
    }

    /// <summary>
    /// Returns OCR result with position and page index.
    /// </summary>
    /// <typeparam name="T">Type of data to return</typeparam>
    /// <param name="ocrItem">The OCR item.</param>
    /// <param name="ocrDocument">The OCR document.</param>
    /// <param name="newDpi">The new DPI.</param>
    /// <returns>OCR result with position and page index.</returns>
    private InvoiceData<T> GetOcrItemValue<T>(IOcrItem<T> ocrItem, IOcrDocument ocrDocument, int newDpi)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        var invoiceData = new InvoiceData<T>();

        // Without a recognised word the result keeps HasValue false, default data, position and
        // page index, and a null Confidence.
        if (ocrItem != null && ocrItem.Word != null)
        {
          invoiceData.HasValue = true;
          invoiceData.Data = ocrItem.WordValue;
          invoiceData.Position = GetRectangleFromWord(ocrItem.Word, ocrDocument, newDpi);
          invoiceData.PageIndex = ocrItem.Word.PageIndex;
          invoiceData.Confidence = ocrItem.Confidence.ToString();

          // The confidence is stored as its enum name, and ContainsUnknownSpecialCharacters is
          // mapped to Suspiciuos.
          if (invoiceData.Confidence == OcrConfidence.ContainsUnknownSpecialCharacters.ToString())
          {
            invoiceData.Confidence = OcrConfidence.Suspiciuos.ToString();
          }
        }

        return invoiceData;
      }
    }

    /// <summary>
    /// Gets the rectangle from OCR word.
    /// </summary>
    /// <param name="ocrWord">The OCR word.</param>
    /// <param name="ocrDocument">The OCR document.</param>
    /// <param name="newDpi">The new DPI.</param>
    /// <returns>Rectangle</returns>
    private Rectangle GetRectangleFromWord(IOcrWord ocrWord, IOcrDocument ocrDocument, int newDpi)
    {
      // With newDpi 0 the word's original position is returned unchanged, without rotation or
      // margin.
      if (newDpi == 0)
      {
        return new Rectangle
          {
            Height = ocrWord.OriginalPosition.Height,
            Width = ocrWord.OriginalPosition.Width,
            X = ocrWord.OriginalPosition.Left,
            Y = ocrWord.OriginalPosition.Top
          };
      }
      else
      {
        IOcrArea ocrArea = ocrDocument.Pages[ocrWord.PageIndex];
        // Otherwise the word is first rotated by the page orientation, then scaled from the page
        // DPI to newDpi with integer division and widened by OFFSET on every side. Example:
        // rotated Left 300, Top 600, width 150, height 60 at 300 DPI with newDpi 96 gives X 93, Y
        // 189, Width 54, Height 25.
        var rotatedPosition = GetRotatedPosition(ocrWord, ocrArea, ocrDocument.Statistics[ocrWord.PageIndex].Orientation);
        const int OFFSET = 3;
        return new Rectangle
          {
            Height = (rotatedPosition.Height * newDpi) / ocrArea.Dpi.DpiY + 2 * OFFSET,
            Width = (rotatedPosition.Width * newDpi) / ocrArea.Dpi.DpiX + 2 * OFFSET,
            X = (rotatedPosition.Left * newDpi) / ocrArea.Dpi.DpiX - OFFSET,
            Y = (rotatedPosition.Top * newDpi) / ocrArea.Dpi.DpiY - OFFSET
          };
      }
    }

    /// <summary>
    /// Rotiert die Position
    /// </summary>
    /// <param name="ocrWord">Das OCR-Wort</param>
    /// <param name="ocrArea">Die OCR-Seite</param>
    /// <param name="orientation">Orientation</param>
    /// <returns>Rechteck mit den rotierten Koordinaten</returns>
    private static Rectangle GetRotatedPosition(IOcrWord ocrWord, IOcrArea ocrArea, int orientation)
    {
      Rectangle rotatedPosition = new Rectangle();
      // Maps the word's Position into the page frame for orientations 1 to 4: 1 copies it, 2 and 4
      // swap width and height and mirror one axis, 3 mirrors both axes. Any other value leaves all
      // four fields zero. Example for 3 on an area 2000 by 3000: Left 100, Top 200, size 300 by 50
      // maps to X 1600, Y 2750.
      switch (orientation)
      {
        case 1:
          rotatedPosition.X = ocrWord.Position.Left;
          rotatedPosition.Y = ocrWord.Position.Top;
          rotatedPosition.Height = ocrWord.Position.Height;
          rotatedPosition.Width = ocrWord.Position.Width;
          break;
        case 2:
          rotatedPosition.X = ocrWord.Position.Top;
          rotatedPosition.Y = ocrArea.Position.Width - ocrWord.Position.Left - ocrWord.Position.Width;
          rotatedPosition.Height = ocrWord.Position.Width;
          rotatedPosition.Width = ocrWord.Position.Height;
          break;
        case 3:
          rotatedPosition.X = ocrArea.Position.Width - ocrWord.Position.Left - ocrWord.Position.Width;
          rotatedPosition.Y = ocrArea.Position.Height - ocrWord.Position.Top - ocrWord.Position.Height;
          rotatedPosition.Height = ocrWord.Position.Height;
          rotatedPosition.Width = ocrWord.Position.Width;
          break;
        case 4:
          rotatedPosition.X = ocrArea.Position.Height - ocrWord.Position.Top - ocrWord.Position.Height;
          rotatedPosition.Y = ocrWord.Position.Left;
          rotatedPosition.Height = ocrWord.Position.Width;
          rotatedPosition.Width = ocrWord.Position.Height;
          break;
      }
      return rotatedPosition;
    }

    /// <summary>
    /// Plugin laden.
    /// </summary>
    private void LoadPlugin()
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        // Each plug-in is loaded by name, and activation runs once after all loads; calling this
        // again repeats the same loads and activation.
        PlugInManager.LoadPlugIn("PeldeRel.Ocr.Engine");
        PlugInManager.LoadPlugIn("PeldeRel.Ocr.InvoiceData.Saperion");
        PlugInManager.LoadPlugIn("PeldeRel.Ocr.AnalyzerPlugIn");
        PlugInManager.LoadPlugIn("OcrPlugIn");

        PlugInManager.LoadPlugIn("PeldeRel.Ocr.TableConfiguration");

        PlugInManager.ActivatePlugIns();
      }
    }

    /// <summary>
    /// Gets an OCR service and loads the OCR plug-in, if it wasn't loaded before.
    /// </summary>
    /// <typeparam name="T">Type of the service</typeparam>
    /// <returns>The service</returns>
    private T GetOcrService<T>() where T : class
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        var service = workItem.Services.Get<T>();

        // If the service is missing, the plug-ins are loaded again and the lookup is repeated
        // once; a service that is still missing is returned as null.
        if (service == null)
        {
          LoadPlugin();
          service = workItem.Services.Get<T>();
        }

        return service;
      }
    }

    /// <summary>
    /// Fügt den Volltext mit den Positionsangaben der Wörter seitenweise in das Output-Objekt ein.
    /// </summary>
    /// <param name="output"></param>
    /// <param name="ocrDocument"></param>
    private bool AddFulltext(StringBuilder output, IOcrDocument ocrDocument)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        if (ocrDocument == null)
        {
          return false;
        }

        // Page numbers in the output are 1-based.
        int page = 0;

        // Marker bytes are turned into characters with Encoding.Default, so the characters written
        // depend on the machine's ANSI code page.
        byte[] UNICODE_PREFIX = new byte[] { (byte)128, (byte)64 };
        byte[] TERMINATOR = new byte[] { (byte)129 };
        byte[] PAGE_PREFIX = new byte[] { (byte)128, (byte)74 };

        foreach (var ocrArea in ocrDocument.Pages)
        {
          page++;
          output.Append(Encoding.Default.GetString(PAGE_PREFIX));
          output.Append(page.ToString(CultureInfo.InvariantCulture));
          output.Append(Encoding.Default.GetString(TERMINATOR));

          // Page size is the original Right or Bottom scaled from DPI to original DPI with integer
          // division, e.g. Right 2480, DpiX 300, DpiXOriginal 200 gives 1653.
          Int32 pageWidth = (((Int32)ocrArea.OriginalPosition.Right) * ocrArea.Dpi.DpiXOriginal) / ocrArea.Dpi.DpiX;
          Int32 pageHeight = (((Int32)ocrArea.OriginalPosition.Bottom) * ocrArea.Dpi.DpiYOriginal) / ocrArea.Dpi.DpiY;

          foreach (var ocrWord in ocrArea.WordsLineByLine)
          {
            // Sonderzeichen (außerhalb Latin-1, außer Euro-Zeichen) ignorieren
            bool isUnknownSpecialCharacter = false;
            string wordText = ocrWord.Text;

            // A word with any character above U+00FF other than the euro sign U+20AC is dropped
            // whole, including its separator, so if it ended a line the next word continues on the
            // same line.
            for (int i = 0; i < wordText.Length; i++)
            {
              char letter = wordText[i];

              if (letter > 0x00FF && letter != 0x20AC)
              {
                isUnknownSpecialCharacter = true;
                break;
              }
            }

            if (isUnknownSpecialCharacter)
            {
              continue;
            }

            // Each word record is: marker, "width;height;page;left;right;top;bottom", terminator,
            // then the word text; all coordinates come from the word's original position.
            output.Append(Encoding.Default.GetString(UNICODE_PREFIX));
            output.Append(pageWidth);
            output.Append(";");
            output.Append(pageHeight);
            output.Append(";");
            output.Append(page.ToString(CultureInfo.InvariantCulture));
            output.Append(";");
            output.Append(ocrWord.OriginalPosition.Left);
            output.Append(";");
            output.Append(ocrWord.OriginalPosition.Right);
            output.Append(";");
            output.Append(ocrWord.OriginalPosition.Top);
            output.Append(";");
            output.Append(ocrWord.OriginalPosition.Bottom);
            output.Append(Encoding.Default.GetString(TERMINATOR));
            output.Append(ocrWord.Text);

            // A newline follows the last word of a line, a single space follows every other word.
            if (ocrWord.EndInfo == OcrEndOfWordInfo.LastWordInLine)
            {
              output.Append(Environment.NewLine);
            }
            else
            {
              output.Append(" ");
            }
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Combines mutiple MOXEL Fulltexts into one OCR document.
    /// </summary>
    /// <param name="xmlFulltextList">MOXEL Fulltext XML List</param>
    /// <returns>OCR Document containing all pages.</returns>
    private IOcrDocument GetMergedOcrDocument(ICollection<string> xmlFulltextList)
    {
      using (Tracer.TraceMethod(Namespace.TraceCategory, this))
      {
        // Only the first entry is checked for emptiness; later entries are parsed and appended in
        // list order to the first document, which is returned as the merged result.
        if (xmlFulltextList == null || !xmlFulltextList.Any() || string.IsNullOrEmpty(xmlFulltextList.First()))
        {
          return null;
        }

        var ocrDocument = OcrEngineFactory.GetOcrDocumentFromXml(xmlFulltextList.First());

        if (ocrDocument == null)
        {
          return null;
        }

        for (int i = 1; i < xmlFulltextList.Count(); i++)
        {
          var nextDocument = OcrEngineFactory.GetOcrDocumentFromXml(xmlFulltextList.ElementAt(i));

          if (nextDocument != null)
          {
            ocrDocument.AddDocument(nextDocument);
          }
        }

        return ocrDocument;
      }
    }

    /// <summary>
    /// Returns TORDEREL information as XML string.
    /// </summary>
    /// <param name="ocrInvoice">The invoice</param>
    /// <returns>TORDEREL information as XML string.</returns>
    private string GetTorderelInfo(IOcrInvoice ocrInvoice)
    {
      return OcrPlugIn.GetTorderelInfo(ocrInvoice, 0);
    }

    /// <summary>
    /// Fügt ein Indexfeld dem Dupliziertext an.
    /// </summary>
    /// <param name="output">output</param>
    /// <param name="indexfield">indexfield</param>
    /// <param name="properties">Eigenschaften</param>
    /// <param name="propertyName">Name</param>
    private void AddIndexfield(StringBuilder output, string indexfield, Dictionary<string, string> properties, string propertyName)
    {
      output.Append(indexfield);

      string bemerkung = String.Empty;

      // The label is always written, so a missing key still produces its line with an empty value.
      if (properties.ContainsKey(propertyName))
      {
        bemerkung = properties[propertyName];
      }

      output.Append(bemerkung);
      output.Append("\r\n");
    }

    /// <summary>
    /// Gibt die Rechnungs-Nummer zurück.
    /// </summary>
    /// <param name="ocrDocument">ocrDocument</param>
    /// <param name="ocrInvoice">ocrInvoice</param>
    /// <param name="newDpi">Neue DPI</param>
    /// <returns>Rechnungsnummer</returns>
    private InvoiceData<string> GetInvoiceNumber(IOcrDocument ocrDocument, IOcrInvoice ocrInvoice, Int32 newDpi)
    {
      InvoiceData<string> invoiceNumber = GetOcrItemValue(ocrInvoice.Number, ocrDocument, newDpi);
      // Position, page and confidence are kept from the OCR word even when normalisation empties
      // Data, so HasValue can be true with an empty number.
      invoiceNumber.Data = GetValidInvoiceNumber(invoiceNumber.Data);

      return invoiceNumber;
    }

    /// <summary>
    /// Gibt eine korrigierte Rechnungsnummer bzw. leer zurück, wenn die Rechnungsnummer nicht TORDEREL-konform ist.
    /// </summary>
    /// <param name="invoiceNumber">Rechnungsnummer</param>
    /// <returns>TORDEREL-konforme Rechnungsnummer</returns>
    private string GetValidInvoiceNumber(string invoiceNumber)
    {
      if (string.IsNullOrWhiteSpace(invoiceNumber))
      {
        return string.Empty;
      }

      // The pattern lists the allowed characters: ASCII letters, digits, underscore and $ & % * +
      // - /.
      string TORDEREL_FORBIDDEN_CHARACTERS = @"[a-zA-Z_0-9\$\&\%\*\+\-\/]+";
      const int TORDEREL_MAX_LENGTH = 36;

      // Dots, spaces and umlauts are removed before the length check, so they never count toward
      // the limit.
      string validInvoiceNumber = invoiceNumber;

      // Punkte, Umlaute und Leerzeichen löschen
      validInvoiceNumber = validInvoiceNumber
        .Replace(".", "")
        .Replace(" ", "")
        .Replace("Ä", "")
        .Replace("ä", "")
        .Replace("Ü", "")
        .Replace("ü", "")
        .Replace("Ö", "")
        .Replace("ö", "");

      // Rechnungsnummer auf die letzten Zeichen kürzen
      if (validInvoiceNumber.Length > TORDEREL_MAX_LENGTH)
      {
        // Keeps the last 36 characters, e.g. a 40-character number loses its first 4.
        validInvoiceNumber = validInvoiceNumber.Substring((validInvoiceNumber.Length - TORDEREL_MAX_LENGTH), TORDEREL_MAX_LENGTH);
      }

      Regex r = new Regex(TORDEREL_FORBIDDEN_CHARACTERS);
      Match m = r.Match(validInvoiceNumber);

      // The number is valid only if one match spans the whole string; any other character, such as
      // ß or #, breaks the match and the result becomes empty. Example: "RE-12/ 0815.1" becomes
      // "RE-12/08151" and passes, while "RE#1" returns empty.
      if (m.Success && m.Value.Length == validInvoiceNumber.Length && !m.NextMatch().Success)
      {
        // The trace notes a change only when something was removed or cut.
        if (invoiceNumber != validInvoiceNumber)
        {
          Tracer.Information(Namespace.TraceCategory, "Invoice Number was formated: german special symbols removed, length shortened to 36 digits");
        }

        return validInvoiceNumber;
      }

      Tracer.Information(Namespace.TraceCategory, "Invoice Number could not be formated, according to TORDEREL Rechnungswesen rules.");

      return string.Empty;
    }
    #endregion
  }
}
