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
    }
}
