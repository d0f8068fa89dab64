/*
 * Compares strings in natural order: runs of digits are compared as whole numbers by value,
 * letters case-insensitively, and other characters by code. NumericStringCompare walks both
 * strings in step with two indices and hands each pair of digit runs to CompareNum, which uses
 * ScanNumEnd to find where a run ends and where its significant digits start. Null sorts before
 * empty, and empty before everything else. A first character that is not a letter or digit sorts
 * first, digits sort before letters, and a string that runs out first sorts before a longer one
 * with the same start.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
   using System;

   /// <summary>
   /// This comparer sorts strings and treat numbers within the strings as one character
   /// </summary>
   internal static class StringLogicalComparer
   {
      #region Logical String Compare (Natural Sort)

      /// <summary>
      /// Compares two strings (Natural Sort) 
      /// </summary>
      /// <param name="s1">string left side</param>
      /// <param name="s2">string right side</param>
      /// <returns>Returns less zero (left side less right side), zero (left side equal right side) or greater zero (left side greather right side)</returns>
      public static int NumericStringCompare(string s1, string s2)
      {
         if ((s1 == null) && (s2 == null))
         {
            return 0;
         }

         if (s1 == null)
         {
            return -1;
         }

         if (s2 == null)
         {
            return 1;
         }

         if (string.IsNullOrEmpty(s1) && string.IsNullOrEmpty(s2))
         {
            return 0;
         }

         if (string.IsNullOrEmpty(s1))
         {
            return -1;
         }

         if (string.IsNullOrEmpty(s2))
         {
            return 1;
         }

         // This rule looks only at the first character: #1 sorts before A1 and before 10, whatever
         // follows.
         bool isLetterOrDigit1 = char.IsLetterOrDigit(s1, 0);
         bool isLetterOrDigit2 = char.IsLetterOrDigit(s2, 0);

         // special case for values beginning with special chars
         if (isLetterOrDigit1 && !isLetterOrDigit2)
         {
            return 1;
         }

         if (!isLetterOrDigit1 && isLetterOrDigit2)
         {
            return -1;
         }

         // The indices advance together one character per pass, except that a digit run moves each
         // index to the last digit of its own run, so they drift apart for inputs such as 007a
         // against 7a.
         int i1 = 0;
         int i2 = 0;
         int result = 0;

         do 
         {
            bool isNumeric1 = char.IsDigit(s1, i1);
            bool isNumeric2 = char.IsDigit(s2, i2);

            if (!isNumeric1 && !isNumeric2)
            {
               bool isLetter1 = char.IsLetter(s1, i1);
               bool isLetter2 = char.IsLetter(s2, i2);

               // Two letters compare after lowering each, so a and A are equal here; two
               // non-letters, such as symbols or spaces, compare by char code; a letter against a
               // non-letter puts the letter after.
               if ((isLetter1 && isLetter2) || (!isLetter1 && !isLetter2))
               {
                  if (isLetter1 && isLetter2)
                  {
                     result = char.ToLower(s1[i1]).CompareTo(char.ToLower(s2[i2]));
                  }
                  else
                  {
                     result = s1[i1].CompareTo(s2[i2]);
                  }

                  if (result != 0)
                  {
                     return result;
                  }
               }
               else if (isLetter1 && !isLetter2)
               {
                  return 1;
               }
               else if (!isLetter1 && isLetter2)
               {
                  return -1;
               }
            }
            else if (isNumeric1 && isNumeric2)
            {
               // Both positions start a digit run: CompareNum decides by numeric value and leaves
               // i1 and i2 on the last digit of their runs, so the increment below steps past the
               // whole number; for example a2 against a10 returns -1 here.
               result = CompareNum(s1, ref i1, s2, ref i2);
               if (result != 0)
               {
                  return result;
               }
            }
            else if (isNumeric1)
            {
               // A digit against a non-digit sorts the digit first, so x1 comes before x# and
               // before xa.
               return -1;
            }
            else if (isNumeric2)
            {
               return 1;
            }

            i1++;
            i2++;

            // When both strings end together, every position compared equal and the strings are
            // equal.
            if ((i1 >= s1.Length) && (i2 >= s2.Length))
            {
               return 0;
            }

            if (i1 >= s1.Length)
            {
               // If only s1 ended, it sorts first; when only s2 runs out, the loop condition ends
               // the walk and the final return puts s1 after s2.
               return -1;
            }
         } 
         while (i2 < s2.Length);

         return 1;
      }

      /// <summary>
      /// Compares two strings beginning with digit
      /// </summary>
      /// <param name="s1">First string</param>
      /// <param name="i1">First string start offset</param>
      /// <param name="s2">Second string</param>
      /// <param name="i2">Second string start offset</param>
      /// <returns>Returns less zero (left side less right side), zero (left side equal right side) or greater zero (left side greather right side)</returns>
      private static int CompareNum(string s1, ref int i1, string s2, ref int i2)
      {
         // Worked example 007 against 7: ScanNumEnd gives significant lengths 1 and 1 and the
         // digits 7 and 7 match, then the full run lengths 3 and 1 differ and the run with more
         // leading zeros sorts first, returning -1. For 10 against 9 the significant lengths 2 and
         // 1 decide at once, returning 1.
         int nzStart1 = i1;
         int nzStart2 = i2;
         int end1 = i1;
         int end2 = i2;

         ScanNumEnd(s1, i1, ref end1, ref nzStart1);
         ScanNumEnd(s2, i2, ref end2, ref nzStart2);

         // Each index is left on the last digit of its run, not one past it, because
         // NumericStringCompare increments both indices after this returns.
         int start1 = i1;
         i1 = end1 - 1;

         int start2 = i2;
         i2 = end2 - 1;

         int nzLength1 = end1 - nzStart1;
         int nzLength2 = end2 - nzStart2;

         if (nzLength1 < nzLength2)
         {
            return -1;
         }

         if (nzLength1 > nzLength2)
         {
            return 1;
         }

         // Equal significant lengths allow a plain digit-by-digit comparison from the first
         // non-zero digit, with j2 moving in step with j1.
         for (int j1 = nzStart1, j2 = nzStart2; j1 <= i1;)
         {
            int result = s1[j1].CompareTo(s2[j2]);
            if (result != 0)
            {
               return result;
            }

            j1++;
            j2++;
         }

         // For equal values the run with more leading zeros sorts first, and identical runs return
         // 0 so that comparison continues after the number.
         int length1 = end1 - start1;
         int length2 = end2 - start2;
         if (length1 == length2)
         {
            return 0;
         }

         if (length1 > length2)
         {
            return -1;
         }

         return 1;
      }

      /// <summary>
      /// Scans a number string from start
      /// </summary>
      /// <param name="s">String</param>
      /// <param name="start">Start offset</param>
      /// <param name="end">End offset</param>
      /// <param name="nzStart">NonZero start offset</param>
      private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
      {
         // start must point at a digit. nzStart moves past each leading zero and stops at the
         // first non-zero digit, while end stops one past the last digit: for 0070x scanned from 0
         // this gives nzStart 2 and end 4. For an all-zero run nzStart reaches end, making the
         // significant length 0.
         nzStart = start;
         end = start;
         bool countZeros = true;

         while (char.IsDigit(s, end))
         {
            if (countZeros && s[end].Equals('0'))
            {
               nzStart++;
            }
            else
            {
               countZeros = false;
            }

            end++;

            // The break keeps char.IsDigit from being called past the end of the string when a
            // number ends the string.
            if (end >= s.Length)
            {
               break;
            }
         }
      }

      #endregion
   }
}
