// Stand-in for the vendor framework's argument guard (Torderel.Framework.Diagnostics.Guard).
namespace Torderel.Framework.Diagnostics
{
    using System;
    using System.Collections;

    public static class Guard
    {
        public static void ArgumentNotNull(object argumentValue, string argumentName)
        {
            if (argumentValue == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        public static void ArgumentNotNullOrEmptyString(string argumentValue, string argumentName)
        {
            ArgumentNotNull(argumentValue, argumentName);
            if (argumentValue.Length == 0)
            {
                throw new ArgumentException("The string must not be empty.", argumentName);
            }
        }

        public static void ArgumentNotNullOrEmpty(string argumentValue, string argumentName) => ArgumentNotNullOrEmptyString(argumentValue, argumentName);

        public static void ArgumentNotNullOrEmpty(IEnumerable argumentValue, string argumentName)
        {
            ArgumentNotNull(argumentValue, argumentName);
            if (!argumentValue.GetEnumerator().MoveNext())
            {
                throw new ArgumentException("The collection must not be empty.", argumentName);
            }
        }

        public static void ArgumentNotNullOrWhiteSpace(string argumentValue, string argumentName)
        {
            ArgumentNotNull(argumentValue, argumentName);
            if (argumentValue.Trim().Length == 0)
            {
                throw new ArgumentException("The string must not be empty or white space.", argumentName);
            }
        }

        public static void ArgumentMatchesCondition(bool condition, string argumentName)
        {
            if (!condition)
            {
                throw new ArgumentException("The argument does not meet its condition.", argumentName);
            }
        }

        /// <summary>A member of an argument that must not be null (the message names argument and member).</summary>
        public static void ArgumentMemberNotNull(object memberValue, string argumentName, string memberName)
        {
            ArgumentMemberNotNull(memberValue, argumentName + "." + memberName);
        }

        public static void ArgumentMemberNotNull(object memberValue, string memberName)
        {
            if (memberValue == null)
            {
                throw new ArgumentException("The member must not be null.", memberName);
            }
        }

        public static void MemberNotNull(object memberValue, string memberName)
        {
            if (memberValue == null)
            {
                throw new InvalidOperationException("The member " + memberName + " must not be null.");
            }
        }
    }
}
