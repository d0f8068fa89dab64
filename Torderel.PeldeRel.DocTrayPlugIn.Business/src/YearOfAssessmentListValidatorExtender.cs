/*
 * Validates a semicolon-separated list of assessment years from the index mask. Each non-empty
 * entry must be exactly four characters long, parse as an int and not exceed 2080. A null or empty
 * list is valid. The first bad entry stops the scan and makes the whole list invalid.
 */
using System.Linq;

using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.Framework.Extenders;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// CustomIndexDataValidator extender for YearOfAssessmentList
  /// </summary>
  [CustomIndexDataValidatorExtenderAttribute(typeof(IYearOfAssessmentListValidatorExtender))]
  public class YearOfAssessmentListValidatorExtender : CustomIndexDataValidatorExtender, IYearOfAssessmentListValidatorExtender
  {
    private readonly WorkItem workItem;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="workItem">workItem</param>
    [InjectionConstructor]
    public YearOfAssessmentListValidatorExtender([ServiceDependency] WorkItem workItem)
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
        // A non-string value becomes null and so counts as valid.
        var conversedValue = ObjectToValidate as string;

        //if string is empty it's valid
        return string.IsNullOrEmpty(conversedValue) || ValidateYearOfAssessmentList(conversedValue);
      }

      set
      {
        // do nothing
      }
    }

    /// <summary>
    /// Validate year of assessment
    /// </summary>
    /// <param name="yearOfAssessmentList">year of assessment</param>
    /// <returns>true if valid, false otherwise</returns>
    private bool ValidateYearOfAssessmentList(string yearOfAssessmentList)
    {
      if (string.IsNullOrEmpty(yearOfAssessmentList))
        return true;

      bool valid = false;

      // Example: "2019;2020;" splits into "2019", "2020" and an empty entry; empty entries are
      // skipped, so this list is valid.
      var yaList = yearOfAssessmentList.Split(';');

      if (yaList.Any())
      {
        foreach (var yearOfAssessment in yaList)
        {
          if (yearOfAssessment.Length > 0)
          {
            int year;

            var numericValid = int.TryParse(yearOfAssessment, out year);

            // Only the length and the upper bound are checked, so four-character forms that
            // int.TryParse accepts, such as "0999" or "-123", pass.
            if (numericValid == true && yearOfAssessment.Length == 4)
            {
              // Example: "2019;2090" fails at 2090, even though 2019 had already set valid to
              // true.
              if (year > 2080)
              {
                valid = false;
                break;
              }
              valid = true;
            }
            else
            {
              // Either failure, as with "20a9" or "201", ends the loop with false.
              if (numericValid == false)
              {
                valid = false;
                break; //fail fast
              }
              if (yearOfAssessment.Length != 4)
              {
                valid = false;
                break;
              }
            }
          }
        }
      }

      // If every entry was empty, as with ";;", valid was never set, and the list is reported
      // invalid.
      return valid;
    }
  }
}
