/*
 * Looks up a key, using a factory that builds the value from the key.
 */
using System;

namespace Torderel.DocumentViewer.Utils
{
  public delegate TValue CacheFunction<TKey, TValue>(TKey key, Func<TKey, TValue> valueFactory);
}
