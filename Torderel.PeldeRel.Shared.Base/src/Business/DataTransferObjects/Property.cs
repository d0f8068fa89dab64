/*
 * Maps one name and value pair from the u_dms_eigenschaften table. The eigenschaft column maps to
 * Name and the Wert column maps to Value.
 */
using System.Globalization;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// Defines the <see cref="Property" />
  /// </summary>
  [DmsDataModelTableName("u_dms_eigenschaften")]
  [DmsDto(typeof(IProperty))]
  public class Property : DmsBaseDto, IProperty
  {
    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A string that represents the current object.</returns>
    public override string ToString()
    {
      // Omits the type name. Name "Mode" and Value "On" give "Name=Mode;Value=On", and nulls print
      // as empty.
      return string.Format(CultureInfo.InvariantCulture, "Name={0};Value={1}", Name, Value);
    }

    #region Public Properties

    /// <summary>
    /// Gets or sets the Name
    /// </summary>
    [DmsDataModelMapping("eigenschaft")]
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the Value
    /// </summary>
    [DmsDataModelMapping("Wert")]
    public string Value { get; set; }

    #endregion
  }
}
