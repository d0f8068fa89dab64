/*
 * Marks a class as an overview tile for registration in a type catalog. It passes the registration
 * type to TypeCatalogEntryAttribute and keeps the tile's TileViewModelIndex, and it can be placed
 * only on classes.
 */
using System;
using Torderel.Framework.Collections;

namespace PeldeRel.Migration.Wizard.Interface.Presentation.Overview
{
    /// <summary>
    /// Attributes is used in TypeCatalog to register the type of tile
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TileViewModelAttribute : TypeCatalogEntryAttribute
    {
        /// <summary>
        /// Retrieves the tile Index
        /// </summary>
        public TileViewModelIndex Index { get; }

        /// <summary>
        /// Initializes a new instance of the TileViewModelAttribute
        /// </summary>
        /// <param name="registrationType">Represents the exact type to register</param>
        /// <param name="index">Overview Tile Index</param>
        public TileViewModelAttribute(Type registrationType, TileViewModelIndex index)
            : base(registrationType)
        {
            // The index is fixed at construction; the property has no setter.
            Index = index;
        }
    }
}
