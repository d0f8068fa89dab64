using System.Drawing;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;

namespace PeldeRel.Pea.Client.DocTray.Base.Interface.Business
{
  /// <summary>
  /// Schnittstellenbeschreibung für den <see cref="IRotationManager"/>.
  /// </summary>
  public interface IRotationManager
  {
    /// <summary>
    /// Gets the size for a document after it is rotated
    /// </summary>
    /// <param name="trayDocument">The tray document.</param>
    Size GetDocumentSizeAfterRotation(ITrayDocument trayDocument);

    /// <summary>Rotate a geometry by <paramref name="angle" />. 90, 180 oder 270°</summary>
    /// <param name="geometry">The geometry which should be rotated.</param>
    /// <param name="angle">The rotation angle in degree.</param>
    /// <param name="documentSize">The size of the document.</param>
    void RotateGeometry(Geometry geometry, int angle, System.Drawing.Size documentSize);
  }
}
