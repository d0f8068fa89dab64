using System.Collections.Generic;

namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// Dictionary für die Sachgebietsmappings
    /// </summary>
    public class SubjectMappingDictionary : Dictionary<int, SubjectMapping>
    {
    }
}
