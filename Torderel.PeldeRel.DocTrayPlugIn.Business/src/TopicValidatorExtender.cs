/*
 * Rejects subjects longer than 254 characters on the index mask, while null or empty subjects are
 * valid; CustomIndexDataValidator.CheckTopic reads this result and builds its length message from
 * it.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.Framework.Extenders;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// CustomIndexDataValidator extender for Topic
  /// </summary>
  [CustomIndexDataValidatorExtenderAttribute(typeof(ITopicValidatorExtender))]
  public class TopicValidatorExtender : CustomIndexDataValidatorExtender, ITopicValidatorExtender
  {
    /// <summary>
    /// Constructor
    /// </summary>
    [InjectionConstructor]
    public TopicValidatorExtender()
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
      // Attaches only to index mask presentations.
      return extendee is IIndexMaskPresentation;
    }

    /// <summary>
    /// Indicates whether this extender has already validate the Object and returned a result.
    /// </summary>
    public override bool ObjectIsValid
    {
      get
      {
        // A non-string value becomes null and therefore counts as valid.
        var conversedValue = ObjectToValidate as string;

        return ValidateTopic(conversedValue);
      }

      // Writes are ignored; the getter recomputes the result from ObjectToValidate on every read.
      set
      {
        // do nothing
      }
    }

    private bool ValidateTopic(string topic)
    {
      if (string.IsNullOrEmpty(topic))
        return true;

      // Exactly 254 characters still passes; 255 fails.
      if (topic.Length > 254)
        return false;

      return true;
    }
  }
}
