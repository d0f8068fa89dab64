/*
 * Keys of the viewer's XML settings, plus the values that some options convert to.
 */
namespace Torderel.DocumentViewer.Utils.Configuration
{
  /// <summary>
  /// Member names are the XML element names and are matched case-sensitively, so renaming a member
  /// changes the file format that is read.
  /// </summary>
  public enum ConfigurationOptionKeys
  {
    Email_Send_Method = 0,
    Conversion_Format_Jpeg_Quality = 1,
    Conversion_Format = 2,
    Pdf_Conversion_Format = 3,
    Tiff_Conversion_Method = 4,
    Dpi_Aufloesungsstufe_Grob = 5,
    Dpi_Aufloesungsstufe_Mittel = 6,
    Dpi_Aufloesungsstufe_Fein = 7,
    Strong_Optimization = 8,
    Light_Optimization = 9,
    No_Optimization = 10
  }

  /// <summary>
  /// Names are matched case-sensitively against the child elements of a preset element.
  /// </summary>
  public enum ConfigurationSubOptionKeys
  {
    GdPicture_Brightness = 0,
    GdPicture_Contrast = 1,
    GdPicture_Saturation = 2,
    GdPicture_Gamma_Correction = 3,
    GdPicture_Sharpen_Filter = 4,
    GdPicture_Sharpen_More_Filter = 5,
    GdPicture_Contour_Filter = 6,
    GdPicture_Connected_Contour_Filter = 7,
    GdPicture_Edge_Enhance_Filter = 8,
    Second_Image_Overlay_With_Opacity = 9,
    Second_Image_Overlay_Opacity = 10,
    StopOnWarning = 11,
    Cleanup = 12
  }

  public enum EmailSendMethod
  {
    Mapi = 0,
    Eml = 1
  }

  public enum TiffConversionMethod
  {
    GdPicture = 0,
    Native = 1,
    External = 2
  }
}
