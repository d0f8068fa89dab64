/*
 * What the waiting page shows: a text and an image.
 */
using System.Drawing;

namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

public class WaitingConfiguration
{
    public string WaitingText { get; set; }

    public Image WaitingImage { get; set; }
}
