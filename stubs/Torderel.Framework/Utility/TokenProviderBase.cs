// Stand-in for the vendor framework's token provider: the tokens a provider resolves, each by its callback.
namespace Torderel.Framework.Utility
{
    using System;
    using System.Collections.Generic;

    public abstract class TokenProviderBase
    {
        private readonly Dictionary<string, TokenResolver> tokens = new Dictionary<string, TokenResolver>(StringComparer.OrdinalIgnoreCase);

        protected TokenProviderBase(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        public IEnumerable<string> Tokens => this.tokens.Keys;

        protected void AddToken(string token, TokenResolver resolver, bool isInstantResolvable)
        {
            this.tokens[token] = resolver;
        }

        /// <summary>Resolves the token; false where this provider has no such token.</summary>
        public bool TryResolve(string token, string parameters, object resolveContext, out string value)
        {
            value = null;
            if (!this.tokens.TryGetValue(token, out var resolver))
            {
                return false;
            }

            value = resolver(token, parameters, resolveContext);
            return true;
        }
    }
}
