/*
 * Loads raster images, mainly TIFFs, through one GdPictureImaging engine shared by the whole
 * process, and keeps the numeric image id the engine returns. Properties read from that id and
 * return 0 once it is 0. StreamPage writes a single page as JPEG or as TIFF depending on the
 * page's stored compression. TiffMergeFiles either copies a lone file, or builds a multipage TIFF
 * from the first file's first page, appends every remaining page in order and chooses the output
 * compression from the pages seen. The static loaders and the merge restore the caller's thread
 * culture afterwards, and merging releases every image id it created in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using TorderelGdPicture;

namespace PeldeRel.Imaging.ImageProcessing;

public class ImageFile : IImageFile
{
    /// <summary>
    /// Set to 1 by the first managed Dispose; because Interlocked.Exchange returns the previous
    /// value, the image release runs at most once.
    /// </summary>
    private int _disposingManagedObjectsFlag;

    private int _disposingUnmanagedObjectsFlag;

    /// <summary>
    /// Quality passed to the engine when a JPEG-compressed page is written out as JPEG.
    /// </summary>
    private const int DefaultJpegQuality = 80;

    private static readonly object ImagingLock = new object();

    /// <summary>
    /// One engine for all instances; volatile so the unlocked null test in Imaging sees a fully
    /// published reference.
    /// </summary>
    private static volatile GdPictureImaging _imaging;

    /// <summary>
    /// Engine handle of this image; values above 0 are treated as loaded, and 0 means nothing is
    /// loaded or the image was already released.
    /// </summary>
    private int _imageId;

    /// <summary>
    /// Created on first use with a double null check under ImagingLock, so only one engine is ever
    /// made. The licence key is registered immediately after the engine is created.
    /// </summary>
    private static GdPictureImaging Imaging
    {
        get
        {
            if (_imaging == null)
            {
                lock (ImagingLock)
                {
                    if (_imaging == null)
                    {
                        _imaging = new GdPictureImaging();
                        ImagingLicenseManager.SetKeys(new LicenseManager());
                    }
                }
            }
            return _imaging;
        }
    }

    /// <summary>
    /// With no loaded image this is 0, and the engine is not called with id 0.
    /// </summary>
    public int PageCount => _imageId switch
    {
        > 0 => Imaging.TiffGetPageCount(_imageId),
        _ => 0
    };

    public int Height => _imageId switch
    {
        > 0 => Imaging.GetHeight(_imageId),
        _ => 0
    };

    public int Width => _imageId switch
    {
        > 0 => Imaging.GetWidth(_imageId),
        _ => 0
    };

    public float HorizontalResolution => _imageId switch
    {
        > 0 => Imaging.GetHorizontalResolution(_imageId),
        _ => 0.0f
    };

    public float VerticalResolution => _imageId switch
    {
        > 0 => Imaging.GetVerticalResolution(_imageId),
        _ => 0.0f
    };

    public bool TiffIsMultiPage => Imaging.TiffIsMultiPage(_imageId);

    ~ImageFile()
    {
        Dispose(disposing: false);
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// With disposing true, the image is handed back to the engine and the id is zeroed, so later
    /// property reads return 0. With disposing false, from the finalizer, only the second flag is
    /// set and the engine is not touched.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing && Interlocked.Exchange(ref _disposingManagedObjectsFlag, 1) == 0)
        {
            if (_imageId > 0)
            {
                Imaging.ReleaseGdPictureImage(_imageId);
            }

            _imageId = 0;
        }

        Interlocked.Exchange(ref _disposingUnmanagedObjectsFlag, 1);
    }

    /// <summary>
    /// Saves the thread culture before loading and restores it in finally, so any culture change
    /// left by the load is undone even if the load throws. The merge helpers treat an id of 0 from
    /// this call as a failed load.
    /// </summary>
    public static IImageFile FromFile(string fileName)
    {
        var currentCulture = Thread.CurrentThread.CurrentCulture;

        try
        {
            return new ImageFile
            {
                _imageId = Imaging.CreateGdPictureImageFromFile(fileName)
            };
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
        }
    }

    /// <summary>
    /// Same culture save and restore as FromFile, but reading from stream.
    /// </summary>
    public static IImageFile FromStream(Stream stream)
    {
        var currentCulture = Thread.CurrentThread.CurrentCulture;

        try
        {
            return new ImageFile
            {
                _imageId = Imaging.CreateGdPictureImageFromStream(stream)
            };
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
        }
    }

    /// <summary>
    /// Culture is restored around the whole merge, including when it ends with a
    /// TiffMergeException.
    /// </summary>
    public static MergeResult TiffMergeFiles(string[] filesArray, string destinationFileName)
    {
        var currentCulture = Thread.CurrentThread.CurrentCulture;

        try
        {
            return MergeImagesWithCompressionDetection(filesArray, destinationFileName);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = currentCulture;
        }
    }

    /// <summary>
    /// Rewinds to the start so the caller can read the page straight away. If the page cannot be
    /// selected, the stream is empty and imageFormat stays Tiff.
    /// </summary>
    public MemoryStream PageAsStream(int pageIndex, out ImageFormat imageFormat)
    {
        var stream = new MemoryStream();
        StreamPage(pageIndex, stream, out imageFormat);
        stream.Seek(0, SeekOrigin.Begin);
        return stream;
    }

    public void StreamPage(int pageIndex, Stream outputStream, out ImageFormat imageFormat)
    {
        // Preset so the out value is assigned even on the early return below.
        imageFormat = ImageFormat.Tiff;

        // pageIndex is zero-based here and is turned into the engine's one-based page number, so 0
        // selects page 1.
        if (Imaging.TiffSelectPage(_imageId, pageIndex + 1) != GdPictureStatus.OK)
        {
            return;
        }

        // The selected page is cloned so it can be encoded and released without touching this
        // image's own id.
        var imageId = Imaging.CreateClonedGdPictureImage(_imageId);
        var tiffCompression = Imaging.GetTiffCompression(imageId);
        // Old- and new-style JPEG pages are written as JPEG at DefaultJpegQuality; all other pages
        // are written as TIFF with the engine's default compression.
        if (tiffCompression == TiffCompression.TiffCompressionJPEG
            || tiffCompression == TiffCompression.TiffCompressionNewJPEG)
        {
            imageFormat = ImageFormat.Jpeg;
            Imaging.SaveAsStream(imageId, outputStream, DocumentFormat.DocumentFormatJPEG, DefaultJpegQuality);
        }
        else
        {
            Imaging.SaveAsStream(imageId, outputStream, DocumentFormat.DocumentFormatTIFF, (int)TiffCompression.TiffCompressionDefault);
        }

        Imaging.ReleaseGdPictureImage(imageId);
    }

    /// <summary>
    /// Pages are appended in file order and then page order. For example, A.tif with 3 pages and
    /// B.tif with 1 page give A pages 1 to 3 followed by B page 1, four pages in all.
    /// </summary>
    private static MergeResult MergeImagesWithCompressionDetection(IList<string> fileArray, string destinationFileName)
    {
        // Collects every id the merge creates: the first file's image first, then the multipage
        // TIFF, then later files. The finally block releases them all, whether or not an exception
        // is thrown.
        var imageIds = new List<int>();

        var amountOfFiles = fileArray.Count;
        if (amountOfFiles == 0)
        {
            // no file to deploy
            return MergeResult.ToFewFiles;
        }

        // A single file is copied as-is without re-encoding, so compression detection never runs
        // for it.
        if (DepolyOnlyInCaseOfOneFile(fileArray, amountOfFiles, destinationFileName))
        {
            return MergeResult.Success;
        }

        var isOldJpeg = false;

        MergeResult mergeResult;

        try
        {
            // Page 1 of the first file becomes the first page of the new TIFF; imageIds[0] is that
            // loaded image, which the loop below reuses for file 0.
            var multipageTiffId = CreateNewMultipageTiff(fileArray[0], imageIds);

            // Starts at the default and switches to NewJPEG as soon as any checked page is JPEG,
            // or uncompressed with more than 1 bit per pixel; it never switches back.
            var tiffCompression = TiffCompression.TiffCompressionDefault;
            if (JpegCompression(imageIds[0], ref isOldJpeg))
            {
                tiffCompression = TiffCompression.TiffCompressionNewJPEG;
            }

            for (var fileIndex = 0; fileIndex < amountOfFiles; fileIndex++)
            {
                var imageId = fileIndex == 0 ? imageIds[0] : CreateGdPictureImageFromFile(fileArray[fileIndex], imageIds);

                var fileIsMultipage = Imaging.TiffIsMultiPage(imageId);
                var amountOfPages = GetPageCount(imageId, fileIsMultipage);

                for (var pageIndex = 1; pageIndex <= amountOfPages; pageIndex++)
                {
                    if (fileIndex == 0 && pageIndex == 1)
                    {
                        // destination image was integrated,
                        // it's the first image of the first loop that's why it can be skipped here
                        continue;
                    }

                    // Single-page files are appended without selecting a page, since they only
                    // have page 1.
                    if (fileIsMultipage)
                    {
                        SelectPageOfMultipageTiff(imageId, pageIndex);
                    }

                    TiffAppendPageFromAnotherImage(multipageTiffId, imageId);

                    // isOldJpeg changes only when a JPEG-like page is found, so JpegWithSmoothing
                    // reflects the last such page. For example, an old JPEG page followed by a new
                    // JPEG page ends as Success.
                    if (JpegCompression(imageId, ref isOldJpeg))
                    {
                        tiffCompression = TiffCompression.TiffCompressionNewJPEG;
                    }
                }
            }

            SaveTiff(destinationFileName, tiffCompression, multipageTiffId);

            mergeResult = isOldJpeg ? MergeResult.JpegWithSmoothing : MergeResult.Success;
        }
        finally
        {
            foreach (var imageId in imageIds)
            {
                Imaging.ReleaseGdPictureImage(imageId);
            }
        }

        return mergeResult;
    }

    /// <summary>
    /// Returns true when a page should push the output to JPEG compression. Old-style JPEG sets
    /// isOldJpeg to true. New-style JPEG, or uncompressed data deeper than 1 bit such as 8-bit grey
    /// or 24-bit colour, sets it to false. Anything else, such as 1-bit uncompressed, returns false
    /// and leaves isOldJpeg as it was.
    /// </summary>
    private static bool JpegCompression(int fileId, ref bool isOldJpeg)
    {
        var tiffCompression = Imaging.GetTiffCompression(fileId);

        if (tiffCompression == TiffCompression.TiffCompressionJPEG)
        {
            isOldJpeg = true;
            return true;
        }

        if (tiffCompression == TiffCompression.TiffCompressionNewJPEG
            || (tiffCompression == TiffCompression.TiffCompressionNONE && Imaging.GetBitDepth(fileId) > 1))
        {
            isOldJpeg = false;
            return true;
        }

        return false;
    }

    /// <summary>
    /// FileMode.Create replaces any existing file, and flushToDisk forces the bytes out before the
    /// stream closes. A non-OK status removes the written file and raises TiffMergeException.
    /// </summary>
    private static void SaveTiff(string destinationFileName, TiffCompression tiffCompression, int mpTiffId)
    {
        // save new deployed image
        GdPictureStatus status;
        using (var fileStream = new FileStream(destinationFileName, FileMode.Create))
        {
            status = Imaging.SaveAsStream(mpTiffId, fileStream, DocumentFormat.DocumentFormatTIFF, (int)tiffCompression);
            fileStream.Flush(flushToDisk: true);
        }

        if (status != GdPictureStatus.OK && File.Exists(destinationFileName))
        {
            File.Delete(destinationFileName);
            throw new TiffMergeException("TIFF file deployment error");
        }
    }

    /// <summary>
    /// Turns a non-OK status into TiffMergeException, so the merge stops and its finally block
    /// releases the collected ids.
    /// </summary>
    private static void TiffAppendPageFromAnotherImage(int mpTiffId, int fileId)
    {
        if (Imaging.TiffAppendPageFromGdPictureImage(mpTiffId, fileId) != GdPictureStatus.OK)
        {
            throw new TiffMergeException("TIFF page could not be appended");
        }
    }

    private static void SelectPageOfMultipageTiff(int fileId, int page)
    {
        if (Imaging.TiffSelectPage(fileId, page) != GdPictureStatus.OK)
        {
            throw new TiffMergeException("TIFF page could not be selected; page " + page);
        }
    }

    /// <summary>
    /// Returns true after copying when there is exactly one file. An existing destination is never
    /// overwritten; it raises TiffMergeException instead. Any other count returns false, and the
    /// full merge runs.
    /// </summary>
    private static bool DepolyOnlyInCaseOfOneFile(IList<string> fileArray, int amountOfFiles, string destinationFileName)
    {
        if (amountOfFiles == 1)
        {
            // destination file is copie of src
            if (!File.Exists(destinationFileName))
            {
                File.Copy(fileArray[0], destinationFileName);
                return true;
            }
            throw new TiffMergeException("TIFF could not be copied to destination");
        }

        return false;
    }

    /// <summary>
    /// The loaded image is added to imageIds before the multipage TIFF is created, so it is still
    /// released if creation fails and throws.
    /// </summary>
    private static int CreateNewMultipageTiff(string file, ICollection<int> imageIds)
    {
        var firstImageId = CreateGdPictureImageFromFile(file, imageIds);
        var multipageTiffId = Imaging.TiffCreateMultiPageFromGdPictureImage(firstImageId);
        // return value of multipageTiffId is 0 with merge failure
        if (multipageTiffId == 0)
        {
            throw new TiffMergeException("New multipage TIFF could not be created, from exisiting TIFF");
        }
        imageIds.Add(multipageTiffId);
        return multipageTiffId;
    }

    /// <summary>
    /// An id of 0 means the load failed and becomes TiffMergeException; successful ids are recorded
    /// so the merge can release them.
    /// </summary>
    private static int CreateGdPictureImageFromFile(string file, ICollection<int> imageIds)
    {
        var tempTiffId = Imaging.CreateGdPictureImageFromFile(file);
        if (tempTiffId == 0)
        {
            throw new TiffMergeException("TIFF could not be loaded");
        }
        imageIds.Add(tempTiffId);
        return tempTiffId;
    }

    /// <summary>
    /// Single-page images count as 1 without asking the engine; a multipage image that reports 0
    /// pages throws.
    /// </summary>
    private static int GetPageCount(int fileId, bool isMultiPage)
    {
        var pageCount = 1;
        if (isMultiPage)
        {
            pageCount = Imaging.TiffGetPageCount(fileId);
        }
        if (pageCount == 0)
        {
            // TIFF has no page
            throw new TiffMergeException("TIFF has no pages");
        }
        return pageCount;
    }
}
