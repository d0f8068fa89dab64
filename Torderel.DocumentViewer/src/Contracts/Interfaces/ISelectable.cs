/*
 * Selection flag shared by annotations, templates and markers, set when the user picks an item so
 * its shape or rectangle can be edited.
 */
namespace Torderel.DocumentViewer.Contracts.Interfaces;

/// <summary> This model determines the selection status
///  Fügt dinge wie markieren, umrahmen und löschen hinzu<br/>
///  Nicht nur Annotation und FullTextmarker bekommen ISelectable 
///  zugewiesen, da auch Compare-Interaktionen Marker sind
/// Used only for change annotation shape and marker rect
/// <br/>
/// </summary>
public interface ISelectable
{
    bool IsSelected { get; set; }
}
