/*
 * Pick-list settings of one property of a DMS record (130's record interfaces): whether and where its column shows,
 * its sort position and direction, format and style, how typed text is matched, which comparer sorts it, and its width
 * in a grid combo box (percent, minimum, absolute) or in a grid. Read by DmsGridPresentation. Written from its users.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
    using System;

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class DmsListDropDownInfoAttribute : Attribute
    {
        public bool Visible { get; set; }

        public int Position { get; set; }

        public bool Sort { get; set; }

        public int SortPosition { get; set; }

        public bool Descending { get; set; }

        public string Format { get; set; }

        public string Style { get; set; }

        public DmsDropDownSearchStrategy SearchStrategy { get; set; }

        public DmsSortComparer SortComparer { get; set; }

        public int WidthPercent { get; set; }

        public int MinWidth { get; set; }

        public int WidthAbsolut { get; set; }

        public int GridColumnWidth { get; set; }
    }
}
