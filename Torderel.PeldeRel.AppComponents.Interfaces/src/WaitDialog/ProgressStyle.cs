/*
 * Progress-bar styles for wait dialogs, with fixed values 0 to 3; None, the default value, shows
 * only an animation, and Marquee shows an endless bar that reports no real progress. The delegate
 * for IWaitDialogInSameThread.StartWork is declared in the same namespace.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog
{
    /// <summary>
    /// In a BackgroundWorker to realize a cancelation, wait dialog needs to know the background thread to wait for the cancelation and display a "Cancel wait dialog" due to progress.
    /// In case the background thread doesn't support cancelation, it would be taken less care for the cancelation.
    /// The actual user must be presented with a no longer cancelation option.
    /// </summary>
    public enum
        ProgressStyle
    {
        /// <summary>
        /// Shows a processing animation only. 
        /// Use this progress style when none of the ProgressMarquee, ProgressBlocks, ProgressContinuous styles suits.
        /// </summary>
        None = 0,
        /// <summary>
        /// Displays an endless progress bar. This progress bar cannot report an accurate progress as it displays the default animation.
        /// Use this style if it is desired to show the WaitDialog modal while a background thread is active.
        /// </summary>
        Marquee = 1,
        /// <summary>
        /// Displays a progress bar consisting of separate blocks.
        /// Use this style if it is desired to show the WaitDialog modal while a background thread is active.
        /// </summary>
        Blocks = 2,
        /// <summary>
        /// Displays a progress bar.
        /// Use this style if it is desired to show the WaitDialog modal while a background thread is active.
        /// </summary>
        Continuous = 3,
        /// <summary>
        /// The names and styles another version of the wait dialogs (008) uses: the wait form shows Segmented as a
        /// bar of blocks, Marquee and Continuous as such, and hides the bar for every other style.
        /// </summary>
        Segmented = Blocks,
        NoProgressStyle = None,
        Undefined = 4,
        Unknown = 5,
        Normal = 6,
        Regular = 7,
        ContinuousBlocks = 8,
        Density = 9,
        Increment = 10,
        Steps = 11,
        Procedures = 12
    }

    /// <summary>
    /// Follows the sender-plus-arguments event pattern; StartWork handlers receive a
    /// StartWorkEventArgs.
    /// </summary>
    public delegate void StartWorkEventHandler(object sender, StartWorkEventArgs e);
}
