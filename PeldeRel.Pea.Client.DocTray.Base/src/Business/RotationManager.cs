/*
 * Converts recognized field areas so they match a page turned by 90, 180 or 270 degrees.
 * GetDocumentSizeAfterRotation reads the pixel size of the tray document's cached image file.
 * RotateGeometry moves and resizes a geometry in place, using a document size whose width and
 * height are those of the page after the turn.
 */
using System.Drawing;
using PeldeRel.Pea.Client.DocTray.Base.Interface.Business;
using PeldeRel.Recognition.ServiceContracts.Business;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
using Dokumentekorb_Public = PeldeRel.Dokumentekorb.Public;
using PeldeRel.Dokumentekorb.Public.InfoModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Pea.Client.DocTray.Base.Business
{
  /// <summary>
  /// Manager für die Rotation.
  /// </summary>
  [Service(typeof(Interface.Business.IRotationManager))]
  public class RotationManager : Interface.Business.IRotationManager
  {
    /// <summary>
    /// Opens the cached image only to read its size and disposes it right away, which releases the
    /// file; a document without a cached file yields Size.Empty.
    /// </summary>
    public Size GetDocumentSizeAfterRotation(Dokumentekorb_Public.ITrayDocument trayDocument)
    {
      Guard.ArgumentNotNull(trayDocument, nameof(trayDocument));

      using (Tracer.TraceMethod())
      {
        Dokumentekorb_Public.ICachedFile cachedFile = trayDocument.GetCachedFile();
        if (cachedFile is null)
        {
          return Size.Empty;
        }

        using (Image image = Image.FromFile(cachedFile.FilePath))
        {
          return image.Size;
        }
      }
    }

    /// <summary>Dreht die Geometrie um <paramref name="angle" />. 90, 180 oder 270°</summary>
    /// <param name="geometry">Die Geometrie, die rotiert werden soll</param>
    /// <param name="angle">Der Gradmaß um den die Geometrie rotiert werden soll</param>
    /// <param name="documentSize">Die Größe des Gesamtdokuments</param>
    public void RotateGeometry(Geometry geometry, int angle, Size documentSize)
    {
      using (Tracer.TraceMethod())
      {
        if (geometry is null)
        {
          return;
        }

        // A geometry at the origin with width and height of -1 is left unchanged for every angle.
        if (geometry.Location.X == 0 &&
            geometry.Location.Y == 0 &&
            geometry.Size.Width == -1 &&
            geometry.Size.Height == -1)
        {
          return;
        }

        int left;
        int top;
        int width;
        int height;

        // Example with a 600x800 document and a box at X 100, Y 50, size 200x30: 90 gives left
        // 600-50-30=520, top 100, size 30x200; 180 gives left 600-100-200=300, top 800-50-30=720,
        // size 200x30; 270 gives left 50, top 800-100-200=500, size 30x200.
        switch (angle)
        {
          case 90:
            left = documentSize.Width - geometry.Location.Y - geometry.Size.Height;
            top = geometry.Location.X;
            width = geometry.Size.Height;
            height = geometry.Size.Width;
            break;
          case 180:
            left = documentSize.Width - geometry.Location.X - geometry.Size.Width;
            top = documentSize.Height - geometry.Location.Y - geometry.Size.Height;
            width = geometry.Size.Width;
            height = geometry.Size.Height;
            break;
          case 270:
            left = geometry.Location.Y;
            top = documentSize.Height - geometry.Location.X - geometry.Size.Width;
            width = geometry.Size.Height;
            height = geometry.Size.Width;
            break;
          // Any other angle, including 0 and 360, leaves the geometry as it was.
          default:
            return;
        }

        // Results are collected in locals first because the formulas read the old X, Y, width and
        // height; assigning directly would feed the new X into the 90-degree top value.
        geometry.Location.X = left;
        geometry.Location.Y = top;
        geometry.Size.Width = width;
        geometry.Size.Height = height;
      }
    }
  }
}
