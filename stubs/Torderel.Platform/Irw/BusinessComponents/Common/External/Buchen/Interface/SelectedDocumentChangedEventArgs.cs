// Stand-in for the accounting program's posting interface (IRW External.Buchen): the posting data of the receipt now selected in the DMS list.
namespace Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface
{
    using System;

    public class SelectedDocumentChangedEventArgs : EventArgs
    {
        public SelectedDocumentChangedEventArgs(IDocumentData data)
        {
            this.Data = data;
        }

        public IDocumentData Data { get; }
    }
}
