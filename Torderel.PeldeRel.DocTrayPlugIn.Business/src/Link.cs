/*
 * Plain link data for a task: a Guid string, a display name and a link type. Clone copies all
 * three, which are strings and an enum. ToString lists them with invariant formatting.
 */
#region Using

using System;

using System.Globalization;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  internal class Link : ILink, ICloneable
  {
    #region Properties
    public string Guid { get; set; }

    public string DisplayName { get; set; }

    public EnumLinkType LinkType { get; set; }
    #endregion

    #region Interface ICloneable
    public object Clone()
    {
      return this.MemberwiseClone();
    }
    #endregion

    #region Interface Object

    public override string ToString()
    {
      return string.Format(CultureInfo.InvariantCulture, "{0}; Guid={1}; DisplayName={2}; Typ={3}", GetType().Name, Guid, DisplayName, LinkType);
    }
    #endregion
  }
}
