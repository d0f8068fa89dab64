/*
 * Checks a six-digit client number on the index mask with a check-digit rule. Digits 2 and 5,
 * digits 1 and 4, and twice digits 0 and 3 are summed, and the last digit of the sum is turned
 * into a complement digit. That digit must equal the first digit. Non-string values are valid, and
 * the check is skipped entirely when the client manager reports the Buchungsassistent as
 * installed.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Extenders;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// CustomIndexDataValidator extender for Client
  /// </summary>
  [CustomIndexDataValidatorExtenderAttribute(typeof(IClientValidatorExtender))]
  public class ClientValidatorExtender : CustomIndexDataValidatorExtender, IClientValidatorExtender
  {
    private readonly WorkItem workItem;
    private IDocTrayOptionService docTrayOptionManager;
    private IClientManager clientManager;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="workItem">workItem</param>
    [InjectionConstructor]
    public ClientValidatorExtender([ServiceDependency] WorkItem workItem)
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
    /// Resolved from the work item's services on first use and cached; it is needed only once a
    /// string value reaches the Buchungsassistent check.
    /// </summary>
    private IClientManager ClientManager
    {
      get
      {
        return this.clientManager ?? (this.clientManager = this.workItem.Services.Get(typeof(IClientManager)) as IClientManager);
      }
    }

    /// <summary>
    /// Indicates whether this extender has already validate the Object and returned a result.
    /// </summary>
    public override bool ObjectIsValid
    {
      get
      {
        bool valid = true;

        string numberString = ObjectToValidate as string;

        // A null or non-string value passes.
        if (numberString == null)
          return valid;

        //Für Buchungsassistent ausschalten!
        if (this.ClientManager.IsBuchungsassistentInstalled == true)
          return true;

        int clientNumber;

        // Requires exactly six characters that int.TryParse accepts and that give a non-negative
        // value; "12345" or "1234567" fail at once.
        if (numberString.Length == 6 && int.TryParse(numberString, out clientNumber) && (clientNumber >= 0))
        {
          try
          {
            // Each character is parsed separately. A form such as "+12345" passes TryParse above
            // but throws here, and the catch below then sets valid to false.
            int[] iid =
            {
              int.Parse(numberString.Substring(0, 1)),
              int.Parse(numberString.Substring(1, 1)),
              int.Parse(numberString.Substring(2, 1)),
              int.Parse(numberString.Substring(3, 1)),
              int.Parse(numberString.Substring(4, 1)),
              int.Parse(numberString.Substring(5, 1))
            };

            // 1) Berechne iid[2] + iid[5]
            int iQS = iid[2] + iid[5];
            // 2) Berechne iQS = iQS + iid[1] + iid[4]
            iQS = iQS + iid[1] + iid[4];
            // 3) Berechne iQS = iQS + 2 ∗ (iid[0] + iid[3])
            iQS = iQS + (2 * (iid[0] + iid[3]));
            // 4) Berechne iQS = iQS Modulo 10
            iQS = iQS % 10;
            // 5) Wenn iQS = 0 ist, dann iid[6] = 0 sonst iid[6] = 10 - iQS
            int iid6 = iQS == 0 ? 0 : 10 - iQS;
            // Example "100007": 0+7, plus 0+0, plus 2*(1+0) gives 9; mod 10 is 9, the complement
            // is 1, and it equals the first digit 1, so the number is valid. "123456" yields 26,
            // mod 10 gives 6, the complement is 4, not 1, so it fails.
            valid = iid6 == iid[0];

          }
          catch (Exception exc)
          {
            // Parse errors are traced as a warning and make the value invalid.
            Tracer.Warning(Namespace.TraceCategory, "Invalid client number!", exc);
            valid = false;
          }
        }
        else
        {
          // Input of the wrong length, non-numeric input or negative input is invalid.
          valid = false;
        }
        return valid;
      }

      set
      {
        // do nothing
      }
    }
  }
}
