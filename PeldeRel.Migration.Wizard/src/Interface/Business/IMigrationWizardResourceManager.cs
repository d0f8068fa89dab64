/*
 * Supplies resources by key: typed values through Get<T>, and icons as scaled bitmaps at a default
 * or given size. It also picks a smiley from an error count and importance flag, and gives text
 * for a remaining time.
 */
using System;
using System.Drawing;

namespace PeldeRel.Migration.Wizard.Interface.Business
{
    public interface IMigrationWizardResourceManager
    {
        T Get<T>(string resourceDataKey);

        Bitmap GetScaledImageFromResourceIcon(string resourceKey);

        Bitmap GetScaledImageFromResourceIcon(string resourceKey, Size size);

        Bitmap GetSmiley(int errorCount, bool isImportantDetail);

        string GetTimeLeftText(TimeSpan timeLeft);
    }
}
