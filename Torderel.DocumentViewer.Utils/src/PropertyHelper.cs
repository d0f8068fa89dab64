/*
 * Gives the name of the property a lambda selects (x => x.Name gives "Name"), and sets a property
 * of an object by its name.
 */
using System;
using System.Linq.Expressions;

namespace Torderel.DocumentViewer.Utils
{
    public static class PropertyHelper
    {
        public static string GetPropertyName<TValue>(Expression<Func<TValue>> propertySelector)
        {
            var body = propertySelector.Body as MemberExpression ?? (propertySelector.Body as UnaryExpression)?.Operand as MemberExpression;
            if (body == null)
            {
                throw new ArgumentException("The expression does not select a property.", nameof(propertySelector));
            }
            return body.Member.Name;
        }

        /// <summary>
        /// Sets the public instance property of that name on the target; throws where there is none.
        /// </summary>
        public static void SetPropertyValue(object target, string propertyName, object value)
        {
            var property = target.GetType().GetProperty(propertyName);
            if (property == null)
            {
                throw new ArgumentException($"{target.GetType().Name} has no property {propertyName}.", nameof(propertyName));
            }
            property.SetValue(target, value);
        }
    }
}
