/*
 * Validator extender for the analysed document type that accepts every value. It attaches to index
 * mask presentations, and its ObjectIsValid always returns true, so
 * CustomIndexDataValidator.CheckAnalysedDocumentType reports no error when this extender is the
 * one it picks. Writes to ObjectIsValid are ignored.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.Framework.Extenders;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

using System;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// CustomIndexDataValidator extender for AnalysedDocumentType
  /// </summary>
  [CustomIndexDataValidatorExtenderAttribute(typeof(IDocumentTypeValidatorExtender))]
  public class AnalysedDocumentTypeValidatorExtender : CustomIndexDataValidatorExtender, IDocumentTypeValidatorExtender
  {
    private readonly WorkItem workItem;

    /// <summary>
    /// Constructor
    /// </summary>
    [InjectionConstructor]
    public AnalysedDocumentTypeValidatorExtender()
    {
    }

    /// <summary>
    /// Check if Extender can extend the object 
    /// </summary>
    /// <param name="extendee">extendee</param>
    /// <param name="extenderContext">extenderContext</param>
    /// <returns>true or false</returns>
    public override bool CanExtend(object extendee, IExtenderContext extenderContext)
    {
      // Limits the extender to index mask presentations, like the date and client validators.
      return extendee is IIndexMaskPresentation;
    }

    /// <summary>
    /// Indicates whether this extender has already validate the Object and returned a result.
    /// </summary>
    public override bool ObjectIsValid
    {
      get
      {
        return true;
      }

      set
      {
        // do nothing
      }
    }
  }
}
