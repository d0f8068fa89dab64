/*
 * A notice shown to the user: its kind and its message text.
 */
namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    using Torderel.DocumentViewer.Contracts.Enums;

    public interface IHinweis
    {
        HinweisType Type { get; set; }
        string Text { get; set; }
    }
}
