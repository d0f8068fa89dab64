/*
 * Rejects dates after today on the index mask. A missing value, a non-DateTime value or
 * DateTime.MinValue counts as empty and is valid; any other date must not lie after midnight at
 * the start of the current day.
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
  /// CustomIndexDataValidator extender for Future Date
  /// </summary>
  [CustomIndexDataValidatorExtenderAttribute(typeof(IFutureDateNotValidExtender))]
  public class FutureDateNotValidExtender : CustomIndexDataValidatorExtender, IFutureDateNotValidExtender
  {
    private readonly WorkItem workItem;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="workItem">workItem</param>
    [InjectionConstructor]
    public FutureDateNotValidExtender([ServiceDependency] WorkItem workItem)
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
        var conversedValue = ObjectToValidate as DateTime?;

        // DateTime.MinValue is handled like an unset date and accepted.
        if (conversedValue == null || conversedValue.Value == DateTime.MinValue)
          return true;

        DateTime date = conversedValue.Value;
        DateTime limitDate;
        // Formatting with "d" in the invariant culture and parsing the text back drops the time of
        // day, so limitDate is today at 00:00; a value dated today with any later time therefore
        // counts as a future date and fails.
        string today = DateTime.Now.ToString("d", DateTimeFormatInfo.InvariantInfo);

        if (DateTime.TryParse(today, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out limitDate))
          return date <= limitDate;

        // If the round trip fails to parse, the date is accepted.
        return true;
      }

      set
      {

      }
    }
  }
}
