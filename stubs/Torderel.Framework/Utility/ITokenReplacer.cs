// Stand-in for the vendor framework's token replacer: replaces {tokens} in a text.
namespace Torderel.Framework.Utility
{
    using System.Collections.Generic;

    public interface ITokenReplacer
    {
        /// <summary>The text with each {token} replaced; throws TokenReplacerException for a token it cannot replace.</summary>
        string ReplaceTokens(string text, IDictionary<string, string> values);

        /// <summary>The text with each {token} replaced by its token provider (no given values).</summary>
        string ReplaceTokens(string text);

        /// <summary>The text with each {token} replaced by its token provider, which gets resolveContext (e.g. the selected area).</summary>
        string ReplaceTokens(string text, object resolveContext);

        /// <summary>Adds the token provider of the type registered under typeKey (type catalog, else the type's full name).</summary>
        void AddNewTokenProvider(string key, string typeKey);
    }
}
