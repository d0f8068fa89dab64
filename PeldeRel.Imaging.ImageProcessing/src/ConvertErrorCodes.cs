/*
 * Result codes returned by IImageFileManager.Rotate. NoError is zero, and each other value names
 * the step and format that failed, or a missing source or target file.
 */
namespace PeldeRel.Imaging.ImageProcessing
{
    public enum ConvertErrorCodes
    {
        NoError = 0,
        NotYetImplemented = 1,
        ErrorSourceFormatNotRecognized = 2,
        ErrorLiceningJpg = 3,
        ErrorSourceFileNotFound = 4,
        ErrorJpgRotationFailed = 5,
        ErrorJpgRotationException = 6,
        ErrorCreateImage = 7,
        ErrorTifRotationException = 8,
        ErrorTifSelectPage = 9,
        ErrorTifRotateAndSave = 10,
        ErrorPdfRotateAndSave = 11,
        ErrorTargetFileNotDefined = 12,
        // The names ImageFileManager's PDF rotation uses; O_NOSUCCESS (nothing to do in place) has no older name.
        O_SUCCESS = NoError,
        F_INPUT = ErrorSourceFileNotFound,
        CANT_WRITE = ErrorTargetFileNotDefined,
        F_DATA = ErrorPdfRotateAndSave,
        O_NOSUCCESS = 13,
        // The names ViewerImageRotate uses for the same failures.
        WRONG_FILE_TYPE = ErrorSourceFormatNotRecognized,
        UNSUPPORTED = NotYetImplemented,
        LICENSE_LOAD = ErrorLiceningJpg,
        F_OPEN = ErrorCreateImage,
        TIFF_PAGE_READ = ErrorTifSelectPage,
        TIFF_ADD_PAGE = ErrorTifRotateAndSave,
        TIFF_PAGE_ROTATE = ErrorTifRotationException,
    }
}
