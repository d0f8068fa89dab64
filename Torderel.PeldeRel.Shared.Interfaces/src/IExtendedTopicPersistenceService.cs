/*
 * Declares reads and writes for IExtendedTopic records: all of them, one by filter expression or
 * by name, an insert that returns the stored topic, and an update with no result.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    public interface IExtendedTopicPersistenceService
    {
        IEnumerable<IExtendedTopic> GetExtendedTopics();

        IExtendedTopic GetExtendedTopic(Expression<Func<IExtendedTopic, bool>> filterExpression);

        IExtendedTopic GetExtendedTopicByName(string name);

        IExtendedTopic InsertExtendedTopic(IExtendedTopic extendedTopic);

        void UpdateExtendedTopic(IExtendedTopic extendedTopic);
    }
}
