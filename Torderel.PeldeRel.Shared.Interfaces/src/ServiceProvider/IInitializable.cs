/*
 * A DTO that takes the creation parameters DmsServiceProvider.GetDto was given.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public interface IInitializable
    {
        void SetCreationParams(IDictionary<string, string> creationParams);
    }
}
