/*
 * Routes index-mask validation requests to validator extenders. Each public Check method receives
 * CustomValidationEventArgs, takes the first extender of one interface type from
 * e.ExtenderCollection and copies its ObjectIsValid into e.IsValid. The extenders hold the actual
 * rules; this class only picks one and passes its verdict back. A null e ends every check at once
 * with nothing changed. The date and invoice-number checks first set e.IsValid to true, so they
 * pass when no matching extender exists; the other checks leave e.IsValid as it came in. A failed
 * subject check also stores three message parameters in the validation result.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Data;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Common.Attributes;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Extenders;
using Torderel.Framework.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{

  [CustomValidatorTypeCatalogEntry(typeof(CustomIndexDataValidator))]
  public sealed class CustomIndexDataValidator : ICustomIndexDataValidator
  {
    /// <summary>
    /// Check topic
    /// </summary>
    /// <param name="sender"> sender </param>
    /// <param name="e"> CustomValidationEventArgs </param>
    public void CheckTopic(object sender, CustomValidationEventArgs e)
    {
      //if e == null it is the web service that calls the method ( not the mask!) - so nothing has to be checked
      if (e == null)
        return;


      // OfType filters the collection by interface, and FirstOrDefault keeps only the first match,
      // so any further extenders implementing the same interface are ignored.
      ITopicValidatorExtender topicValidatorExtender = (from extender in e.ExtenderCollection.OfType<ITopicValidatorExtender>() select extender).FirstOrDefault();
      if (topicValidatorExtender == null)
        return;

      // The extender computes ObjectIsValid from its ObjectToValidate on every read, so the value
      // copied here reflects the current input.
      e.IsValid = topicValidatorExtender.ObjectIsValid;

      // Message parameters are built only on failure; a valid subject leaves AdditionalValues
      // untouched.
      if (!e.IsValid)
        CreateMessageParams10072(e, topicValidatorExtender);
    }

    /// <summary>
    /// Builds the three parameters for the subject-too-long message and stores them in
    /// e.ValidationResult.AdditionalValues under "MessageParamsDKO10072". Index 0 holds the input
    /// length, index 1 the contributing fields or an empty string, and index 2 the instruction for
    /// how many characters to cut. Nothing is stored unless the input exceeds 254 characters.
    /// </summary>
    private static void CreateMessageParams10072(CustomValidationEventArgs e, ITopicValidatorExtender topicValidatorExtender)
    {
      try
      {
        // Scans the instance context items for the first instance that implements IBetreffKnigge.
        // Null items are passed over by the null-conditional access, and the loop stops at the
        // first hit.
        IBetreffKnigge betreffKnigge = null;
        IEnumerable<InstanceExtenderContextItem> instanceExtenders = e.ExtenderContext.GetContextItems<InstanceExtenderContextItem>();
        if (instanceExtenders != null)
        {
          foreach (var item in instanceExtenders)
          {
            betreffKnigge = item?.Instance as IBetreffKnigge;

            if (betreffKnigge != null)
              break;
          }
        }

        var messageParams = new string[3];
        // This is the same limit TopicValidatorExtender applies, so parameters are written exactly
        // when that extender rejects the value.
        var maximumLength = 254;
        var data = topicValidatorExtender.ObjectToValidate as string;
        // A non-string or null value counts as length 0 and therefore produces no message.
        var inputLength = data != null ? data.Length : 0;

        if (inputLength > maximumLength)
        {
          // Example: a 300-character subject gives delta 300 - 254 = 46, and messageParams[0]
          // becomes "300".
          int delta = (inputLength - maximumLength);
          string formatRules = string.Empty;

          if (betreffKnigge != null)
            formatRules = betreffKnigge.FormatRules;

          messageParams[0] = inputLength.ToString();

          // Index 1 lists the fields that fed into the subject only when the IBetreffKnigge
          // supplies non-empty FormatRules; otherwise it is empty.
          if (!string.IsNullOrEmpty(formatRules))
          {
            messageParams[1] = Environment.NewLine + $"In den Betreff sind folgende Felder eingeflossen: {formatRules}";
          }
          else
          {
            messageParams[1] = string.Empty;
            messageParams[2] = string.Format("Kürzen Sie die Eingabe um insgesamt {0} Zeichen.", delta);
          }

          // Index 2 is decided here only by whether an IBetreffKnigge was found, so this text
          // replaces the one set in the else branch above. With an IBetreffKnigge the text asks to
          // shorten the contributing fields; without one it asks to shorten the single input.
          if (betreffKnigge != null)
            messageParams[2] = string.Format("Kürzen Sie die Eingaben der betreffenden Felder um insgesamt {0} Zeichen.", delta);
          else
            messageParams[2] = string.Format("Kürzen Sie die Eingabe um insgesamt {0} Zeichen.", delta);

          // An existing entry under the key is overwritten, so repeated validations keep only the
          // latest parameters.
          var dict = e.ValidationResult.AdditionalValues;
          if (dict.ContainsKey("MessageParamsDKO10072"))
            dict["MessageParamsDKO10072"] = messageParams;
          else
            dict.Add("MessageParamsDKO10072", messageParams);
        }
      }
      catch (Exception ex)
      {
        // Errors raised while building the parameters are traced. Only those for which
        // IsSystemException returns true are rethrown; the rest are swallowed, and e.IsValid keeps
        // the value already set.
        Tracer.Error(Namespace.TraceCategory, ex);

        if (ex.IsSystemException())
          throw;
      }
    }

    /// <summary>
    /// checks YearOfAssessmentList
    /// </summary>
    /// <param name="sender"> sender </param>
    /// <param name="e"> CustomValidationEventArgs </param>
    public void CheckYearOfAssessmentList(object sender, CustomValidationEventArgs e)
    {
      //if e == null it is the web service that calls the method ( not the mask!) - so nothing has to be checked
      if (e == null)
        return;

      // Unlike the date checks, e.IsValid is not preset here, so with no matching extender it
      // keeps the value it arrived with.
      IYearOfAssessmentListValidatorExtender yearOfAssessmentListValidatorExtender = (from extender in e.ExtenderCollection.OfType<IYearOfAssessmentListValidatorExtender>() select extender).FirstOrDefault();
      if (yearOfAssessmentListValidatorExtender == null)
        return;

      e.IsValid = yearOfAssessmentListValidatorExtender.ObjectIsValid;
    }

    /// <summary>
    /// checks ClientBasicData
    /// </summary>
    /// <param name="sender"> sender </param>
    /// <param name="e"> CustomValidationEventArgs </param>
    public void CheckClientBasicData(object sender, CustomValidationEventArgs e)
    {
      //if e == null it is the web service that calls the method ( not the mask!) - so nothing has to be checked
      if (e == null)
        return;

      // Follows the same pattern as the year-of-assessment check: there is no preset, and the
      // first matching IClientValidatorExtender decides.
      IClientValidatorExtender clientValidatorExtender = (from extender in e.ExtenderCollection.OfType<IClientValidatorExtender>() select extender).FirstOrDefault();
      if (clientValidatorExtender == null)
        return;

      e.IsValid = clientValidatorExtender.ObjectIsValid;
    }

    /// <summary>
    /// checks AnalysedDocumentType
    /// </summary>
    /// <param name="sender"> Sender </param>
    /// <param name="e"> ValidationEventArgs </param>
    public void CheckAnalysedDocumentType(object sender, CustomValidationEventArgs e)
    {
      //if e == null it is the web service that calls the method ( not the mask!) - so nothing has to be checked
      if (e == null)
        return;

      // When AnalysedDocumentTypeValidatorExtender is the match, this always yields true, because
      // its ObjectIsValid always returns true.
      IDocumentTypeValidatorExtender documentTypeValidatorExtender = (from extender in e.ExtenderCollection.OfType<IDocumentTypeValidatorExtender>() select extender).FirstOrDefault();
      if (documentTypeValidatorExtender == null)
        return;

      e.IsValid = documentTypeValidatorExtender.ObjectIsValid;
    }

    /// <summary>
    /// Check Start Date
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void CheckContractStartDate(object sender, CustomValidationEventArgs e)
    {
      //if e == null it is the web service that calls the method ( not the mask!) - so nothing has to be checked
      if (e == null)
        return;

      // no DateValidator isn't necessary
      // No Date = no validation
      e.IsValid = true;

      // Runs after the preset above, so a missing extender means valid; the extender itself also
      // treats null or DateTime.MinValue as valid.
      IContractStartDateValidatorExtender contractStartDateValidatorExtender = (from extender in e.ExtenderCollection.OfType<IContractStartDateValidatorExtender>() select extender).FirstOrDefault();
      if (contractStartDateValidatorExtender == null)
        return;

      e.IsValid = contractStartDateValidatorExtender.ObjectIsValid;
    }

    /// <summary>
    /// Check End Date
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void CheckContractEndDate(object sender, CustomValidationEventArgs e)
    {
      //if e == null it is the web service that calls the method ( not the mask!) - so nothing has to be checked
      if (e == null)
        return;

      // no DateValidator isn't necessary
      // No Date = no validation
      e.IsValid = true;

      // The end-date extender compares against the contract start date held by the index mask, so
      // the result depends on both fields.
      IContractEndDateValidatorExtender contractEndDateValidatorExtender = (from extender in e.ExtenderCollection.OfType<IContractEndDateValidatorExtender>() select extender).FirstOrDefault();
      if (contractEndDateValidatorExtender == null)
        return;

      e.IsValid = contractEndDateValidatorExtender.ObjectIsValid;
    }

    /// <summary>
    /// Check future date  is set ( not valid)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"> </param>
    public void CheckFutureDateNotValid(object sender, CustomValidationEventArgs e)
    {
      //if e == null it is the web service that calls the method ( not the mask!) - so nothing has to be checked
      if (e == null)
        return;

      // no DateValidator isn't necessary
      // No Date = no validation
      e.IsValid = true;

      // Dates after today fail; today and earlier pass, judged against midnight at the start of
      // the current day.
      IFutureDateNotValidExtender futureDateValidatorExtender = (from extender in e.ExtenderCollection.OfType<IFutureDateNotValidExtender>() select extender).FirstOrDefault();
      if (futureDateValidatorExtender == null)
        return;

      e.IsValid = futureDateValidatorExtender.ObjectIsValid;
    }

    /// <summary>
    /// Check past date  is set ( not valid)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"> </param>
    public void CheckPastDateNotValid(object sender, CustomValidationEventArgs e)
    {
      //if e == null it is the web service that calls the method ( not the mask!) - so nothing has to be checked
      if (e == null)
        return;

      // no DateValidator isn't necessary
      // No Date = no validation
      e.IsValid = true;

      // Dates before today fail; anything from midnight today onward passes.
      IPastDateNotValidExtender pastDateValidatorExtender = (from extender in e.ExtenderCollection.OfType<IPastDateNotValidExtender>() select extender).FirstOrDefault();
      if (pastDateValidatorExtender == null)
        return;

      e.IsValid = pastDateValidatorExtender.ObjectIsValid;
    }

    /// <summary>
    /// Checks the invoice number through the first IInvoiceNumberValidatorExtender, with the same
    /// null guard and true preset as the date checks.
    /// </summary>
    public void CheckInvocieNumberValid(object sender, CustomValidationEventArgs ev)
    {
      if (ev == null)
        return;

      ev.IsValid = true;

      var invoiceNumberValidatorExtender = (from extender in ev.ExtenderCollection.OfType<IInvoiceNumberValidatorExtender>() select extender).FirstOrDefault();
      if (invoiceNumberValidatorExtender == null)
        return;

      ev.IsValid = invoiceNumberValidatorExtender.ObjectIsValid;
    }
  }
}
