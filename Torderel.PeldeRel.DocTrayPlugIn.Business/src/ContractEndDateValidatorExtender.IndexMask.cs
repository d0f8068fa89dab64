/*
 * Checks the contract end date on the index mask: empty values pass, dates before 2000-01-01 fail,
 * and otherwise the end date must not lie before the contract start date held by the index mask's
 * business object. When the extender context offers no index mask presentation, only the lower
 * bound applies.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Extenders;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Globalization;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// CustomIndexDataValidator extender for Contract End Date
  /// </summary>
  [CustomIndexDataValidatorExtenderAttribute(typeof(IContractEndDateValidatorExtender))]
  public class ContractEndDateValidatorExtender : CustomIndexDataValidatorExtender, IContractEndDateValidatorExtender
  {
    private readonly WorkItem workItem;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="workItem">workItem</param>
    [InjectionConstructor]
    public ContractEndDateValidatorExtender([ServiceDependency] WorkItem workItem)
    {
      this.workItem = workItem;
    }

    /// <summary>
    /// Check if Extender can extend the object 
    /// </summary>
    /// <param name="extendee">extendee</param>
    /// <param name="extenderContext">extenderContext</param>
    /// <returns>true or false</returns>
    public override bool CanExtend(object extendee, IExtenderContext extenderContext)
    {
      return extendee is IIndexMaskPresentation;
    }

    /// <summary>
    /// Indicates whether this extender has already validate the Object and returned a result.
    /// </summary>
    public override bool ObjectIsValid
    {
      get
      {
        // A non-DateTime value or DateTime.MinValue means no date and is valid.
        var conversedValue = ObjectToValidate as DateTime?;

        if (conversedValue == null || conversedValue.Value == DateTime.MinValue)
          return true;

        DateTime chosenDate = conversedValue.Value;

        DateTime limitDate;
        // The fixed string always parses with this exact format, so the lower bound of 2000-01-01
        // always applies.
        if (DateTime.TryParseExact("2000-01-01", "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out limitDate))
        {
          if (chosenDate < limitDate)
            return false;
        }

        //get start date
        IIndexDataPresentation indexDataPresentation;
        Guid instanceId;

        // The presentation comes from the extender context, not from ObjectToValidate; without it
        // the start date cannot be read, and the date is accepted.
        if (!extenderContext.TryGetContextItem(out instanceId, out indexDataPresentation))
          return true;

        IIndexMaskPresentation indexMaskPresentation = indexDataPresentation as IIndexMaskPresentation;

        if (indexMaskPresentation == null)
          return true;

        // The start date is read from the mask's business object at validation time, so it
        // reflects the current start field.
        var startDate = indexMaskPresentation.BusinessObject.StartDateContract;
        // Equal start and end dates pass; an end date one day before the start fails.
        var endDate = chosenDate;

        //start > end
        if (startDate > endDate)
          return false;
        else 
          return true;
      }

      set
      {

      }
    }
  }
}
