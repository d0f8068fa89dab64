// Stand-in for the accounting program's posting interface (IRW External.Buchen): the DMS work item that shows one receipt (work item name "...Interface.Anzeige.DDMS").
namespace Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface
{
    using Torderel.Framework.PresentationModel.SmartParts;

    public interface IDibuAnzeige
    {
        ISmartPart BelegDetail { get; }

        bool? DocumentExists(string docID);

        void ShowBeleg(string documentID);
    }
}
