/*
 * Maps the XML root MultiIndexPartner, with a Partner element and a FieldHandlers array of
 * FieldHandler items, through XmlSerializer, and exposes the same objects as IPartner and as a
 * read-only collection of IFieldHandler.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;

namespace Torderel.PeldeRel.AppComponents.Business.MultiIndexMicropart
{
  [System.Serializable]
  [XmlRoot(@"MultiIndexPartner")]
  public sealed class DmsMultiIndexPartnerSetupData : IDmsMultiIndexPartnerSetupData
  {
    [XmlElement(@"Partner")]
    public Partner PartnerInfo { get; set; }
    
    private List<FieldHandler> _fieldHandlers;
    [XmlArray(@"FieldHandlers")]
    [XmlArrayItem(typeof(FieldHandler))]
    public List<FieldHandler> FieldHandlers
    {
      get
      {
        // Creating the list on first read means FieldHandlers is never null, even when the XML has
        // no FieldHandlers element or the setter was given null.
        if (this._fieldHandlers == null)
        {
          this._fieldHandlers = new List<FieldHandler>();
        }

        return this._fieldHandlers;
      }
      set
      {
        this._fieldHandlers = value;
      }
    }

    #region IDmsMultiIndexPartnerSetupData members

    public IPartner Partner
    {
      get
      {
        // Null when the XML has no Partner element.
        return this.PartnerInfo;
      }
    }

    public IReadOnlyCollection<IFieldHandler> FieldHandlerList
    {
      get
      {
        // Returns the same List instance through covariance; changes made to FieldHandlers show up
        // here.
        return this.FieldHandlers;
      }
    }

    #endregion
  }
}
