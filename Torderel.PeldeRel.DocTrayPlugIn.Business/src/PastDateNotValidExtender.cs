/*
 * Validator that rejects dates before today. ObjectIsValid is true when ObjectToValidate is today
 * or later, and also true when it is null or not a DateTime. CanExtend accepts every object,
 * overriding the base restriction to IIndexMaskPresentation.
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
  /// Validiert, dass der Tag eines Datums nicht in der Vergangenheit liegt.
  /// </summary>
  [CustomIndexDataValidatorExtender(typeof(IPastDateNotValidExtender))]
  public class PastDateNotValidExtender : CustomIndexDataValidatorExtender, IPastDateNotValidExtender
  {
    #region Construction and Destruction

    /// <summary>
    /// Initializes a new instance of the <see cref="PastDateNotValidExtender"/> class.
    /// </summary>
    [InjectionConstructor]
    public PastDateNotValidExtender()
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
    /// Prüft, ob das Datum heute oder später liegt
    /// </summary>
    public override bool ObjectIsValid
    {
      get
      {
        // A value that is not a DateTime becomes null here and so counts as valid.
        DateTime? indexDate = this.ObjectToValidate as DateTime?;

        if (indexDate != null) {
          // DateTime.Today is midnight, so any time on today's date passes, while yesterday at
          // 23:59 fails.
          return indexDate >= DateTime.Today;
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
