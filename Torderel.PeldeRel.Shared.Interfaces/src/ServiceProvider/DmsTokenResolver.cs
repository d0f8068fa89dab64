/*
 * Resolves the tokens of a configured path: environment variables written %NAME%.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public static class DmsTokenResolver
    {
        public static string ResolveTokens(string text)
        {
            return string.IsNullOrEmpty(text) ? text : Environment.ExpandEnvironmentVariables(text);
        }
    }
}
