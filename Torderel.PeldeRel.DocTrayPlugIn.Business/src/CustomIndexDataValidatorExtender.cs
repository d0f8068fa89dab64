/*
 * Base class for index data validators: a caller sets ObjectToValidate and then reads
 * ObjectIsValid. Here ObjectIsValid is a plain stored flag that stays false until set. The derived
 * validators override it with a check computed from ObjectToValidate and ignore assignments.
 * CanExtend accepts IIndexMaskPresentation objects, and the derived classes override it with their
 * own rules.
 */
#region Using

using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Extenders;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// Basisklasse für Validatoren von Indexdaten
  /// </summary>
  public class CustomIndexDataValidatorExtender : ICustomIndexDataValidatorExtender
  {
    #region Construction and Destruction

    /// <summary>
    /// Initializes a new instance of the <see cref="CustomIndexDataValidatorExtender"/> class.
    /// </summary>
    public CustomIndexDataValidatorExtender()
      : base()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets a value indicating whether this instance is active.
    /// </summary>
    /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
    public bool IsActive
    {
      get
      {
        // Always true; assigned values are discarded, so a validator cannot be switched off
        // through this property.
        return true;
      }

      set
      {
      }
    }

    /// <summary>
    /// Return true if this extender can extend the extendee correctly.
    /// </summary>
    /// <param name="extendee">Object to test</param>
    /// <param name="extenderContext">Context providing access to various services needed by the extender</param>
    /// <returns>True if the extender is able to extend the object</returns>
    public virtual bool CanExtend(object extendee, IExtenderContext extenderContext)
    {
      // The extenderContext argument is not consulted; only the type of the extendee decides.
      return extendee is IIndexMaskPresentation;
    }
    #endregion

    #region Property (Interface: ICustomIndexDataValidatorExtender)

    /// <summary>
    /// Gets or sets the index data for which to validate.
    /// </summary>
    /// <value>The object to validate.</value>          
    public object ObjectToValidate { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [object is valid].
    /// </summary>
    /// <value><c>true</c> if [object is valid]; otherwise, <c>false</c>.</value>          
    public virtual bool ObjectIsValid { get; set; }

    #endregion
  }
}
