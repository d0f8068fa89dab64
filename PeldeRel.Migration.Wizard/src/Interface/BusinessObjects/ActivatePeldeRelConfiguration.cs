/*
 * Describes one activation screen: its images, texts, headline color, button and the
 * ActivationReport behind it. The button starts enabled and the text starts aligned top left
 * unless set otherwise.
 */
using System.Drawing;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ActivatePeldeRelConfiguration
    {
        public Image BackgroundImage { get; set; }

        public Image ProgramImage { get; set; }

        public Image HintAboveHeadlineImage { get; set; }

        public string HintAboveHeadlineText { get; set; }

        public Image HeadlineImage { get; set; }

        public string HeadlineText { get; set; }

        public Color HeadlineColor { get; set; }

        public Image DescriptionImage { get; set; }

        public string DescriptionText { get; set; }

        public string DurationHintText { get; set; }

        public string ButtonText { get; set; }

        public string ButtonKey { get; set; }

        public Image ButtonImage { get; set; }

        public bool ButtonEnabled { get; set; } = true;

        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.TopLeft;

        public ActivationReport Report { get; set; }

        public bool IgnoreButtonVisible { get; set; }
    }
}
