/*
 * Attribute that marks a class as an entry in a type catalog and passes the item type on to
 * TypeCatalogEntryAttribute.
 */
using System;
using Torderel.Framework.Collections;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Microparts;

/// <summary>
/// AttributeUsage allows it on classes only.
/// </summary>
[System.AttributeUsage(AttributeTargets.Class)]
public sealed class MicropartItemAttribute : TypeCatalogEntryAttribute
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MicropartItemAttribute"/> class.
    /// </summary>
    /// <param name="typeOfItem">Type of the item.</param>
    public MicropartItemAttribute(Type typeOfItem) : base(typeOfItem)
    {
    }
}
