/*
 * Index data validator that accepts an object only if its contract start date lies strictly before
 * its contract end date. CanExtend limits it to IContractsExtender objects. ObjectIsValid
 * evaluates ObjectToValidate anew on each read and ignores assignments.
 */
#region Using

using Torderel.PeldeRel.DocTrayPlugIn.Interface.Presentation;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Extenders;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// Validiert, dass das Vertragsanfangsdatum vor dem Vertragsablaufdatum liegt.
  /// </summary>
  [CustomIndexDataValidatorExtender(typeof(IContractStartDateValidatorExtender))]
  public class ContractStartDateValidatorExtender : CustomIndexDataValidatorExtender, IContractStartDateValidatorExtender
  {
    #region Construction and Destruction

    /// <summary>
    /// Initializes a new instance of the <see cref="ContractStartDateValidatorExtender"/> class.
    /// </summary>
    [InjectionConstructor]
    public ContractStartDateValidatorExtender()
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
      // This override replaces the base check for IIndexMaskPresentation.
      return extendee is IContractsExtender;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Prüft, ob das Vertragsanfangsdatum vor dem Vertragsablaufdatum liegt
    /// </summary>
    public override bool ObjectIsValid
    {
      get
      {
        IContractsExtender extender = this.ObjectToValidate as IContractsExtender;

        // Objects of another type, or objects without an end date, are valid; an end date without
        // a start date is invalid.
        if (extender != null) {
          if (extender.ContractEndDate != null) {
            if ((extender.ContractStartDate != null) && (extender.ContractEndDate != null)) {
              // The comparison is strict: equal start and end dates give false, and a start one
              // day before the end gives true.
              return extender.ContractStartDate < extender.ContractEndDate;
            }
            else {
              return false;
            }
          }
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
