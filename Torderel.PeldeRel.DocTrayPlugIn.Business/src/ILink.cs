/*
 * Contract for a task link: a Guid string, a display name and a link type, cloneable through
 * ICloneable.
 */
#region Using

using System;

#endregion

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
  /// <summary>
  /// Schnittstelle eines Links zu einer Wiedervorlage
  /// </summary>
  public interface ILink : ICloneable
  {
    string Guid { get; set; }

    string DisplayName { get; set; }

    EnumLinkType LinkType { get; set;}
  }
}
