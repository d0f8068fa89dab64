/*
 * Stores recognised voucher fields as keyword/text pairs and parses them from text of the form
 * name value or name "quoted value". Parse clears the store, then reads the primary text and after
 * it the secondary text, keeping the first value seen for each keyword. Typed SetValue and
 * TryGetValue overloads convert dates, amounts, integers and page rectangles to and from the
 * stored text. Dates use a fixed pattern and amounts a comma-decimal format, so both round-trip
 * regardless of the thread's culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PeldeRel.PlugIn.Dibu.Business
{
	/// <summary>
	/// None is the zero value, so it is what FirstOrDefault and ParseKeyword return when nothing
	/// matches. Every other member needs an entry in KeywordNames.
	/// </summary>
	public enum VoucherKeyword
	{
		None,
		Belegdatum,
		BetragBrutto,
		Belegnummer,
		Waehrung,
		BuSchluessel,
		GegenKonto,
		Belegfeld2,
		Konto,
		Kost1,
		Kost2,
		KostMenge,
		Skonto,
		Buchungstext,
		SollHabenKennzeichen,
		BelegdatumUnsafe,
		BetragBruttoUnsafe,
		BelegnummerUnsafe,
		PositionBelegdatum,
		PositionBetragBrutto,
		PositionBelegnummer,
		UmsatzsteuerId,
		Steuernummer,
		EMail,
		Belegtyp,
		GeschaeftspartnerName,
		Steuer,
		KundenNummer
	}

	public class VoucherInfo
	{
		private readonly Dictionary<VoucherKeyword, string> values = new Dictionary<VoucherKeyword, string>();

		/// <summary>
		/// Maps each keyword to its exact, case-sensitive name in the recognised text. A missing
		/// entry for a non-None member makes the type initialiser throw while it builds the keyword
		/// expression.
		/// </summary>
		private static readonly Dictionary<VoucherKeyword, string> KeywordNames = new Dictionary<VoucherKeyword, string>
		{
			{ VoucherKeyword.Belegdatum, "BelegDatum" },
			{ VoucherKeyword.BetragBrutto, "BetragBrutto" },
			{ VoucherKeyword.Belegnummer, "BelegNr" },
			{ VoucherKeyword.Waehrung, "Waehrung" },
			{ VoucherKeyword.BuSchluessel, "BU" },
			{ VoucherKeyword.GegenKonto, "GegenKonto" },
			{ VoucherKeyword.Belegfeld2, "Belegfeld2" },
			{ VoucherKeyword.Konto, "Konto" },
			{ VoucherKeyword.Kost1, "Kost1" },
			{ VoucherKeyword.Kost2, "Kost2" },
			{ VoucherKeyword.KostMenge, "KostMenge" },
			{ VoucherKeyword.Skonto, "Skonto" },
			{ VoucherKeyword.Buchungstext, "BuText" },
			{ VoucherKeyword.SollHabenKennzeichen, "SH" },
			{ VoucherKeyword.BelegdatumUnsafe, "BelegDatum?" },
			{ VoucherKeyword.BetragBruttoUnsafe, "BetragBrutto?" },
			{ VoucherKeyword.BelegnummerUnsafe, "BelegNr?" },
			{ VoucherKeyword.PositionBelegdatum, "PosBelegDatum" },
			{ VoucherKeyword.PositionBetragBrutto, "PosBetragBrutto" },
			{ VoucherKeyword.PositionBelegnummer, "PosBelegNr" },
			{ VoucherKeyword.UmsatzsteuerId, "UStID" },
			{ VoucherKeyword.Steuernummer, "StNr" },
			{ VoucherKeyword.EMail, "EMail" },
			{ VoucherKeyword.Belegtyp, "Belegtyp" },
			{ VoucherKeyword.GeschaeftspartnerName, "GpName" },
			{ VoucherKeyword.Steuer, "Steuer" },
			{ VoucherKeyword.KundenNummer, "KundenNr" },
		};

		/// <summary>
		/// Amount format: no currency symbol, two decimals, comma separator and no grouping. For
		/// example, 1234.5m is written as "1234,50".
		/// </summary>
		private static readonly NumberFormatInfo NumberFormat = new NumberFormatInfo
		{
			CurrencySymbol = string.Empty,
			NumberDecimalDigits = 2,
			CurrencyDecimalDigits = 2,
			NumberDecimalSeparator = ",",
			CurrencyDecimalSeparator = ",",
			NumberGroupSeparator = string.Empty,
			CurrencyGroupSeparator = string.Empty,
		};

		private const string DateFormat = "dd.MM.yyyy";

		/// <summary>
		/// Built once during type initialisation. This runs after KeywordNames is set, because
		/// static fields initialise in textual order.
		/// </summary>
		private static readonly string AllKeywordsExpression = BuildAllKeywordsExpression();

		private static string BuildAllKeywordsExpression()
		{
			var expression = new StringBuilder();

			foreach (VoucherKeyword keyword in Enum.GetValues(typeof(VoucherKeyword)))
			{
				if (keyword != VoucherKeyword.None)
				{
					if (expression.Length > 0)
					{
						expression.Append("|");
					}

					// Escapes the "?" of the unsafe names so that it matches literally.
					// Alternatives follow enum order, and "BelegDatum" before "BelegDatum?" still
					// works: the pattern needs a space after the name, so it backtracks to the
					// longer name.
					expression.Append(Regex.Replace(KeywordNames[keyword], @"\?", @"\?"));
				}
			}

			return expression.ToString();
		}

		public IEnumerable<VoucherKeyword> Keywords => values.Keys;

		public bool ExistsKeyword(VoucherKeyword keyword)
		{
			// True for any stored keyword, even one whose text is empty.
			return Keywords.Any(x => x == keyword);
		}

		public void SetValue(VoucherKeyword keyword, string value)
		{
			// Null becomes an empty string, so GetText never returns null.
			values[keyword] = value ?? string.Empty;
		}

		public void SetValue(VoucherKeyword keyword, DateTime value)
		{
			SetValue(keyword, value.ToString(DateFormat, CultureInfo.InvariantCulture));
		}

		public void SetValue(VoucherKeyword keyword, decimal value)
		{
			// Formats with "C" and the custom NumberFormat, giving text that the decimal
			// TryGetValue reads back.
			SetValue(keyword, value.ToString("C", NumberFormat));
		}

		public string GetText(VoucherKeyword keyword)
		{
			if (!values.ContainsKey(keyword))
			{
				// A missing keyword reads as an empty string, the same as a keyword stored empty;
				// ExistsKeyword tells the two apart.
				return string.Empty;
			}

			return values[keyword];
		}

		public bool TryGetValue(VoucherKeyword keyword, out string value)
		{
			value = GetText(keyword);
			return !string.IsNullOrEmpty(value);
		}

		public bool TryGetValue(VoucherKeyword keyword, out int value)
		{
			// Parsed with the current culture and the default integer style.
			return int.TryParse(GetText(keyword), out value);
		}

		public bool TryGetValue(VoucherKeyword keyword, out DateTime value)
		{
			// Accepts only the exact day.month.year pattern, with two-digit day and month.
			return DateTime.TryParseExact(GetText(keyword), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out value);
		}

		public bool TryGetValue(VoucherKeyword keyword, out decimal value)
		{
			// Only digits, one comma decimal separator and the parentheses that mark a negative
			// amount are allowed, so a sign, spaces or group separators make parsing fail.
			return decimal.TryParse(GetText(keyword), NumberStyles.AllowDecimalPoint | NumberStyles.AllowParentheses, NumberFormat, out value);
		}

		public bool TryGetValue(VoucherKeyword keyword, out ViewerPosition value)
		{
			// The pattern is unanchored, so surrounding text is ignored, but it must occur exactly
			// once. For example, "2;10;20;110;40" gives Page 2, Left 10, Top 20, Right 110 and
			// Bottom 40, while two such groups give false. A matched number beyond the int range
			// makes Convert.ToInt32 throw OverflowException.
			var groups = Regex.Matches(GetText(keyword), @"(\d+);(\d+);(\d+);(\d+);(\d+)");
			if ((groups.Count != 1) || (groups[0].Groups.Count != 6))
			{
				value = null;
				return false;
			}

			var numbers = groups[0].Groups;
			value = new ViewerPosition
			{
				Page = Convert.ToInt32(numbers[1].Value, CultureInfo.InvariantCulture),
				Left = Convert.ToInt32(numbers[2].Value, CultureInfo.InvariantCulture),
				Top = Convert.ToInt32(numbers[3].Value, CultureInfo.InvariantCulture),
				Right = Convert.ToInt32(numbers[4].Value, CultureInfo.InvariantCulture),
				Bottom = Convert.ToInt32(numbers[5].Value, CultureInfo.InvariantCulture),
			};
			return true;
		}

		public override string ToString()
		{
			var text = new StringBuilder();
			foreach (var keyword in values.Keys)
			{
				if (text.Length > 0)
				{
					text.Append(" ");
				}

				// Writes name "value" pairs separated by spaces, in the dictionary's enumeration
				// order, for example BelegNr "4711" Konto "1200".
				text.AppendFormat(CultureInfo.InvariantCulture, "{0} \"{1}\"", KeywordNames[keyword], values[keyword]);
			}

			return text.ToString();
		}

		public void Parse(string primaryKeywords, string secondaryKeywords)
		{
			// The primary text is read first, so its values win, and a keyword found only in the
			// secondary text is added. For example, Konto 1200 in the primary text and Konto 1300
			// in the secondary text keeps 1200.
			values.Clear();
			var text = primaryKeywords ?? string.Empty;
			ParseAndAddValues(text);

			if (!string.IsNullOrEmpty(secondaryKeywords))
			{
				ParseAndAddValues(secondaryKeywords);
			}
		}

		private void ParseAndAddValues(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return;
			}

			// Removes the Buchungsinfo entry and its quoted text before matching, so names inside
			// it are not read as keywords.
			if (text.Contains("Buchungsinfo"))
			{
				text = Regex.Replace(text, @"Buchungsinfo "".*?""", string.Empty);
			}

			var extractedValues = Parse(text);
			// Skips keywords already stored, which is what lets earlier text take precedence over
			// later text.
			foreach (var keyword in extractedValues.Keys.Where(keyword => !ExistsKeyword(keyword)))
			{
				values[keyword] = extractedValues[keyword];
			}
		}

		private static Dictionary<VoucherKeyword, string> Parse(string text)
		{
			var result = new Dictionary<VoucherKeyword, string>();
			if (string.IsNullOrEmpty(text))
			{
				return result;
			}

			// (?<!\S) requires the name at the start or after whitespace, so "PosBetragBrutto" is
			// never read as "BetragBrutto". One space must follow, then either a quoted value
			// (quotes removed, spaces allowed) or everything up to the next space. For example,
			// BelegNr "R 17" Konto 1200 yields "R 17" and "1200".
			var expression = string.Format(CultureInfo.InvariantCulture, @"(?<!\S)(?<KEY>{0}) (?("")""(?<VAL>[^""]*)""|(?<VAL>[^ ]*))", AllKeywordsExpression);
			var matches = Regex.Matches(text, expression);
			foreach (Match match in matches)
			{
				var key = match.Groups["KEY"];
				var val = match.Groups["VAL"];
				var keyword = ParseKeyword(key.Value);
				// Within one text the first occurrence of a keyword wins, and later repeats are
				// ignored.
				if (!result.ContainsKey(keyword))
				{
					result.Add(keyword, val.Value);
				}
			}

			return result;
		}

		private static VoucherKeyword ParseKeyword(string keywordText)
		{
			// KEY only ever matches a name from KeywordNames, so the lookup finds it; None could
			// come only from the default pair.
			return KeywordNames.FirstOrDefault(pair => pair.Value == keywordText).Key;
		}
	}
}
