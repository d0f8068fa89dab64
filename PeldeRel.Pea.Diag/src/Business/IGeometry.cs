/*
 * Describes one located value: a key, its text, a rectangle given by position and size, and its
 * page.
 */
namespace PeldeRel.Pea.Diag.Business
{
    public interface IGeometry
    {
        #region Properties

        string Key { get; set; }
        string Value { get; set; }
        double X { get; set; }
        double Y { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        short Page { get; set; }

        #endregion
    }
}
