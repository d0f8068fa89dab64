// Stand-in for the vendor framework's token replacer: replaces each {token} or {token:parameters} in a text with the
// given value or the value of the first token provider that knows the token; an unknown token throws. The providers are
// those added by AddNewTokenProvider, which the plug-in manager also calls for each [TypeCatalogEntry] token provider it
// registers; each is built for the replacer's work item (its [InjectionConstructor] dependencies).
namespace Torderel.Framework.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Torderel.Framework.Collections;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    public class TokenReplacer : ITokenReplacer
    {
        private static readonly Regex Token = new Regex(@"\{(?<name>[^{}:]+)(:(?<parameters>[^{}]*))?\}");
        private readonly Dictionary<string, TokenProviderBase> providers = new Dictionary<string, TokenProviderBase>();
        private readonly WorkItem workItem;

        public TokenReplacer([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public void AddNewTokenProvider(string key, string typeKey)
        {
            var type = this.workItem?.Services.Get<ITypeCatalog>()?.GetRegisteredType(typeKey)
                ?? AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).Select(a => a.GetType(typeKey, false)).FirstOrDefault(t => t != null)
                ?? throw new ArgumentException("No token provider is registered as " + typeKey, nameof(typeKey));
            lock (this.providers)
            {
                this.providers[key] = (TokenProviderBase)Torderel.Framework.ObjectBuilder.Builder.BuildNew(this.workItem, type);
            }
        }

        public string ReplaceTokens(string text)
        {
            return this.ReplaceTokens(text, null);
        }

        public string ReplaceTokens(string text, IDictionary<string, string> values)
        {
            return this.ReplaceTokens(text, values, null);
        }

        public string ReplaceTokens(string text, object resolveContext)
        {
            return this.ReplaceTokens(text, null, resolveContext);
        }

        private string ReplaceTokens(string text, IDictionary<string, string> values, object resolveContext)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return Token.Replace(text, match =>
            {
                var name = match.Groups["name"].Value;
                if (values != null && values.TryGetValue(name, out var given))
                {
                    return given;
                }

                List<TokenProviderBase> known;
                lock (this.providers)
                {
                    known = this.providers.Values.ToList();
                }

                foreach (var provider in known)
                {
                    if (provider.TryResolve(name, match.Groups["parameters"].Success ? match.Groups["parameters"].Value : null, resolveContext, out var value))
                    {
                        return value;
                    }
                }

                throw new TokenReplacerException("The token " + name + " can not be replaced.");
            });
        }
    }
}
