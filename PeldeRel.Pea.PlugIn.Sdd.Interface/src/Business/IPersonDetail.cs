// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
using System;

namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    public interface IPersonDetail : ICloneable
    {
        string TitleOfNobility { get; set; }
        string State { get; set; }
        string ETIN { get; set; }
        string FamilyStatus { get; set; }
        string DateOfBirth { get; set; }
        string LastName { get; set; }
        string PrefixName { get; set; }
        string Religion { get; set; }
        string AcademicDegree { get; set; }
        string FirstName { get; set; }
        bool Equals(IPersonDetail other);
    }
}
