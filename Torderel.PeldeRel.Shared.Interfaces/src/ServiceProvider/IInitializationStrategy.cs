/*
 * Initializes a new DTO of one interface from its creation parameters; registered as service "<interface>" with the
 * argument "Initialization".
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IInitializationStrategy
    {
        void InitializeInstance(object instance, IDictionary<string, string> creationParams);
    }
}
