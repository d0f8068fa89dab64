// Stand-in for the vendor framework's presentation.
namespace Torderel.Framework.PresentationModel
{
    using System.Drawing;

    public class Presentation : IPresentation
    {
        public string Text { get; set; }

        public string Hint { get; set; }

        public Image Image { get; set; }

        public bool Visible { get; set; } = true;
    }
}
