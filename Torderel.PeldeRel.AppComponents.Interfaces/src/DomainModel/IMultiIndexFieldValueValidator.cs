/*
 * Contract that checks one string value against a multi-index field and answers only true or
 * false.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    public interface IMultiIndexFieldValueValidator
    {
        bool ValidateValueForField(MultiIndexField field, string fieldValue);
    }
}
