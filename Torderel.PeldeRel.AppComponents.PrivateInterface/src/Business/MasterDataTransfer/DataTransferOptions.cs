/*
 * What a master-data transfer takes (clients, PFBs, orders, case files), the filters of clients, orders and case files,
 * and whether referenced data (companies, clients, orders) is fetched fresh from the source, as the wizard's selection
 * page binds them; PropertyChanged tells the page's controller of each change.
 */
using System;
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

        public bool RefreshReferencedDataFromDataProvider { get; set; }

        public FilterCompanies FilterCompanies { get; } = new FilterCompanies();

        public FilterClients FilterClients { get; } = new FilterClients();

        public FilterOrders FilterOrders { get; } = new FilterOrders();

        public FilterCaseFiles FilterCaseFiles { get; } = new FilterCaseFiles();

        public FilterUnits FilterUnits { get; } = new FilterUnits();

        /// <summary>Narrows the client filter to the one client of this GUID.</summary>
        public void SetFilterSpecificClientGuid(Guid clientGuid, bool refreshReferencedDataFromDataProvider)
        {
            this.FilterClients.NoFilter = false;
            this.FilterClients.SpecificClient = true;
            this.FilterClients.SearchClientGuid = clientGuid;
            this.FilterClients.SearchClientNumber = null;
            this.RefreshReferencedDataFromDataProvider = refreshReferencedDataFromDataProvider;
        }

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
