// The classes of the employee contract (Torderel.Mid.Contract.BrowseDokOrg 1.0, namespace
// http://xml.torderel.de/EoEmployee/v01) that BrowseEmployeeCollection and SddController use and the repo lacks (the
// generator's output for them is missing): the answer with its employees. Plainest working form: XmlSerializer reads
// them from the contract's XML.
namespace PeldeRel.Pea.PlugIn.Sdd.Data.Employee
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using Torderel.Sdd.BusinessCore.Interfaces.DataObjects;

    /// <summary>The answer of an employee read: the employees found.</summary>
    [XmlType(AnonymousType = true, Namespace = "http://xml.torderel.de/EoEmployee/v01")]
    [XmlRoot(Namespace = "http://xml.torderel.de/EoEmployee/v01", IsNullable = false)]
    public class EoEmployee
    {
        [XmlArrayItem("Employee", IsNullable = false)]
        public BrowseEmployeeCollection Employees { get; set; }
    }

    /// <summary>An employee: id, number, names, status, last change, person and company detail.</summary>
    [XmlType(Namespace = "http://xml.torderel.de/EoEmployee/v01")]
    public class BrowseEmployee : IDataObject
    {
        [XmlIgnore]
        public IDataObject Parent { get; set; }

        [XmlAttribute("ID")]
        public Guid Id { get; set; }

        public uint Nummer { get; set; }

        public string Vorname { get; set; }

        public string Nachname { get; set; }

        public int Status { get; set; }

        public DateTime AenderungsTimestamp { get; set; }

        public Guid PersonId { get; set; }

        public BrowseEmployeeDetail Detail { get; set; }

        private readonly System.Collections.Generic.Dictionary<string, IList> collections = new System.Collections.Generic.Dictionary<string, IList>();

        public IList GetCollection(string key) => this.collections.TryGetValue(key, out var collection) ? collection : this.Parent?.GetCollection(key);

        public void AddCollection(string key, IList collection)
        {
            if (!this.collections.ContainsKey(key))
            {
                this.collections.Add(key, collection);
            }
        }
    }
}
