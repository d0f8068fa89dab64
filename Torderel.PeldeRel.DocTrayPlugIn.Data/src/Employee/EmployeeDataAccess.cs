/*
 * The employees the filing masks offer (written for the tray from its callers, 002's masks and 117's Phantasy access):
 * the employees of the Sdd data service (browsing "Mitarbeiter": ID, Nummer, Vorname, Nachname), read once; an employee
 * is found by number, id or name in that list. A client's responsibilities are the data service's "Zustaendigkeit"
 * records of the client (Mandant = client id, Mitarbeiter = employee number, Bezeichnung), by employee number.
 * Browsing needs the data service's dialog: Browse gives no employee, BrowseMultiple keeps the selection.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Employee
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Linq;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Sdd.Data.ClientInterfaces;

    [Service(typeof(IEmployeeDataAccess))]
    public sealed class EmployeeDataAccess : IEmployeeDataAccess
    {
        private readonly IRequestHandler requestHandler;
        private readonly IRequestHelper requestHelper;
        private BindingList<IBrowseEmployee> employees;

        public EmployeeDataAccess([ServiceDependency] IRequestHandler requestHandler, [ServiceDependency] IRequestHelper requestHelper)
        {
            this.requestHandler = requestHandler;
            this.requestHelper = requestHelper;
        }

        public BindingList<IBrowseEmployee> ReadAllEmployees()
            => this.employees ?? (this.employees = new BindingList<IBrowseEmployee>(this.Read("Mitarbeiter").Select(e => (IBrowseEmployee)new BrowseEmployee(
                   (Guid?)e.Attribute("ID") ?? Guid.Empty, (uint?)e.Attribute("Nummer"), (string)e.Attribute("Vorname"), (string)e.Attribute("Nachname"))).ToList()));

        public Guid Browse() => Guid.Empty;

        public IList<uint> BrowseMultiple(Torderel.Framework.PresentationModel.UIWorkItem workItem, IList<uint> currentSelection) => currentSelection;

        public IBrowseEmployee FindEmployee(uint number) => this.ReadAllEmployees().FirstOrDefault(e => e.Number == number);

        public IBrowseEmployee FindEmployee(Guid id) => this.ReadAllEmployees().FirstOrDefault(e => e.Id == id);

        public IList<IBrowseEmployee> FindEmployee(string name)
            => this.ReadAllEmployees().Where(e => string.Equals(e.Name, name, StringComparison.CurrentCultureIgnoreCase) || string.Equals(e.Nachname, name, StringComparison.CurrentCultureIgnoreCase)).ToList();

        public IDictionary<int, IList<string>> GetResponsibilitiesForClient(Guid clientId)
            => this.Read("Zustaendigkeit").Where(r => (Guid?)r.Attribute("Mandant") == clientId)
                   .GroupBy(r => (int)r.Attribute("Mitarbeiter")).ToDictionary(g => g.Key, g => (IList<string>)g.Select(r => (string)r.Attribute("Bezeichnung")).ToList());

        private IEnumerable<XElement> Read(string browsing)
        {
            using (var reader = this.requestHandler.Execute(this.requestHelper.CreateDataObjectCollectionAccessReadRequest(browsing, "Torderel.Sdd.Contract.Browse.5.0", "Torderel.DataEnvironment.Default", null)).CreateReader())
            {
                return XDocument.Load(reader).Root?.Elements().ToList() ?? new List<XElement>();
            }
        }

        private sealed class BrowseEmployee : IBrowseEmployee
        {
            public BrowseEmployee(Guid id, uint? number, string vorname, string nachname)
            {
                this.Id = id;
                this.Number = number;
                this.Vorname = vorname;
                this.Nachname = nachname;
            }

            public Guid Id { get; }

            public int SortPosition { get; set; }

            public uint? Number { get; }

            public string Vorname { get; }

            public string Nachname { get; }

            public string Name => string.Join(" ", new[] { this.Vorname, this.Nachname }.Where(n => !string.IsNullOrEmpty(n)));

            public string DisplayName => this.Number + " " + this.Name;

            public string Responsibility { get; set; }

            public bool Cloned { get; private set; }

            public object Clone()
            {
                var clone = (BrowseEmployee)this.MemberwiseClone();
                clone.Cloned = true;
                return clone;
            }
        }
    }
}
