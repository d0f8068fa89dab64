using System.Collections.Generic;

namespace PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects
{
    /// <summary>
    /// Dictionary für die Dokumentmappings
    /// </summary>
    public class AssignmentMappingDictionary : Dictionary<int, AssignmentMapping>
    {
    }
}
