/*
 * What a master-data transfer takes (clients, PFBs, orders, case files) and the filters of orders and case files, as
 * the wizard's selection page binds them; PropertyChanged tells the page's controller of each change.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer
{
    public class DataTransferOptions : INotifyPropertyChanged
    {
        private bool clients;
        private bool pfb;
        private bool orders;
        private bool caseFiles;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Clients { get => this.clients; set => this.Set(ref this.clients, value); }

        public bool Pfb { get => this.pfb; set => this.Set(ref this.pfb, value); }

        public bool Orders { get => this.orders; set => this.Set(ref this.orders, value); }

        public bool CaseFiles { get => this.caseFiles; set => this.Set(ref this.caseFiles, value); }

        public FilterOrders FilterOrders { get; } = new FilterOrders();

        public FilterCaseFiles FilterCaseFiles { get; } = new FilterCaseFiles();

        private void Set(ref bool field, bool value, [CallerMemberName] string name = null)
        {
            if (field != value)
            {
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
