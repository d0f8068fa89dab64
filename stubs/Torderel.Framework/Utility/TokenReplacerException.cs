// Stand-in for the vendor framework's token replacer: a token that cannot be replaced.
namespace Torderel.Framework.Utility
{
    using System;

    public class TokenReplacerException : Exception
    {
        public TokenReplacerException(string message) : base(message)
        {
        }
    }
}
