/*
 * Holds one recognized value together with the list of document areas, each an IGeometry, where it
 * was found.
 */
using System.Collections.Generic;

namespace PeldeRel.Pea.Diag.Business
{
    // key not as property because of bad visualization in pg (ds filled with names of subpoints if key is set)
    public interface IInformation
    {
        #region Properties

        string Value { get; set; }
        List<IGeometry> Geometry { get; set; }

        #endregion
    }
}
