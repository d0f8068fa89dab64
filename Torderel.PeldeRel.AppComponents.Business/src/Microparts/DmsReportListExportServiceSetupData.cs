/*
 * Holds the report-list export settings that are written to and read from XML under an
 * ExportService root element: a Version attribute, flags for opening after export, CSV instead of
 * Excel XML, use of the DMS path and skipping the folder dialog, a base file name, a timestamp
 * format and the HTML template options. Only BaseFilename has logic. Its getter falls back to a
 * default name and replaces characters that Windows forbids in file names before returning, so
 * every reader of the property, the XML serializer included, gets a usable name.
 */
namespace Torderel.PeldeRel.AppComponents.Business.Microparts
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// The service data class for the DmsReportListLogic class.
    /// </summary>
    [Serializable]
    [XmlSerializerAssembly]
    [XmlRoot("ExportService")]
    public sealed class DmsReportListExportServiceSetupData : IDmsReportListExportServiceSetupData
    {
        #region [Private Fields]

        /// <summary>
        /// The backing field for the the BaseFilename property
        /// </summary>
        private string _baseFileName;

        #endregion [Private Fields]

        #region [Public Properties]

        #region IDmsReportListExportServiceSetupData Members

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        /// <remarks>
        /// The <see cref="XmlAttribute"/> attribute marks the property to be serialized as XML attribute.
        /// </remarks>
        [XmlAttribute]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to open the target excel file after exporting to excel.
        /// </summary>
        /// <value><c>true</c> if the target excel file shall be opened; otherwise, <c>false</c>.</value>
        [XmlElement]
        public bool OpenAfterExport { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether exporting shall be to csv-format instead of excel xml format.
        /// </summary>
        /// <value><c>true</c> if exporting shall be to CSV; otherwise, <c>false</c>.</value>
        [XmlElement]
        public bool ExportToCsv { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether the initial directory path for saving the exported report shall be derived based on the
        /// current dms system.dms target path.
        /// </summary>
        /// <value>
        /// <c>true</c> if the initial directory path for saving the exported report shall be derived from the dms system.dms target path;
        /// otherwise, <c>false</c> if the initial directory path shall be retrieved from the windows file system.
        /// </value>
        [XmlElement]
        public bool UseDmsIniPath { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to skip the folder browser dialog before exporting the report.
        /// </summary>
        /// <value>
        /// <c>true</c> if the folder browser dialog shall be skipped before export; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// This option is useful when doing an unattended report export, example via VBS-scripting API.
        /// </remarks>
        [XmlElement]
        public bool SkipFolderBrowser { get; set; }

        /// <summary>
        /// Gets or sets the base filename to be used as proposed report name in the save dialog.
        /// </summary>
        /// <value>
        /// The base filename.
        /// </value>
        [XmlElement]
        public string BaseFilename
        {
            // The getter changes the backing field itself: both the default and the cleaned name
            // are stored, so later reads return the same value and the raw value passed to the
            // setter is gone after the first read.
            get
            {
                // Null and the empty string both fall back to the default. A name made only of
                // spaces is not empty and is kept.
                if (string.IsNullOrEmpty(this._baseFileName))
                {
                    this._baseFileName = "ReportListData";
                }

                // Cleaning runs on every read, and it is cheap to repeat because a name that is
                // already clean comes out unchanged.
                this.GuardValidFileName();

                return this._baseFileName;
            }

            // The setter stores the value unchanged, including null or forbidden characters.
            // Cleaning waits for the next read of the property.
            set
            {
                this._baseFileName = value;
            }
        }

        /// <summary>
        /// Gets or sets the timestamp format.
        /// </summary>
        /// <value>The timestamp format.</value>
        /// <remarks>
        /// The timestamp format should be in a valid .NET <see cref="DateTime"/> format string
        /// result (for example "yyyy-MM-dd hh:mm:ss") in order to avoid an exception when saving the excel report file.
        /// </remarks>
        [XmlElement]
        public string TimestampFormat { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the html report output shall be auto-opening.
        /// </summary>
        /// <value><c>true</c> if the html shall be auto-opening; otherwise, <c>false</c>.</value>
        [XmlElement]
        public bool HtmlAutoOpen { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the html report output shall use a style-template.
        /// </summary>
        /// <value><c>true</c> if the html shall be rendered using a style-template; otherwise, <c>false</c>.</value>
        [XmlElement]
        public bool HtmlUseStyleTemplate { get; set; }

        /// <summary>
        /// Gets or sets the path to the html style template file to use when formatting report results output.
        /// </summary>
        /// <value>The path to the html style template file.</value>
        [XmlElement]
        public string HtmlStyleTemplate { get; set; }

        #endregion IDmsReportListExportServiceSetupData Members

        #endregion [Public Properties]

        #region [Private Methods]

        /// <summary>
        /// Makes the base filename conform to the windows file system standards.
        /// </summary>
        private void GuardValidFileName()
        {
            // The getter has already made the field non-empty, but this method checks again
            // itself, so it never touches a null field.
            if (!string.IsNullOrEmpty(this._baseFileName))
            {
                // Path.GetInvalidFileNameChars returns the characters the platform disallows in a
                // file name, for example '/', ':', '*', '?' and '|'.
                var invalidChars = Path.GetInvalidFileNameChars();
                // The copy has the same length as the string, so index i in the loop points at the
                // same character in both.
                var checkChars = this._baseFileName.ToCharArray();

                int i = 0;
                // The loop reads the original string and writes only to the copy, so a replacement
                // never affects a later check.
                foreach (char c in this._baseFileName)
                {
                    if (Array.IndexOf(invalidChars, c) > -1)
                    {
                        // Each forbidden character is replaced one for one by an underscore, so
                        // the length is kept; for example "Sales/East:Q1" becomes "Sales_East_Q1".
                        checkChars[i] = '_';
                    }

                    ++i;
                }

                // The cleaned name is written back to the field, so the cleaning lasts beyond this
                // read.
                this._baseFileName = new string(checkChars);
            }
        }

        #endregion [Private Methods]
    }
}
