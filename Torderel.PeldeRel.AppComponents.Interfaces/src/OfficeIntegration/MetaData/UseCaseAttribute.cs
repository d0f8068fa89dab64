/*
 * Attaches a use-case name to a class or field; OiProfileAdd carries one. The constructor sets the
 * name once, and UseCaseName reads it.
 */
using System;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.MetaData
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class UseCaseAttribute : Attribute
    {
        public UseCaseAttribute(string useCaseName)
        {
            UseCaseName = useCaseName;
        }

        public string UseCaseName { get; private set; }
    }
    //###################################################################################################################################################
}
