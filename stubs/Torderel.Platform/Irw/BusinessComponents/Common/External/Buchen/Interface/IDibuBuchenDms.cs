// Stand-in for the accounting program's posting interface (IRW External.Buchen): the DMS work item that lists and shows receipts while posting (work item name "...Interface.Buchen.DDMS").
namespace Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface
{
    using System;
    using System.Collections.ObjectModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;

    public interface IDibuBuchenDms
    {
        event EventHandler DocumentDoubleClicked;

        event EventHandler AlsGebuchtMarkierenClicked;

        event EventHandler MitBuchungVerbindenClicked;

        event EventHandler<SelectedDocumentChangedEventArgs> SelectedDocumentChanged;

        event EventHandler BelegstapelBuchenChanged;

        event EventHandler PreviousPageRequested;

        event EventHandler NextPageRequested;

        event EventHandler<DtausUebernehmenEventArgs> DtausUebernehmen;

        StapelData StapelData { get; set; }

        ISmartPart BelegUebersicht { get; }

        ISmartPart BelegDetail { get; }

        bool BelegstapelBuchen { get; set; }

        ContextData ContextData { get; set; }

        void SetGebuchtKennzeichen(ReadOnlyCollection<BelegDatePair> belegDatePair);

        void Navigate(NavigationType navType);

        void RaiseMitBuchungVerbindenClicked();

        void RaiseAlsGebuchtMarkierenClicked();

        void ShowList(IWorkspace workspace);

        void ShowSettingsDialog();
    }
}
