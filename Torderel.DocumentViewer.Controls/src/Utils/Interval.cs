/*
 * Holds a pair of integer bounds, First and Last, with no check of their order.
 */
namespace Torderel.DocumentViewer.Controls.Utils
{
    internal struct Interval
    {
        #region Public Properties

        /// <summary>
        ///     Gets or sets First.
        /// </summary>
        public int First { get; set; }

        /// <summary>
        ///     Gets or sets Last.
        /// </summary>
        public int Last { get; set; }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="Interval" /> struct.
        /// </summary>
        /// <param name="first">
        ///     The first.
        /// </param>
        /// <param name="last">
        ///     The last.
        /// </param>
        public Interval(int first, int last) : this()
        {
            // Chaining to this() assigns every field before the property setters run, as struct
            // constructors require.
            this.First = first;
            this.Last = last;
        }

        #endregion
    }
}
