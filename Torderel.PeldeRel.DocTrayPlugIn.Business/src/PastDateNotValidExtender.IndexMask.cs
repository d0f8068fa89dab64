/*
 * Rejects dates before today on the index mask. A missing value, a non-DateTime value or
 * DateTime.MinValue counts as empty and is valid; any other date must lie at or after midnight at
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
  /// CustomIndexDataValidator extender for Past Date
  /// </summary>
  [CustomIndexDataValidatorExtenderAttribute(typeof(IPastDateNotValidExtender))]
  public class PastDateNotValidExtender : CustomIndexDataValidatorExtender, IPastDateNotValidExtender
  {
    private readonly WorkItem workItem;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="workItem">workItem</param>
    [InjectionConstructor]
    public PastDateNotValidExtender([ServiceDependency] WorkItem workItem)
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
        // The invariant short-date round trip strips the time, so limitDate is today at 00:00; any
        // time today passes, while yesterday at 23:59 fails.
        string today = DateTime.Now.ToString("d", DateTimeFormatInfo.InvariantInfo);

        if (DateTime.TryParse(today, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out limitDate))
          return date >= limitDate;

        // A failed parse leaves the date accepted.
        return true;
      }

      set
      {

      }
    }
  }
}
