/*
 * Declares reads and writes for ISubjectGroup records. Reads return all groups across companies,
 * the groups of one ICompany, that company's groups without a guid, or a single group. A single
 * group is found by filter expression, by identifier string or by guid. The only writes are
 * InsertSubjectGroup and SaveSubjectGroup, both returning the stored group; there is no
 * update-only or delete call here.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// Manages GET- and öäst Requests of the associated repository
    /// </summary>
    public interface ISubjectGroupPersistenceService
    {
        /// <summary>
        /// Gets all subjectgroups at all companies.
        /// </summary>
        /// <returns>An IEnumerable of all subject groups.</returns>
        IEnumerable<ISubjectGroup> GetSubjectGroups();

        /// <summary>
        /// Gets all <see cref="SubjectGroup"/>s in a <see cref="Company"/>.
        /// </summary>
        /// <param name="company">A <see cref="Company"/>.</param>
        /// <returns>A list containing all <see cref="SubjectGroup"/>s for the given <see cref="Company"/>.</returns>
        IEnumerable<ISubjectGroup> GetSubjectGroups(ICompany company);

        /// <summary>
        /// Gets all <see cref="SubjectGroup"/>s for the given <see cref="Company"/> that do not yet have a <see cref="Guid"/>.
        /// </summary>
        /// <param name="company">A <see cref="Company"/>.</param>
        /// <returns>A list containing all <see cref="SubjectGroup"/>s with guid that do not already exist for the given <see cref="Company"/>.</returns>
        IEnumerable<ISubjectGroup> GetSubjectGroupsNonExistentGuids(ICompany company);

        /// <summary>
        /// Gets a subjectgroup at a specific company.
        /// </summary>
        /// <param name="filterExpression">
        /// The expression to filter the subjectgroup complies with
        /// </param>
        /// <returns>the specific subjectgroup</returns>
        ISubjectGroup GetSubjectGroup(Expression<Func<ISubjectGroup, bool>> filterExpression);

        /// <summary>
        /// Gets a <see cref="SubjectGroup"/>.
        /// </summary>
        /// <param name="identifier">The string concatenated primary key of the subject group.</param>
        /// <returns>A <see cref="SubjectGroup"/>.</returns>
        ISubjectGroup GetSubjectGroupById(string identifier);

        /// <summary>
        /// Gets a <see cref="SubjectGroup"/> by its Guid.
        /// </summary>
        /// <param name="guid">The subjectgroups Guid.</param>
        /// <returns>A <see cref="SubjectGroup"/>.</returns>
        ISubjectGroup GetSubjectGroupByGuid(Guid guid);

        /// <summary>
        /// Insert-only counterpart of SaveSubjectGroup. It returns an ISubjectGroup just as Save
        /// does, so callers can go on with the returned object rather than their input.
        /// </summary>
        ISubjectGroup InsertSubjectGroup(ISubjectGroup subjectGroup);

        /// <summary>
        /// Saves a <see cref="SubjectGroup"/>. 
        /// </summary>
        /// <param name="subjectGroup">The <see cref="SubjectGroup"/> to be saved.</param>
        /// <returns>The saved <see cref="SubjectGroup"/>.</returns>
        ISubjectGroup SaveSubjectGroup(ISubjectGroup subjectGroup);
    }
}
