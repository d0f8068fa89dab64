/*
 * Builds import data from one XML document element. Index fields come from named child elements
 * and each file comes from a datei child; read failures surface as DibuException naming the
 * element. The index date, number, amount and currency are also serialized into a VoucherInfo
 * string stored as TorderelInfo, which later feeds the booking fallbacks and the recognized-text
 * elements. Index data is filled before files are read, so an invalid uuid stops the build before
 * any file entry is touched.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace PeldeRel.PlugIn.Dibu.Business
{
    internal static class ImportDataBuilder
    {
        internal static DibuImportData BuildImportData(XElement documentElement)
        {
            DibuImportData importData = new DibuImportData();
            FillIndexData(documentElement, importData.IndexData);
            AddFiles(documentElement, importData);
            return importData;
        }

        /// <summary>
        /// Files whose Verarbeitungsinfo is exactly "DTA" are skipped. The comparison is ordinal
        /// and case-sensitive, and a file without Verarbeitungsinfo is kept.
        /// </summary>
        private static void AddFiles(XContainer documentElement, DibuImportData importData)
        {
            var fileElements = documentElement.Elements("datei");
            foreach (var fileElement in fileElements)
            {
                var fileInfo = BuildFileInfo(fileElement);

                if (fileInfo.Verarbeitungsinfo == "DTA")
                {
                    continue;
                }

                importData.AddFile(fileInfo);
            }
        }

        [SuppressMessage("Style", "IDE0032:Automatische Eigenschaft verwenden", Justification = "Sonst ergibt sich zwangsweise Duplicated Code")]
        private static void FillIndexData(XElement documentElement, DibuIndexData indexData)
        {
            // The uuid must be in format D: 32 hex digits in hyphen-separated groups of
            // 8-4-4-4-12, without braces. A missing element gives null, which also fails the check
            // and throws.
            indexData.Id = ReadElementValue(documentElement, "uuid");

            if (!IsValidGuid(indexData.Id))
            {
                throw new DibuException("Der Wert '" + indexData.Id + "' ist keine gültige GUID");
            }

            indexData.Belegdatum = ReadElementDateValue(documentElement, "belegdatum");
            indexData.Belegnummer = ReadElementValue(documentElement, "belegnr");
            indexData.Betrag = ReadElementDecimalValue(documentElement, "betragbrutto");
            indexData.Waehrung = ReadElementValue(documentElement, "waehrung");
            indexData.Beschreibung = ReadElementValue(documentElement, "bezeichnung");
            indexData.Notiz = ReadElementValue(documentElement, "notiz");
            indexData.BelegArt = ReadElementValue(documentElement, "belegart");
            // This step must run after the date, number, amount and currency have been read,
            // because it serializes those values.
            indexData.TorderelInfo = BuildTorderelInfo(indexData.Belegdatum, indexData.Belegnummer, indexData.Betrag, indexData.Waehrung);
        }

        private static bool IsValidGuid(string id)
        {
            return Guid.TryParseExact(id, "D", out _);
        }

        /// <summary>
        /// Only present values are written, and the currency is written only together with an
        /// amount. When nothing is written, the serialized string is empty and null is returned
        /// instead, which BuildOcrElements treats as having no data.
        /// </summary>
        private static string BuildTorderelInfo(DateTime? belegdatum, string belegnummer, decimal? betrag, string waehrung)
        {
            var voucherInfo = new VoucherInfo();

            if (belegdatum != null)
            {
                voucherInfo.SetValue(VoucherKeyword.Belegdatum, (DateTime)belegdatum);
            }

            if (belegnummer != null)
            {
                voucherInfo.SetValue(VoucherKeyword.Belegnummer, belegnummer);
            }

            if (betrag != null)
            {
                voucherInfo.SetValue(VoucherKeyword.BetragBrutto, (decimal)betrag);

                if (waehrung != null)
                {
                    voucherInfo.SetValue(VoucherKeyword.Waehrung, waehrung);
                }
            }

            string torderelInfo = voucherInfo.ToString();

            return !torderelInfo.Any() ? null : torderelInfo;
        }

        /// <summary>
        /// Missing or empty element text gives default(T) without calling the parser, so optional
        /// values end up null. Any parse error is wrapped in a DibuException naming the element.
        /// </summary>
        private static T ReadElementValue<T>(XContainer element, string childElementName, Func<string, T> parseFunc)
        {
            string value;
            T result;
            try
            {
                value = ReadElementValue(element, childElementName);
                result = !string.IsNullOrEmpty(value) ? parseFunc(value) : default;
            }
            catch (Exception ex)
            {
                throw new DibuException("Fehler beim Lesen vom Element " + childElementName, ex);
            }

            return result;
        }

        private static DateTime? ReadElementDateValue(XElement element, string childElementName)
        {
            try
            {
                // The text needs a two-digit day and month and a four-digit year, separated by
                // dots; single-digit days or other separators throw.
                return ReadElementValue(element, childElementName, s => (DateTime?)DateTime.ParseExact(s, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None));
            }
            catch (Exception ex)
            {
                throw new DibuException("Fehler beim Lesen vom Element " + childElementName, ex);
            }
        }

        private static DateTime? ReadElementDateAndTimeValue(XElement element, string childElementName)
        {
            try
            {
                // Same as the date format, followed by a 24-hour time with seconds.
                return ReadElementValue(element, childElementName, s => (DateTime?)DateTime.ParseExact(s, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None));
            }
            catch (Exception ex)
            {
                throw new DibuException("Fehler beim Lesen vom Element " + childElementName, ex);
            }
        }

        private static decimal? ReadElementDecimalValue(XElement element, string childElementName)
        {
            try
            {
                // The comma is the decimal separator, so "1234,56" gives 1234.56; a leading sign
                // is accepted.
                return ReadElementValue(element, childElementName, s => (decimal?)decimal.Parse(s, NumberStyles.Number, DibuCurrencyFormatInfo));
            }
            catch (Exception ex)
            {
                throw new DibuException("Fehler beim Lesen vom Element " + childElementName, ex);
            }
        }

        private static string ReadElementValue(XContainer element, string childElementName)
        {
            try
            {
                // Takes the first child with that name and its concatenated text; a missing child
                // gives null.
                return element.Element(childElementName)?.Value;
            }
            catch (Exception ex)
            {
                throw new DibuException("Fehler beim Lesen vom Element " + childElementName, ex);
            }
        }

        /// <summary>
        /// Path holds the name relative to the index file until ImportDataReader combines it with
        /// the index directory.
        /// </summary>
        private static DibuFileInfo BuildFileInfo(XElement fileElement)
        {
            return new DibuFileInfo
            {
                Id = ReadElementValue(fileElement, "uuid"),
                Erstelldatum = ReadElementDateAndTimeValue(fileElement, "erstelltam"),
                Path = ReadElementValue(fileElement, "name"),
                Verarbeitungsinfo = ReadElementValue(fileElement, "verarbeitungsinfo"),
                Ursprung = FormatUrsprung(ReadElementValue(fileElement, "ursprung"))
            };
        }

        /// <summary>
        /// Strips the directory and extension only when there is an extension: "scan\beleg.pdf"
        /// gives "beleg", while "scan\beleg" is returned unchanged. Null and empty values pass
        /// through.
        /// </summary>
        internal static string FormatUrsprung(string ursprung)
        {
            if (string.IsNullOrEmpty(ursprung))
            {
                return ursprung;
            }

            if (!Path.HasExtension(ursprung))
            {
                return ursprung;
            }

            return Path.GetFileNameWithoutExtension(ursprung);
        }

        /// <summary>
        /// Static fields are initialized before any method of the class runs, so the parse lambdas
        /// see this field set even though it is declared last.
        /// </summary>
        private static readonly NumberFormatInfo DibuCurrencyFormatInfo = new NumberFormatInfo
        {
            NumberDecimalDigits = 2,
            NumberDecimalSeparator = ","
        };
    }
}
