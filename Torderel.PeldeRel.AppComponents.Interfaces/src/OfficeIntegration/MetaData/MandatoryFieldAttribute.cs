/*
 * Marks a property as required, optionally only for the profile types passed to the constructor.
 * With no types the list stays empty; OiProfileAdd uses that form, while the base profile names
 * specific types.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.MetaData
{
    /// <summary>
    /// Attribute to mark OiProfile-Exposing-Class's fields as mandatory
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MandatoryFieldAttribute : Attribute
    {
        private IList<Type>           _appliedSubTypes;
        
        public MandatoryFieldAttribute(params Type[] appliedTypes)
        {
            // A null or empty array leaves the backing list unallocated; reading AppliedSubTypes
            // then creates an empty one.
            if (appliedTypes == null || appliedTypes.Length == 0) {
                return;
            }

            foreach (var type in appliedTypes) {
                AppliedSubTypesList.Add(type);
            }
        }

        /// <summary>
        /// The cast always succeeds, because the backing object is a List&lt;Type&gt;.
        /// </summary>
        public IReadOnlyCollection<Type> AppliedSubTypes => AppliedSubTypesList as IReadOnlyCollection<Type>;
        
        private IList<Type> AppliedSubTypesList => _appliedSubTypes ?? (_appliedSubTypes = new List<Type>());
    }
    //###################################################################################################################################################
}
