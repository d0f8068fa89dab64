/*
 * Pairs the GdPicture status of one save operation with the path of the file it wrote, so a caller
 * gets both from one return value. The constructor sets both properties, and both stay writable.
 */
namespace PeldeRel.Extensions.Scanning.Processing.GdPicture
{
    using TorderelGdPicture;

    /// <summary>
    /// SaveResult class.
    /// </summary>
    public class SaveResult
    {

        /// <summary>
        /// string  the name of the File.
        /// Initializes a new instance of the <see cref="SaveResult"/> class.
        /// </summary>
        /// <param name="status">status of the save result.</param>
        /// <param name="fileName">string  the name of the File.</param>
        public SaveResult(GdPictureStatus status, string fileName)
        {
            // No validation: fileName may be null or empty, and status is stored as given.
            this.FileName = fileName;
            this.Status = status;
        }


        /// <summary>
        /// Gets or sets the name of the File.
        /// </summary>
        /// <value>
        /// string  the name of the File.
        /// </value>
        public string FileName
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the status of the save result.
        /// </summary>
        /// <value>
        /// status of the save result.
        /// </value>
        public GdPictureStatus Status
        {
            get;
            set;
        }
    }
}
