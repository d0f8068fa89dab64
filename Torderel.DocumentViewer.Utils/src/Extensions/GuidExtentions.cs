/*
 * Shortens a GUID's hyphenated "D" form, which has groups of 8-4-4-4-12 hex digits: the first and
 * last groups together give 20 digits, and the first group alone gives 8.
 */
using System;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class GuidExtentions
    {
        public static string ToTwentyDigitString(this Guid guid)
        {
            var splittedGuidString = guid.ToString("D").Split('-');

            return splittedGuidString[0] + splittedGuidString[4];
        }
        
        public static string ToEightDigitString(this Guid guid)
        {
            return guid.ToString("D").Split('-')[0];
        }
    }
}
