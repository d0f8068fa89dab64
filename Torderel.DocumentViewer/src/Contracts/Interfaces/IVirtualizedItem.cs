/*
 * Realize loads an item's data on demand, Virtualize releases it again, and IsLoaded reports which
 * of the two states holds.
 */
namespace Torderel.DocumentViewer.Contracts.Interfaces;

/// <summary>
/// Loads and unloads data when required.
/// </summary>
public interface IVirtualizedItem
{
    bool IsLoaded { get; }

    void Realize(object requestParameter);

    void Virtualize(object requestParameter);
}
