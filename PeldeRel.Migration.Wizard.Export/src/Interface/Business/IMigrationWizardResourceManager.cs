/*
 * Contract for typed resource lookups, icon bitmaps, the error smiley and localized remaining-time
 * labels used by the wizard pages.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Business
{
    using System;
    using System.Drawing;

    public interface IMigrationWizardResourceManager
    {
        T Get<T>(string resourceDataKey);

        Bitmap GetScaledImageFromResourceIcon(string resourceKey);

        Bitmap GetScaledImageFromResourceIcon(string resourceKey, Size size);

        Bitmap GetSmiley(int errorCount, bool isImportantDetail);

        string GetTimeLeftText(TimeSpan timeLeft);
    }
}
