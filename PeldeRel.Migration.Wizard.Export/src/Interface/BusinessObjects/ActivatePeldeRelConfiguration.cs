namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System.Drawing;
    using Torderel.Framework.Collections;

    /// <summary>
    /// Konfigurationsdaten für die Aktivierung von Basis.
    /// </summary>
    public class ActivatePeldeRelConfiguration
    {
        /// <summary>
        /// Gets or sets the background image.
        /// </summary>
        /// <value>
        /// The background image.
        /// </value>
        public Image BackgroundImage { get; set; }

        /// <summary>
        /// Gets or sets the program image.
        /// </summary>
        /// <value>
        /// The program image.
        /// </value>
        public Image ProgramImage { get; set; }

        /// <summary>
        /// Gets or sets the hint above headline image.
        /// </summary>
        /// <value>
        /// The hint above headline image.
        /// </value>
        public Image HintAboveHeadlineImage { get; set; }

        /// <summary>
        /// Gets or sets the hint above headline text.
        /// </summary>
        /// <value>
        /// The hint above headline text.
        /// </value>
        public string HintAboveHeadlineText { get; set; }

        /// <summary>
        /// Gets or sets the headline image.
        /// </summary>
        /// <value>
        /// The headline image.
        /// </value>
        public Image HeadlineImage { get; set; }

        /// <summary>
        /// Gets or sets the headline text.
        /// </summary>
        /// <value>
        /// The headline text.
        /// </value>
        public string HeadlineText { get; set; }

        /// <summary>
        /// Gets or sets the color of the headline.
        /// </summary>
        /// <value>
        /// The color of the headline.
        /// </value>
        public Color HeadlineColor { get; set; }

        /// <summary>
        /// Gets or sets the description image.
        /// </summary>
        /// <value>
        /// The description image.
        /// </value>
        public Image DescriptionImage { get; set; }

        /// <summary>
        /// Gets or sets the description text.
        /// </summary>
        /// <value>
        /// The description text.
        /// </value>
        public string DescriptionText { get; set; }

        /// <summary>
        /// Gets or sets the duration hint text.
        /// </summary>
        /// <value>
        /// The duration hint text.
        /// </value>
        public string DurationHintText { get; set; }

        /// <summary>
        /// Gets or sets the button text.
        /// </summary>
        /// <value>
        /// The button text.
        /// </value>
        public string ButtonText { get; set; }

        /// <summary>
        /// Gets or sets the button key.
        /// </summary>
        /// <value>
        /// The button key.
        /// </value>
        public string ButtonKey { get; set; }

        /// <summary>
        /// Gets or sets the button image.
        /// </summary>
        /// <value>
        /// The button image.
        /// </value>
        public Image ButtonImage { get; set; }

        /// <summary>
        /// Gets or sets the report.
        /// </summary>
        /// <value>
        /// The report.
        /// </value>
        public ActivationReport Report { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [ignore button visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [ignore button visible]; otherwise, <c>false</c>.
        /// </value>
        public bool IgnoreButtonVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [button enabled].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [button enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool ButtonEnabled { get; set; } = true;

        /// <summary>
        /// Gets or sets the text alignment.
        /// </summary>
        /// <value>
        /// The text alignment.
        /// </value>
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.TopLeft;
    }
}
