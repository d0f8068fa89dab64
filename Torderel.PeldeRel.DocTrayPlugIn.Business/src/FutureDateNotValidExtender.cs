/*
 * Validator that rejects dates after today. ObjectIsValid is true when ObjectToValidate is on or
 * before DateTime.Today, and also true for null or non-DateTime values. CanExtend accepts any
 * object instead of only IIndexMaskPresentation.
 */
#region Using

using System;

using Torderel.Framework.Diagnostics;
using Torderel.Framework.Extenders;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// Validiert, dass der Tag eines Datums nicht in der Zukunft liegt.
  /// </summary>
  [CustomIndexDataValidatorExtender(typeof(IFutureDateNotValidExtender))]
  public class FutureDateNotValidExtender : CustomIndexDataValidatorExtender, IFutureDateNotValidExtender
  {
    #region Construction and Destruction

    /// <summary>
    /// Initializes a new instance of the <see cref="FutureDateNotValidExtender"/> class.
    /// </summary>
    [InjectionConstructor]
    public FutureDateNotValidExtender()
      : base()
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Return true if this extender can extend the extendee correctly.
    /// </summary>
    /// <param name="extendee">Object to test</param>
    /// <param name="extenderContext">Context providing access to various services needed by the extender</param>
    /// <returns>True if the extender is able to extend the object</returns>
    public override bool CanExtend(object extendee, IExtenderContext extenderContext)
    {
      return true;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Prüft, ob das Datum heute oder früher liegt
    /// </summary>
    public override bool ObjectIsValid
    {
      get
      {
        // Anything that is not a DateTime yields null and counts as valid.
        DateTime? indexDate = this.ObjectToValidate as DateTime?;

        if (indexDate != null) {
          // The time of day counts: today at 00:00 passes, but today at 08:00 is later than
          // DateTime.Today, which is midnight, and fails, as does any later day.
          return indexDate <= DateTime.Today;
        }

        return true;
      }

      set
      {
      }
    }
    #endregion
  }
}
