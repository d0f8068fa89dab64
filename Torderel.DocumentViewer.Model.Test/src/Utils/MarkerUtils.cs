/*
 * Turns semicolon-separated full-text rows into page markers for tests. The text is read line by
 * line; the first line is discarded, and rows with 16 or 17 columns become markers. Rows with any
 * other column count are skipped without error. Each marker's rectangle is given as fractions of
 * the page size taken from the row, and the result is filtered down to one page number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Model;

namespace Torderel.DocumentViewer.Model.Test.Utils
{
    using System.Text;
    using System.Windows;

    public class MarkerUtils
    {
        public static List<IMarker> LoadFullTextMarker(string csvMarkerString, int page)
        {
            // Wrapping the text in a stream lets StreamReader split it into lines the same way for
            // any line-ending style.
            var stream = new MemoryStream(Encoding.UTF8.GetBytes(csvMarkerString));
            var markerList = new List<IMarker>();
            using (var reader = new StreamReader(stream))
            {
                // This first line is never split, so it is treated as a header; the loop then
                // reads each following line and stops when ReadLine returns null.
                var csvString = reader.ReadLine();
                while (csvString != null)
                {
                    csvString = reader.ReadLine();
                    if (csvString != null)
                    {
                        var columns = csvString.Split(';');
                        // Only rows with 16 or 17 columns are accepted, which guarantees that
                        // indices 3, 5, 6 and 9 through 13 exist.
                        if (columns.Length >= 16 && columns.Length <= 17)
                        {
                            var marker = CreateMarker(columns);
                            markerList.Add(marker);
                        }
                    }
                }
            }

            // Every valid row is parsed first and only then filtered, so a malformed number on any
            // page throws, even on pages that were not asked for.
            return markerList.FindAll(f => f.PageNumber == page);
        }

        private static IMarker CreateMarker(string[] columns)
        {
            // Rect takes x, y, width and height. Column 12 divides the horizontal values (6 and
            // 10) and column 13 divides the vertical ones (9 and 5). For example, column 6 = 200
            // and column 12 = 1000 gives x = 0.2.
            var rect = new Rect(GetDouble(columns[6]) / GetDouble(columns[12]),
                GetDouble(columns[9]) / GetDouble(columns[13]),
                GetDouble(columns[10]) / GetDouble(columns[12]),
                GetDouble(columns[5]) / GetDouble(columns[13]));
            return new MarkerBase(false)
            {
                RelativeRectangle = rect,
                Id = "Marker",
                MarkerName = "Marker",
                MarkerNameVisible = false,
                MarkerValue = columns[3],
                Type = MarkerType.CompleteTextMarker,
                Confidence = MarkerConfidence.Confident,
                ToolTip = "Auf der Seite anzeigen",
                PageNumberVisible = true,
                PageNumber = int.Parse(columns[11]),
                Row = -1,
                PositionInRow = -1
            };
        }

        /// <summary>
        /// double.Parse uses the current culture, so the decimal separator expected in the text
        /// depends on the machine running the tests.
        /// </summary>
        private static double GetDouble(string value)
        {
            return double.Parse(value);
        }
    }
}
