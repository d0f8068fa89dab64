/*
 * Gives the name of the property a lambda selects (x => x.Name gives "Name").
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
    }
}
