/*
 * Turns one index record into booking data. The constructor parses the record's Stichworte and
 * TorderelInfo into a VoucherInfo. Each field then prefers the record's own property and falls
 * back to the matching voucher keyword; fields that have no property come from the keywords alone.
 * Finally, Belegfeld1, Datum and RechBetrag, if still null, are filled from the keywords with the
 * Unsafe suffix, so those keywords rank last. Text conversions never throw and give null on
 * unusable input, and ToString lists only the fields that are set, as label=value pairs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using Torderel.Framework.Diagnostics;
using Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface;

namespace PeldeRel.PlugIn.Dibu.Business
{
    public class DocumentData : IDocumentData
    {
        /// <summary>
        /// This currency is returned whenever the record carries its own amount; the record's
        /// Waehrung property is never read in this class.
        /// </summary>
        private const string StandardWaehrung = "EUR";

        /// <summary>
        /// Belegfeld1, Datum and RechBetrag keep private setters because the fallback step assigns
        /// them after the constructor has set every other field.
        /// </summary>
        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public string Belegfeld1 { get; private set; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public string Belegfeld2 { get; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public short? BuSchluessel { get; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public string Buchungstext { get; }

        public DateTime? Datum { get; private set; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public string DocumentId { get; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public int? GegenKonto { get; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public int? Konto { get; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public string Kost1 { get; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public string Kost2 { get; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public decimal? KostMenge { get; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public decimal? RechBetrag { get; private set; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public char? SHKennzeichen { get; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public decimal? Skonto { get; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        public string Waehrung { get; }

        /// <summary>
        /// Appends the fields in this fixed order as label=value; pairs, for example
        /// "DocumentId=AB;RechBetrag=12.50;". DocumentId is never null, so it always appears, even
        /// as "DocumentId=;".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            AppendIfNotNull(sb, DocumentId, nameof(DocumentId));
            AppendIfNotNull(sb, Datum, nameof(Datum));
            AppendIfNotNull(sb, Waehrung, nameof(Waehrung));
            AppendIfNotNull(sb, RechBetrag, nameof(RechBetrag));
            AppendIfNotNull(sb, SHKennzeichen, nameof(SHKennzeichen));
            AppendIfNotNull(sb, Belegfeld1, nameof(Belegfeld1));
            AppendIfNotNull(sb, Belegfeld2, nameof(Belegfeld2));
            AppendIfNotNull(sb, BuSchluessel, nameof(BuSchluessel));
            AppendIfNotNull(sb, Buchungstext, nameof(Buchungstext));
            AppendIfNotNull(sb, Konto, nameof(Konto));
            AppendIfNotNull(sb, GegenKonto, nameof(GegenKonto));
            AppendIfNotNull(sb, Kost1, nameof(Kost1));
            AppendIfNotNull(sb, Kost2, nameof(Kost2));
            AppendIfNotNull(sb, KostMenge, nameof(KostMenge));
            AppendIfNotNull(sb, Skonto, nameof(Skonto));

            return sb.ToString();
        }

        /// <summary>
        /// A nullable value type without a value boxes to null, so empty nullable fields are
        /// skipped here as well. The invariant culture writes decimals with a dot whatever the
        /// user's settings are.
        /// </summary>
        private static void AppendIfNotNull(StringBuilder stringBuilder, object value, string label)
        {
            if (value == null)
            {
                return;
            }

            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}={1};", label, value);
        }

        /// <summary>
        /// The order of steps matters: the regular lookups run first and AddUnsafeValues runs last,
        /// so its keywords only fill gaps and never override a regular value.
        /// </summary>
        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "Nicht von uns")]
        internal DocumentData(DibuIndexData dibuIndexData)
        {
            Guard.ArgumentNotNull(dibuIndexData, "dibuDocumentData");

            var voucherInfo = new VoucherInfo();
            // For imported records, the second argument is the string that ImportDataBuilder
            // composes from the record's own date, number, amount and currency.
            voucherInfo.Parse(dibuIndexData.Stichworte, dibuIndexData.TorderelInfo);

            DocumentId = ConvertDocumentId(dibuIndexData.Id);

            Belegfeld1 = GetTextValue(dibuIndexData, d => d.Belegnummer, VoucherKeyword.Belegnummer, voucherInfo);
            Datum = GetDateValue(dibuIndexData, d => d.Belegdatum, VoucherKeyword.Belegdatum, voucherInfo);
            RechBetrag = GetDecimalValue(dibuIndexData, d => d.Betrag, VoucherKeyword.BetragBrutto, voucherInfo);
            Kost1 = GetTextValue(dibuIndexData, d => d.Kost1, VoucherKeyword.Kost1, voucherInfo);
            Kost2 = GetTextValue(dibuIndexData, d => d.Kost2, VoucherKeyword.Kost2, voucherInfo);
            KostMenge = GetDecimalValue(dibuIndexData, d => d.KostMenge, VoucherKeyword.KostMenge, voucherInfo);
            // Konto, Belegfeld2, Buchungstext, Skonto, SHKennzeichen and BuSchluessel pass no
            // property selector, so they are read only from the voucher keywords.
            Konto = ConvertToInt(GetTextValue(dibuIndexData, null, VoucherKeyword.Konto, voucherInfo));
            GegenKonto = GetIntValue(dibuIndexData, d => d.GeschaeftspartnerKonto, VoucherKeyword.GegenKonto, voucherInfo);
            Belegfeld2 = GetTextValue(dibuIndexData, null, VoucherKeyword.Belegfeld2, voucherInfo);
            Buchungstext = GetTextValue(dibuIndexData, null, VoucherKeyword.Buchungstext, voucherInfo);
            Skonto = GetDecimalValue(dibuIndexData, null, VoucherKeyword.Skonto, voucherInfo);
            SHKennzeichen = ConvertToChar(GetTextValue(dibuIndexData, null, VoucherKeyword.SollHabenKennzeichen, voucherInfo));
            BuSchluessel = ConvertToShort(GetTextValue(dibuIndexData, null, VoucherKeyword.BuSchluessel, voucherInfo));
            // The currency is decided from the record's Betrag, not from the final RechBetrag. An
            // amount found only under the unsafe keyword therefore leaves the currency to the
            // Waehrung keyword.
            Waehrung = GetWaehrung(dibuIndexData, voucherInfo);

            AddUnsafeValues(this, voucherInfo);
        }

        /// <summary>
        /// With Betrag 100 the result is EUR. With Betrag null it is the value of the Waehrung
        /// keyword, or null when that keyword is absent.
        /// </summary>
        private static string GetWaehrung(DibuIndexData dibuIndexData, VoucherInfo voucherInfo)
        {
            if (dibuIndexData.Betrag != null)
            {
                return StandardWaehrung;
            }

            return GetTextValueFromVoucherInfo(VoucherKeyword.Waehrung, voucherInfo);
        }

        /// <summary>
        /// Each step returns early when its field already has a value, so a value found by the
        /// regular lookup is never overwritten.
        /// </summary>
        private static void AddUnsafeValues(DocumentData documentData, VoucherInfo voucherInfo)
        {
            AddUnsafeBelegfeld1(documentData, voucherInfo);
            AddUnsafeDatum(documentData, voucherInfo);
            AddUnsafeRechBetrag(documentData, voucherInfo);
        }

        private static void AddUnsafeRechBetrag(DocumentData documentData, VoucherInfo voucherInfo)
        {
            if (documentData.RechBetrag != null)
            {
                return;
            }

            // When TryGetValue fails, the amount stays null.
            documentData.RechBetrag = voucherInfo.TryGetValue(VoucherKeyword.BetragBruttoUnsafe, out decimal result) ? result : (decimal?)null;
        }

        private static void AddUnsafeDatum(DocumentData documentData, VoucherInfo voucherInfo)
        {
            if (documentData.Datum != null)
            {
                return;
            }

            documentData.Datum = voucherInfo.TryGetValue(VoucherKeyword.BelegdatumUnsafe, out DateTime result) ? result : (DateTime?)null;
        }

        private static void AddUnsafeBelegfeld1(DocumentData documentData, VoucherInfo voucherInfo)
        {
            if (documentData.Belegfeld1 != null)
            {
                return;
            }

            documentData.Belegfeld1 = GetTextValueFromVoucherInfo(VoucherKeyword.BelegnummerUnsafe, voucherInfo);
        }

        /// <summary>
        /// short.TryParse turns null, empty or out-of-range text into null; for example "40000"
        /// exceeds 32767 and gives null.
        /// </summary>
        private static short? ConvertToShort(string text)
        {
            if (short.TryParse(text, out short value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Null or empty text gives null. Otherwise only the first character is kept, so "Soll"
        /// gives 'S'.
        /// </summary>
        private static char? ConvertToChar(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            return text[0];
        }

        /// <summary>
        /// "4711" gives 4711, while "47 11" or null gives null.
        /// </summary>
        private static int? ConvertToInt(string text)
        {
            if (int.TryParse(text, out int value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// The id is upper-cased with invariant rules, and null or empty becomes string.Empty,
        /// never null.
        /// </summary>
        private static string ConvertDocumentId(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                return text.ToUpperInvariant();
            }

            return string.Empty;
        }

        /// <summary>
        /// The property wins only when it is non-empty; an empty string counts as missing. For
        /// example, Belegnummer "" with the keyword value "R-17" gives "R-17".
        /// </summary>
        private static string GetTextValue(DibuIndexData data, Func<DibuIndexData, string> propertyFunc, VoucherKeyword keyword, VoucherInfo voucherInfo)
        {
            Guard.ArgumentNotNull(data, nameof(data));
            Guard.ArgumentNotNull(voucherInfo, nameof(voucherInfo));

            if (TryGetValueFromProperty(data, propertyFunc, x => !string.IsNullOrEmpty(x), out string value))
            {
                return value;
            }

            return GetTextValueFromVoucherInfo(keyword, voucherInfo);
        }

        /// <summary>
        /// A non-null property value wins; otherwise the keyword is read as an int; otherwise the
        /// result is null. GetDateValue and GetDecimalValue follow the same order for their types.
        /// </summary>
        private static int? GetIntValue(DibuIndexData data, Func<DibuIndexData, int?> propertyFunc, VoucherKeyword keyword, VoucherInfo voucherInfo)
        {
            Guard.ArgumentNotNull(data, nameof(data));
            Guard.ArgumentNotNull(voucherInfo, nameof(voucherInfo));

            if (TryGetValueFromProperty(data, propertyFunc, x => x != null, out int? value))
            {
                return value;
            }

            if (!voucherInfo.TryGetValue(keyword, out int result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Returns null, not an empty string, when the keyword is absent.
        /// </summary>
        private static string GetTextValueFromVoucherInfo(VoucherKeyword keyword, VoucherInfo voucherInfo)
        {
            return voucherInfo.TryGetValue(keyword, out string result) ? result : null;
        }

        private static DateTime? GetDateValue(DibuIndexData data, Func<DibuIndexData, DateTime?> propertyFunc, VoucherKeyword keyword, VoucherInfo voucherInfo)
        {
            Guard.ArgumentNotNull(data, nameof(data));
            Guard.ArgumentNotNull(voucherInfo, nameof(voucherInfo));

            if (TryGetValueFromProperty(data, propertyFunc, x => x != null, out DateTime? value))
            {
                return value;
            }

            if (!voucherInfo.TryGetValue(keyword, out DateTime result))
            {
                return null;
            }

            return result;
        }

        private static decimal? GetDecimalValue(DibuIndexData data, Func<DibuIndexData, decimal?> propertyFunc, VoucherKeyword keyword, VoucherInfo voucherInfo)
        {
            Guard.ArgumentNotNull(data, nameof(data));
            Guard.ArgumentNotNull(voucherInfo, nameof(voucherInfo));

            if (TryGetValueFromProperty(data, propertyFunc, x => x != null, out decimal? value))
            {
                return value;
            }

            if (!voucherInfo.TryGetValue(keyword, out decimal result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// A null selector means the field has no counterpart in the record, so the caller goes
        /// straight to the keywords. Otherwise the predicate decides whether the value read counts
        /// as found.
        /// </summary>
        private static bool TryGetValueFromProperty<T>(DibuIndexData data, Func<DibuIndexData, T> propertyFunc, Func<T, bool> valueFoundFunc, out T value)
        {
            if (propertyFunc == null)
            {
                value = default;
                return false;
            }

            value = propertyFunc(data);
            return valueFoundFunc(value);
        }
    }
}
