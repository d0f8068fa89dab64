/*
 * Holds the settings for one scan run and works out the number new output files continue from.
 * Setting Path adds a trailing backslash, creates the folder if it is missing and rescans it;
 * setting a different FileName rescans too. The rescan stores in FileCounterBegin the highest
 * number among TIFF files named prefix, number and an optional underscore suffix. Extension maps
 * FormatTyp to the file suffix.
 */
using System;
using System.Globalization;
using System.IO;
using PeldeRel.Extensions.Scanning.Processing.Diagnostics;

namespace PeldeRel.Extensions.Scanning.Processing.Interface
{
    /// <summary>
    /// Scan properties class
    /// Include the scan configurations
    /// </summary>
    public class ScanProperties
    {
        #region private Member

        /// <summary>
        /// The Path backend for the path property.
        /// </summary>
        private string path;

        /// <summary>
        /// The file name backend for the FileName  property.
        /// </summary>
        private string fileName = "image";

        #endregion


        /// <summary>
        /// Determine the begin counter.
        /// the last created file name. 
        /// </summary>
        private void DetermineBeginCounter()
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> " + nameof(ScanProperties) + "::" + nameof(DetermineBeginCounter), new object[0]);

                // Starts at zero, so a folder with no matching files gives 0 and no value carries
                // over from an earlier folder or prefix.
                this.FileCounterBegin = 0;
                // Reads the folder from Path. The FileName setter skips this call while no Path is
                // set, and any other failure is traced and rethrown by the catch below.
                System.IO.DirectoryInfo dirComposite = new System.IO.DirectoryInfo(this.Path);
                foreach (System.IO.FileInfo file in dirComposite.GetFiles())
                {
                    // Only .tif files count, whatever FormatTyp is, and the prefix match ignores
                    // case. For FileName 'image', the names 'image12.tif', 'IMAGE7_2.TIF' and
                    // 'imagex.tif' pass this test, while 'scan3.tif' and 'image4.pdf' do not.
                    if (file.Extension.ToUpper(CultureInfo.InvariantCulture) == ".TIF" && file.Name.ToUpper(CultureInfo.InvariantCulture).StartsWith(this.FileName, StringComparison.OrdinalIgnoreCase))
                    {
                        int fileNameIndex = this.FileName.Length;
                        int length = file.Name.Length;
                        if (length > fileNameIndex)
                        {
                            string zahl = file.Name.Substring(fileNameIndex, length - fileNameIndex);
                            // Keeps the text up to the first dot: '12.tif' becomes '12', and
                            // 'image.tif' yields an empty string that fails the parse below.
                            zahl = zahl.Substring(0, zahl.IndexOf(".", StringComparison.OrdinalIgnoreCase));
                            // A suffix after an underscore is dropped, so 'image7_2.tif' counts as
                            // 7.
                            if (zahl.IndexOf("_", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                zahl = zahl.Substring(0, zahl.IndexOf("_", StringComparison.OrdinalIgnoreCase));
                            }
                            int fileNumber;
                            // Non-numeric remainders such as 'x' are skipped silently. Negative
                            // numbers parse but never exceed the starting 0.
                            if (int.TryParse(zahl, out fileNumber))
                            {
                                // Keeps the maximum: with 'image12.tif' and 'image7_2.tif'
                                // present, the result is 12.
                                if (fileNumber > this.FileCounterBegin)
                                {
                                    this.FileCounterBegin = fileNumber;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The error is traced and rethrown, so the triggering setter fails. Its property
                // already holds the new value, while FileCounterBegin may be 0 or partly updated.
                Tracer.Error(Namespace.TraceCategory, exc);
                throw;
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- "+ nameof(ScanProperties)+ "::"+ nameof(DetermineBeginCounter), new object[0]);
            }
        }

        #region public properties

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> " + nameof(ScanProperties) + "::" + nameof(Path) + " (Property set): " + value, new object[0]);

                // Null or empty is ignored, and the previous path, possibly null, is kept.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                if (value.Length > 0)
                {
                    this.path = value;
                }

                // Guarantees a trailing backslash so a file name can be appended directly; 'Scans'
                // becomes 'Scans\'.
                if (this.path.Substring(this.path.Length - 1, 1) != @"\")
                {
                    this.path += @"\";
                }

                // Creates the whole folder chain if it is absent, so the rescan always finds a
                // directory.
                if (Directory.Exists(this.path) == false)
                {
                    Directory.CreateDirectory(this.path);
                }
                // Runs on every assignment, even of the same path, so assigning Path again
                // refreshes FileCounterBegin after files were added.
                DetermineBeginCounter();

                Tracer.Verbose(Namespace.TraceCategory, "<-- "+ nameof(ScanProperties) +"::"+ nameof(Path)+ " (Property set)", new object[0]);
            }
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> " + nameof(ScanProperties) + "::" + nameof(FileName) + " (Property set):" + value, new object[0]);
                // Null or empty keeps the current prefix, which starts as 'image'.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                // Rescans only when the name changes under an ordinal, case-sensitive compare, so
                // 'Image' after 'image' still triggers a rescan, which itself matches without
                // regard to case.
                if (this.fileName != value)
                {
                    this.fileName = value;
                    if (this.path != null)
                    {
                        DetermineBeginCounter();
                    }
                }
                Tracer.Verbose(Namespace.TraceCategory, "<-- "+ nameof(ScanProperties)+ "::"+ nameof(FileName) +" (Property set)", new object[0]);
            }
        }


        /// <summary>
        /// Gets the extension.
        /// </summary>
        /// <value>
        /// The extension.
        /// </value>
        public string Extension
        {
            get
            {
                // Only the default FormatTyp value gives '.tif'. Every other value, including any
                // added later, gives '.pdf'.
                if (this.FormatTyp != default(FormatTyp))
                {
                    return ".pdf";
                }
                return ".tif";
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [multi tiff].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [multi tiff]; otherwise, <c>false</c>.
        /// </value>
        public bool MultiTiff
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the file counter begin.
        /// </summary>
        /// <value>
        /// The file counter begin.
        /// </value>
        public int FileCounterBegin
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [hide setup dialog].
        /// </summary>
        /// <value>
        /// <c>true</c> if [hide setup dialog] otherwise, <c>false</c>.
        /// </value>
        public bool HideSetupDialog
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the type of the resolution.
        /// </summary>
        /// <value>
        /// The type of the resolution.
        /// </value>
        public ResolutionTyp ResolutionTyp { get; set; }

        /// <summary>
        /// Gets or sets the format typ.
        /// </summary>
        /// <value>
        /// The type of the format.
        /// </value>
        public FormatTyp FormatTyp { get; set; }

        /// <summary>
        /// Gets or sets the type of the pixel.
        /// </summary>
        /// <value>
        /// The type of the pixel.
        /// </value>
        public PixelType PixelType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the feeder is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if the feeder is enabled; otherwise <c>false</c>.
        /// </value>
        public bool FeederEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the duplex is enabled.
        /// </summary>
        /// <value> 
        /// <c>true</c> if the duplex is enabled; otherwise <c>false</c>.
        /// </value>
        public bool DuplexEnabled { get; set; }
        #endregion
    }
}
