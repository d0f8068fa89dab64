// Stand-in for the framework's argument guards: each throws when its check fails.
using System;
using System.Collections;

namespace Torderel.Framework.Diagnostics
{
    public static class Guard
    {
        public static void ArgumentNotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        public static void ArgumentNotNullOrEmptyString(string value, string name)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException($"{name} must not be null or empty.", name);
            }
        }

        public static void ArgumentNotNullOrEmpty(IEnumerable value, string name)
        {
            ArgumentNotNull(value, name);
            if (!value.GetEnumerator().MoveNext())
            {
                throw new ArgumentException($"{name} must not be empty.", name);
            }
        }

        public static void MemberNotNull(object value, string name)
        {
            if (value == null)
            {
                throw new InvalidOperationException($"The member {name} is not set.");
            }
        }
    }
}
