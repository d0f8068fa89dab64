/*
 * Adds an equality check to every DTO. It settles the null cases itself and hands the comparison
 * of business data to a given comparer.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public static class IDmsBaseDtoDomainModelExtensions
    {
        /// <summary>
        /// Compares one instance of a DTO against another to test for equality based on business data.
        /// </summary>
        /// <typeparam name="TDto">the type of DTO to compare</typeparam>
        /// <param name="itsMe">the instance to use as the base object in the comparison</param>
        /// <param name="dtoToCompare">the instance to compare against 'itsMe'</param>
        /// <param name="comparer">the IEqualityComparer instance to do the comparison</param>
        /// <returns>True if both instances are equal, false if not</returns>
        /// <exception cref="System.ArgumentNullException">thrown if the IEqualityComparerer instance is null</exception>
        public static bool EqualsTo<TDto>(this TDto itsMe, TDto dtoToCompare, IEqualityComparer<TDto> comparer) where TDto : class, IDmsBaseDto
        {
            // If either side is null, the result is reference equality: two nulls are equal, and
            // one null is not. The comparer is not checked then, so a null comparer passes
            // unnoticed here.
            if ((itsMe == null) || (dtoToCompare == null))
            {
                return (itsMe == dtoToCompare);
            }

            if (null == comparer)
            {
                throw new ArgumentNullException("comparer", "DTO-comparer MUST be given!");
            }

            // The arguments go to the comparer as dtoToCompare then itsMe, the reverse of the
            // call. This matters only for a comparer that is not symmetric.
            return comparer.Equals(dtoToCompare, itsMe);
        }
    }
}
