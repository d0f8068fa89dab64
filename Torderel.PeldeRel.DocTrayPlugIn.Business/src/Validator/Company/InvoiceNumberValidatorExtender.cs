/*
 * Validates invoice numbers against a fixed pattern and attaches to any extendee.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Validator.Company;
using Torderel.Framework.Extenders;
using Torderel.Framework.ObjectBuilder;
using System;
using System.Text.RegularExpressions;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Validator.Company
{
  [CustomIndexDataValidatorExtenderAttribute((typeof(IInvoiceNumberValidatorExtender)))]
  public class InvoiceNumberValidatorExtender : CustomIndexDataValidatorExtender, IInvoiceNumberValidatorExtender
  {
    [InjectionConstructor]
    public InvoiceNumberValidatorExtender()
    {

    }

    /// <summary>
    /// Allows one to 36 characters, each a Latin letter, a digit or one of $ % &amp; * + - /. For
    /// example, "INV-17/A" passes, "INV 17" fails on the space, and a 37-character value fails on
    /// length.
    /// </summary>
    private const string RegexPattern = @"^[a-zA-Z0-9$%&\*\+\-/]{1,36}$";

    /// <summary>
    /// Unlike the other validators, this accepts every extendee, not only index mask presentations.
    /// </summary>
    public override bool CanExtend(object extendee, IExtenderContext extenderContext)
    {
      return true;
    }

    /// <summary>
    /// Indicates whether this extender has already validate the Object and returned a result.
    /// </summary>
    public override bool ObjectIsValid
    {
      get
      {
        // The value is converted with ToString, so a non-string value is checked by its text form.
        var match = Regex.Match(Convert.ToString(ObjectToValidate), RegexPattern, RegexOptions.None);
        return match.Success;
      }
    }
  }
}
