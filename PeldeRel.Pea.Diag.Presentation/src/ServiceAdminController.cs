/*
 * Holds the local settings (data path, central configuration server, server named in the database) and the settings
 * the recognition server has active (data path, configuration server, lifetime status) as shared state of the
 * service-admin work item, copies each change into its property and announces it through PropertyChanged so the
 * ServiceAdminView can compare them; ReadCurrentConfiguration asks the work item to read a server's settings again.
 */
using System.ComponentModel;
using PeldeRel.Pea.Diag.Workflow;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Pea.Diag.Presentation
{
    /// <summary>
    /// Every property except CcsAreEqual stores its value in a field and raises PropertyChanged
    /// with the state key as the name. Each StateChanged handler copies the shared state's new
    /// value into the matching property, so a change of the work item's state reaches
    /// PropertyChanged listeners on the UI thread.
    /// </summary>
    public sealed class ServiceAdminController : Controller, INotifyPropertyChanged
    {
        private IServiceAdminWorkItem serviceAdminWorkItem;
        private string localDataPath;
        private string centralConfigurationServer;
        private string serverNameInDb;
        private string activeDdaDatapath;
        private string activeDdaCcs;
        private string activeDdaLifetimeStatus;

        public event PropertyChangedEventHandler PropertyChanged;

        private IServiceAdminWorkItem ServiceAdminWorkItem
        {
            // The work item is looked up among the services on first access and kept in the field.
            // A null lookup result is not kept, so the next access looks it up again.
            get { return this.serviceAdminWorkItem ?? (this.serviceAdminWorkItem = this.WorkItem.Services.Get<IServiceAdminWorkItem>()); }
        }

        [State("LocalDataPath")]
        public string LocalDataPath
        {
            get { return this.localDataPath; }
            set { this.localDataPath = value; this.FirePropertyChanged("LocalDataPath"); }
        }

        [State("CentralConfigurationServer")]
        public string CentralConfigurationServer
        {
            get { return this.centralConfigurationServer; }
            set { this.centralConfigurationServer = value; this.FirePropertyChanged("CentralConfigurationServer"); }
        }

        /// <summary>
        /// The state key, which is also the name PropertyChanged carries, is "ServerInDb" and not
        /// the property's name, so a listener must compare against "ServerInDb".
        /// </summary>
        [State("ServerInDb")]
        public string ServerNameInDb
        {
            get { return this.serverNameInDb; }
            set { this.serverNameInDb = value; this.FirePropertyChanged("ServerInDb"); }
        }

        [State("ActiveDdaDatapath")]
        public string ActiveDdaDatapath
        {
            get { return this.activeDdaDatapath; }
            set { this.activeDdaDatapath = value; this.FirePropertyChanged("ActiveDdaDatapath"); }
        }

        [State("ActiveDdaCcs")]
        public string ActiveDdaCcs
        {
            get { return this.activeDdaCcs; }
            set { this.activeDdaCcs = value; this.FirePropertyChanged("ActiveDdaCcs"); }
        }

        [State("ActiveDdaLifetimeStatus")]
        public string ActiveDdaLifetimeStatus
        {
            get { return this.activeDdaLifetimeStatus; }
            set { this.activeDdaLifetimeStatus = value; this.FirePropertyChanged("ActiveDdaLifetimeStatus"); }
        }

        /// <summary>
        /// Unlike the other properties, setting this one raises no PropertyChanged, so a listener
        /// sees the new value only when it next reads it.
        /// </summary>
        [State("CcsAreEqual")]
        public bool CcsAreEqual { get; set; }

        [StateChanged("LocalDataPath", ThreadOption.UserInterface)]
        public void OnLocalDataPathChanged(object sender, StateChangedEventArgs e)
        {
            // A null event argument leaves the value as it was. A new value that is not a string
            // goes through the as cast and is stored as null; this holds for all the string
            // handlers below.
            if (e != null) this.LocalDataPath = e.NewValue as string;
        }

        [StateChanged("CentralConfigurationServer", ThreadOption.UserInterface)]
        public void OnCentralConfigurationServerChanged(object sender, StateChangedEventArgs e)
        {
            if (e != null) this.CentralConfigurationServer = e.NewValue as string;
        }

        [StateChanged("ServerInDb", ThreadOption.UserInterface)]
        public void OnServerInDbChanged(object sender, StateChangedEventArgs e)
        {
            if (e != null) this.ServerNameInDb = e.NewValue as string;
        }

        [StateChanged("ActiveDdaDatapath", ThreadOption.UserInterface)]
        public void OnActiveDdaDatapathChanged(object sender, StateChangedEventArgs e)
        {
            if (e != null) this.ActiveDdaDatapath = e.NewValue as string;
        }

        [StateChanged("ActiveDdaCcs", ThreadOption.UserInterface)]
        public void OnActiveDdaCcsChanged(object sender, StateChangedEventArgs e)
        {
            if (e != null) this.ActiveDdaCcs = e.NewValue as string;
        }

        [StateChanged("ActiveDdaLifetimeStatus", ThreadOption.UserInterface)]
        public void OnActiveDdaLifetimeStatusChanged(object sender, StateChangedEventArgs e)
        {
            if (e != null) this.ActiveDdaLifetimeStatus = e.NewValue as string;
        }

        [StateChanged("CcsAreEqual", ThreadOption.UserInterface)]
        public void OnCcsAreEqualChanged(object sender, StateChangedEventArgs e)
        {
            // The pattern gives true only for a boxed true. Null, or a value of another type,
            // becomes false instead of throwing as a cast would.
            if (e != null) this.CcsAreEqual = e.NewValue is bool equal && equal;
        }

        public void ReadCurrentConfiguration(string serverName)
        {
            // Passes the server name on unchanged; this method reads nothing itself and returns
            // nothing.
            this.ServiceAdminWorkItem.ReadCurrentConfiguration(serverName);
        }

        private void FirePropertyChanged(string propertyName)
        {
            // With no subscriber the null-conditional call does nothing. Otherwise the event is
            // raised on the thread that set the property, which for the state handlers is the UI
            // thread given by their ThreadOption.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
