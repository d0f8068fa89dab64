/*
 * Rotates JPEG and TIFF files with the GdPicture imaging API, choosing the routine from the source
 * extension. RotateImage validates the paths, sends an in-place request to a GUID-named sibling,
 * then runs the JPEG or TIFF routine. On success it swaps the result in for the source; on failure
 * it deletes the result. Both routines set the license, load the image, rotate, save and release,
 * advancing a stage marker so that a failure message in sInfo shows how far they got. JPEG and
 * single-page TIFF use only the first rotation entry, while multi-page TIFFs are rebuilt page by
 * page with per-page angles.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using TorderelGdPicture;
using TiffCompression = TorderelGdPicture.TiffCompression;
using GdPictureStatus = TorderelGdPicture.GdPictureStatus;

namespace PeldeRel.Imaging.ImageProcessing
{
    /// <summary>
    /// Holds no instance state; each call creates its own GdPictureImaging and sets the license
    /// keys again.
    /// </summary>
    internal class ViewerImageRotate
    {
        /// <summary>
        /// JPEG quality used only when a single-page TIFF with JPEG compression is saved; the plain
        /// JPEG path calls SaveAsJPEG without a quality.
        /// </summary>
        private const int DefaultJpegQuality = 80;

        /// <summary>
        /// Both paths must be non-empty. The writer is chosen from sFileIn's extension alone, and
        /// sFileOut's name plays no part in it.
        /// </summary>
        public ConvertErrorCodes RotateImage(string sFileIn, string sFileOut, List<PageRotation> pageRotationAngle, ref string sInfo)
        {
            if (string.IsNullOrEmpty(sFileIn) || string.IsNullOrEmpty(sFileOut))
            {
                return ConvertErrorCodes.F_INPUT;
            }

            // ermittele Dateiformat anhand der Datei-Endung
            QuellFormat quellFormat = GetFileFormat(sFileIn);
            var isInPlaceEdit = false;
            // Ordinal, case-sensitive comparison. On a match, output goes to a GUID-named file in
            // the source's folder with the source's extension, and isInPlaceEdit triggers the swap
            // afterwards.
            if (string.Equals(sFileIn, sFileOut))
            {
                sFileOut = Path.Combine(Path.GetDirectoryName(sFileIn), Guid.NewGuid().ToString() + Path.GetExtension(sFileIn));
                isInPlaceEdit = true;
            }
            
            // The redirect above only builds a name and creates no file, so returning here leaves
            // nothing behind.
            if (quellFormat == QuellFormat.UNBEKANNT)
            {
                sInfo = "Source-Format nicht erkannt von " + sFileIn;
                return ConvertErrorCodes.WRONG_FILE_TYPE;
            }

            if (quellFormat == QuellFormat.JPG)
            {
                var returnResult = RotateImageJpg(sFileIn, sFileOut, pageRotationAngle, ref sInfo);

                // On success the original is deleted and the rotated copy renamed to the original
                // name. On failure any partly written copy is removed, leaving the source
                // untouched.
                if (isInPlaceEdit)
                {
                    if (returnResult == ConvertErrorCodes.O_SUCCESS)
                    {
                        File.Delete(sFileIn);
                        File.Move(sFileOut, sFileIn);
                    }
                    else if (File.Exists(sFileOut))
                    {
                        File.Delete(sFileOut);
                    }
                }
                return returnResult;
            }

            if (quellFormat == QuellFormat.TIF)
            {
                ConvertErrorCodes result = RotateImageTif(sFileIn, sFileOut, pageRotationAngle, ref sInfo);

                // Same swap-or-remove step as on the JPEG path.
                if (isInPlaceEdit)
                {
                    if (result == ConvertErrorCodes.O_SUCCESS)
                    {
                        File.Delete(sFileIn);
                        File.Move(sFileOut, sFileIn);
                    }
                    else if (File.Exists(sFileOut))
                    {
                        File.Delete(sFileOut);
                    }
                }
                return result;
            }

            /* default */
            sInfo = "Konvertierung dieses Formates nicht realisiert";
            return ConvertErrorCodes.UNSUPPORTED;
        }

        /// <summary>
        /// Failures map to distinct codes: LICENSE_LOAD, F_INPUT for a missing file, and F_OPEN
        /// when the image id is 0. Any later non-OK status gives O_NOSUCCESS, and any exception,
        /// for example from a null pageRotationAngle, gives F_DATA.
        /// </summary>
        private static ConvertErrorCodes RotateImageJpg(string sFileIn, string sFileOut, List<PageRotation> pageRotationAngle, ref string sInfo)
        {
            GdPictureStatus status = GdPictureStatus.OK;
            string position = "";
            try
            {
                // position holds the last stage started, from "000" to "005", and is put in front
                // of sInfo on failure to identify the failing call.
                position = "000";
                GdPictureImaging gdImaging = new GdPictureImaging();

                position = "001";
                if (!ImagingLicenseManager.SetKeys(new TorderelGdPicture.LicenseManager()))
                {
                    sInfo = "ERROR SetLicenseNumberUpgrade";
                    return ConvertErrorCodes.LICENSE_LOAD;
                }

                if (!File.Exists(sFileIn))
                {
                    sInfo = "ERROR Source-File nicht gefunden " + sFileIn;
                    return ConvertErrorCodes.F_INPUT;
                }

                position = "002";
                Int32 imageID = gdImaging.CreateGdPictureImageFromFile(sFileIn);

                if (imageID == 0)
                {
                    status = gdImaging.GetStat();
                    sInfo = "ERROR CreateGdPictureImageFromFile " + status;
                    return ConvertErrorCodes.F_OPEN;
                }

                // Only the first entry's angle is used, and its page number is ignored. With an
                // empty list, status stays OK and the image is saved as JPEG without rotation.
                if (pageRotationAngle.Count > 0)
                {
                    position = "003";
                    RotateFlipType degree = pageRotationAngle[0].RotationAngle;
                    status = gdImaging.Rotate(imageID, degree);
                }

                // Each step runs only if the previous one returned OK, so the first non-OK status
                // is the one reported.
                if (status == GdPictureStatus.OK)
                {
                    position = "004";
                    status = gdImaging.SaveAsJPEG(imageID, sFileOut);
                }

                if (status == GdPictureStatus.OK)
                {
                    position = "005";
                    status = gdImaging.ReleaseGdPictureImage(imageID);
                }

                if (status != GdPictureStatus.OK)
                {
                    if (position != "005")
                    {
                        gdImaging.ReleaseGdPictureImage(imageID);
                    }

                    sInfo = position + " " + status;
                    return ConvertErrorCodes.O_NOSUCCESS;
                }

                sInfo = "Rotation erfolgreich ";
                return ConvertErrorCodes.O_SUCCESS;
            }
            catch (Exception ex)
            {
                sInfo = position + " " + ex.Message + " " + ex.StackTrace;
                return ConvertErrorCodes.F_DATA;
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "GdPicture-Code")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "GdPicture-Code")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1615:ElementReturnValueMustBeDocumented", Justification = "GdPicture-Code")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1612:ElementParameterDocumentationMustMatchElementParameters", Justification = "GdPicture-Code")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1618:GenericTypeParametersMustBeDocumented", Justification = "GdPicture-Code")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "GdPicture-Code")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "GdPicture-Code")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "GdPicture-Code")]
        private static ConvertErrorCodes RotateImageTif(string sFileIn, string sFileOut, List<PageRotation> pageRotationAngle, ref string sInfo)
        {
            // Image ids for the new document, started from page 1, and for the clone of the
            // current later page. The clean-up code treats 0 as not created.
            var nPageTiffNew = 0;
            var nPageTiffAct = 0;

            string position = "";
            try
            {
                position = "000";
                GdPictureImaging gdImaging = new GdPictureImaging();

                position = "001";
                if (!ImagingLicenseManager.SetKeys(new TorderelGdPicture.LicenseManager()))
                {
                    sInfo = "ERROR SetLicenseNumberUpgrade (TIF) ";
                    return ConvertErrorCodes.LICENSE_LOAD;
                }

                if (!File.Exists(sFileIn))
                {
                    sInfo = "ERROR Source-File nicht gefunden (TIF)" + sFileIn;
                    return ConvertErrorCodes.F_INPUT;
                }

                position = "002";
                Int32 imageID = gdImaging.CreateGdPictureImageFromFile(sFileIn);

                if (imageID == 0)
                {
                    GdPictureStatus status1 = gdImaging.GetStat();
                    sInfo = "ERROR CreateGdPictureImageFromFile (TIF) " + status1;
                    return ConvertErrorCodes.F_OPEN;
                }

                // A single-page TIFF is rotated once by the first list entry, as on the JPEG path.
                if (gdImaging.TiffIsMultiPage(imageID) == false)
                {
                    var tiffCompression = gdImaging.GetTiffCompression(imageID);
                    var status = GdPictureStatus.OK;
                    
                    position = "003";
                    if (pageRotationAngle.Count > 0)
                    {
                        position = "003";
                        var degree = pageRotationAngle[0].RotationAngle;
                        status = gdImaging.Rotate(imageID, degree);
                    }

                    if (status == GdPictureStatus.OK)
                    {
                        position = "004";
                        // A JPEG-compressed TIFF is saved as a TIFF with its JPEG compression at
                        // DefaultJpegQuality. Any other compression is passed back to SaveAsTIFF,
                        // so the output keeps the source's encoding.
                        if (tiffCompression == TiffCompression.TIFF_COMPRESSION_JPEG || tiffCompression == TiffCompression.TIFF_COMPRESSION_JPEG_OBJECT)
                        {
                            status = gdImaging.SaveAsTIFF(imageID, sFileOut, tiffCompression, DefaultJpegQuality);
                        }
                        else
                        {
                            status = gdImaging.SaveAsTIFF(imageID, sFileOut, tiffCompression);
                        }
                    }
                    
                    if (status == GdPictureStatus.OK)
                    {
                        position = "005";
                        status = gdImaging.ReleaseGdPictureImage(imageID);
                    }

                    if (status != GdPictureStatus.OK)
                    {
                        if (position != "005")
                        {
                            gdImaging.ReleaseGdPictureImage(imageID);
                        }

                        sInfo = position + " " + status;
                        return ConvertErrorCodes.O_NOSUCCESS;
                    }
                }
                else
                {
                    // For multi-page files, the source compression is read once and used for the
                    // whole new document.
                    var tiffCompression = gdImaging.GetTiffCompression(imageID);
                    var countPages = gdImaging.TiffGetPageCount(imageID);
                    // Pages are one-based here, matching PageRotation.PageNumber as looked up by
                    // GetPageRotationInfo.
                    for (var iPage = 1; iPage <= countPages; iPage++)
                    {
                        var status = gdImaging.TiffSelectPage(imageID, iPage);
                        if (status != GdPictureStatus.OK)
                        {
                            if (nPageTiffNew > 0)
                            {
                                gdImaging.TiffCloseMultiPageFile(nPageTiffNew);
                                gdImaging.ReleaseGdPictureImage(nPageTiffNew);
                            }

                            if (nPageTiffAct > 0)
                            {
                                gdImaging.ReleaseGdPictureImage(nPageTiffAct);
                            }

                            gdImaging.ReleaseGdPictureImage(imageID);
                            sInfo = "ERROR TiffSelectPage " + status;
                            return ConvertErrorCodes.TIFF_PAGE_READ;
                        }

                        // A page with no entry gets RotateNoneFlipNone and is copied unrotated;
                        // status then still holds the OK from TiffSelectPage.
                        var rotationAngle = GetPageRotationInfo(iPage, pageRotationAngle);
                        if (iPage == 1)
                        {
                            // The first page's clone becomes the new multi-page document.
                            // TiffSaveAsMultiPageFile creates sFileOut, and later pages are
                            // appended to this id.
                            nPageTiffNew = gdImaging.CreateClonedGdPictureImage(imageID);

                            if (rotationAngle != RotateFlipType.RotateNoneFlipNone)
                            {
                                status = gdImaging.Rotate(nPageTiffNew, rotationAngle);
                            }

                            if (status == GdPictureStatus.OK)
                            {
                                status = gdImaging.TiffSaveAsMultiPageFile(nPageTiffNew, sFileOut, tiffCompression);
                            }
                        }
                        else
                        {
                            // Each later page is cloned, rotated and appended, and the clone is
                            // released once it has been added.
                            nPageTiffAct = gdImaging.CreateClonedGdPictureImage(imageID);

                            if (rotationAngle != RotateFlipType.RotateNoneFlipNone)
                            {
                                status = gdImaging.Rotate(nPageTiffAct, rotationAngle);
                            }

                            if (status == GdPictureStatus.OK)
                            {
                                status = gdImaging.TiffAddToMultiPageFile(nPageTiffNew, nPageTiffAct);
                                gdImaging.ReleaseGdPictureImage(nPageTiffAct);
                                nPageTiffAct = 0;
                            }
                        }

                        // On any failure, the output document is closed and released before
                        // TIFF_ADD_PAGE is returned. RotateImage then deletes the partial sFileOut
                        // when editing in place.
                        if (status != GdPictureStatus.OK)
                        {
                            if (nPageTiffNew > 0)
                            {
                                gdImaging.TiffCloseMultiPageFile(nPageTiffNew);
                                gdImaging.ReleaseGdPictureImage(nPageTiffNew);
                            }

                            if (nPageTiffAct > 0)
                            {
                                gdImaging.ReleaseGdPictureImage(nPageTiffAct);
                            }

                            gdImaging.ReleaseGdPictureImage(imageID);
                            sInfo = "ERROR TiffRotateAndSave " + status;
                            return ConvertErrorCodes.TIFF_ADD_PAGE;
                        }
                    }

                    // The output document is closed before it is released, and the source image is
                    // then closed and released too.
                    gdImaging.TiffCloseMultiPageFile(nPageTiffNew);
                    gdImaging.ReleaseGdPictureImage(nPageTiffNew);
                    gdImaging.TiffCloseMultiPageFile(imageID);
                    gdImaging.ReleaseGdPictureImage(imageID);
                }

                sInfo = "Rotation erfolgreich ";
                return ConvertErrorCodes.O_SUCCESS;
            }
            catch (Exception ex)
            {
                // Any exception maps to TIFF_PAGE_ROTATE, with the stage marker, message and stack
                // trace in sInfo.
                sInfo = position + " " + ex.Message + " " + ex.StackTrace;
                return ConvertErrorCodes.TIFF_PAGE_ROTATE;
            }
        }

        /// <summary>
        /// Expects entries sorted by ascending PageNumber, because the scan stops at the first
        /// entry beyond iPage. With entries for pages 2 and 5, page 3 passes 2, meets 5 and gets
        /// RotateNoneFlipNone, while page 5 gets its angle. In an unsorted list with 5 before 2,
        /// page 2 stops at 5 and is not rotated. With duplicate page numbers, the first entry wins.
        /// </summary>
        private static RotateFlipType GetPageRotationInfo(int iPage, IEnumerable<PageRotation> pageRotationAngle)
        {
            foreach (var pageItem in pageRotationAngle)
            {
                // Because the Page-Rotation Item should be sorted, 
                // we can stop as soon as the page-number to search exceed the one we search for. 
                if (pageItem.PageNumber > iPage)
                {
                    return RotateFlipType.RotateNoneFlipNone;
                }
                
                // Found a match
                if (pageItem.PageNumber == iPage)
                {
                    return pageItem.RotationAngle;
                }
            }

            // Default fallback, in case we didn't find anything.
            return RotateFlipType.RotateNoneFlipNone;
        }

        /// <summary>
        /// Case-insensitive suffix test on the whole name: "scan.TIFF" and "photo.jpeg" are
        /// recognised, while ".png" or a name without an extension gives UNBEKANNT. The catch turns
        /// an exception, such as ToUpper on a null name, into UNBEKANNT.
        /// </summary>
        private static QuellFormat GetFileFormat(string sFile)
        {
            try
            {
                QuellFormat retVal = QuellFormat.UNBEKANNT;

                sFile = sFile.ToUpper();
                if (sFile.EndsWith(".JPG"))
                {
                    retVal = QuellFormat.JPG;
                }

                if (sFile.EndsWith(".TIF"))
                {
                    retVal = QuellFormat.TIF;
                }

                if (sFile.EndsWith(".TIFF"))
                {
                    retVal = QuellFormat.TIF;
                }

                if (sFile.EndsWith(".JPEG"))
                {
                    retVal = QuellFormat.JPG;
                }

                return retVal;
            }
            catch (Exception)
            {
                return QuellFormat.UNBEKANNT;
            }
        }
    }
}
