namespace PeldeRel.PlugIn.Dibu
{
    /// <summary>A rectangle on a page of the receipt (page index, left, top, right, bottom).</summary>
    public class ViewerPosition
    {
        public int Page { get; set; }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }
    }
}
