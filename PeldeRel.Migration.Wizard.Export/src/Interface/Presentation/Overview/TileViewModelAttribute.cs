/*
 * Marks a view-model class for the type catalog by passing its registration type to
 * TypeCatalogEntryAttribute and adding a TileViewModelIndex. AttributeUsage limits it to classes,
 * and because AllowMultiple keeps its default of false, a class can carry at most one.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Presentation.Overview
{
    using System;
    using Torderel.Framework.Collections;

    /// <summary>
    /// TileViewModelAttribute class
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TileViewModelAttribute : TypeCatalogEntryAttribute
    {
        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public TileViewModelIndex Index { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TileViewModelAttribute"/> class.
        /// </summary>
        /// <param name="registrationType">Type of the registration.</param>
        /// <param name="index">The index.</param>
        public TileViewModelAttribute(Type registrationType, TileViewModelIndex index) : base(registrationType)
        {
            Index = index;
        }
    }
}
