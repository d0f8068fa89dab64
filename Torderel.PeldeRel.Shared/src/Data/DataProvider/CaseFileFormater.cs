/*
 * Static string helpers that shape case file reference values read from the service. Both return
 * an empty string rather than null for missing input.
 */
using System;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    public static class CaseFileFormater
    {
        public static string FormatCaseFileRegisterNumber(string registerNumber)
        {
            if(string.IsNullOrWhiteSpace(registerNumber))
            {
                return string.Empty;
            }

            // Cuts at the first '/': '123/24' gives '123', and a value starting with '/' gives an
            // empty string.
            int idx = registerNumber.IndexOf("/", StringComparison.InvariantCultureIgnoreCase);
            if(idx >= 0)
            {
                registerNumber = registerNumber.Substring(0, idx);
            }
            return registerNumber;
        }

        public static string FormatGerAktenzeichen(string registerNrEx, string aktenzeichen)
        {
            if(registerNrEx == null)
            {
                registerNrEx = string.Empty;
            }
            if(aktenzeichen == null)
            {
                aktenzeichen = string.Empty;
            }

            string registerNumberReference;
            // A blank aktenzeichen returns the register part alone. Otherwise the two are joined
            // with '+'; for example, ('123', 'AB 5') gives '123+AB 5'.
            if(string.IsNullOrWhiteSpace(aktenzeichen))
            {
                registerNumberReference = registerNrEx;
            }
            else
            {
                registerNumberReference = string.Format(CultureInfo.InvariantCulture, "{0}+{1}", registerNrEx, aktenzeichen);
            }
            return registerNumberReference;
        }
    }
}
