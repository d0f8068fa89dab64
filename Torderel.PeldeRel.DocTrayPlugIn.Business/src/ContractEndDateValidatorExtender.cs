/*
 * Index data validator that accepts an object only if its contract end date lies strictly after
 * its start date, which gives the same result as ContractStartDateValidatorExtender for every
 * input. CanExtend limits it to IContractsExtender objects. ObjectIsValid is recomputed from
 * ObjectToValidate on every read, and its setter discards values.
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
  /// Validiert, dass das Vertragsablaufdatum nach dem Vertragsanfangsdatum liegt.
  /// </summary>
  [CustomIndexDataValidatorExtender(typeof(IContractEndDateValidatorExtender))]
  public class ContractEndDateValidatorExtender : CustomIndexDataValidatorExtender, IContractEndDateValidatorExtender
  {
    #region Construction and Destruction

    /// <summary>
    /// Initializes a new instance of the <see cref="ContractEndDateValidatorExtender"/> class.
    /// </summary>
    [InjectionConstructor]
    public ContractEndDateValidatorExtender()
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
      // Replaces the base rule, which accepts IIndexMaskPresentation objects.
      return extendee is IContractsExtender;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Prüft, ob das Vertragsablaufdatum nach dem Vertragsanfangsdatum liegt
    /// </summary>
    public override bool ObjectIsValid
    {
      get
      {
        IContractsExtender extender = this.ObjectToValidate as IContractsExtender;

        if (extender != null) {
          // A missing end date counts as valid whatever the start date; a set end date needs a
          // start date to pass.
          if (extender.ContractEndDate != null) {
            if ((extender.ContractStartDate != null) && (extender.ContractEndDate != null)) {
              // Example: an end equal to the start gives false; an end one day later gives true.
              return extender.ContractEndDate > extender.ContractStartDate;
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
