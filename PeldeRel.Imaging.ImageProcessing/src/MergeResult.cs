/*
 * Outcome of IImageFileManager.Merge. Negative values are failures, zero means nothing to merge,
 * and positive values are successes.
 */
namespace PeldeRel.Imaging.ImageProcessing
{
    public enum MergeResult
    {
        MergeFailedBecauseOfNotSupportedFileType = -3,
        MergeFailedBecauseOfDifferentFileTypes = -2,
        MergeFailed = -1,
        NothingToMerge = 0,
        MergeSuccessful = 1,
        MergeSuccessfullWithOldJpeg = 2,
        // The names ImageFileManager and ImageFile use for the same outcomes.
        None = NothingToMerge,
        ToFewFiles = NothingToMerge,
        Success = MergeSuccessful,
        JpegWithSmoothing = MergeSuccessfullWithOldJpeg,
        WrongArgument = MergeFailedBecauseOfDifferentFileTypes,
        UnknownError = MergeFailed,
    }
}
