// Stand-in for the accounting program's posting interface (IRW External.Buchen): the DMS work item that imports receipts from an index file (work item name "...Interface.Import.DDMS").
namespace Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface
{
    public interface IDibuImport
    {
        void Import(string indexPath, string settings);

        void ShowSettingsDialog();

        string GetSettings(ContextData context);
    }
}
