// Stand-in for the framework's crosscut repository: holds one object per type; storing another of the same type replaces it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torderel.Framework.ServiceBus.Crosscut
{
    public class Repository : IRepository
    {
        private readonly List<object> contents = new List<object>();

        public void Store(object content)
        {
            if (content == null)
            {
                throw new ArgumentNullException(nameof(content));
            }
            contents.RemoveAll(item => item.GetType() == content.GetType());
            contents.Add(content);
        }

        public T GetSingularContent<T>()
        {
            var matches = contents.OfType<T>().ToList();
            if (matches.Count > 1)
            {
                throw new InvalidOperationException($"The repository holds {matches.Count} objects of type {typeof(T)}.");
            }
            return matches.FirstOrDefault();
        }

        public bool TryGetSingularContent<T>(out T content)
        {
            var matches = contents.OfType<T>().ToList();
            content = matches.Count == 1 ? matches[0] : default(T);
            return matches.Count == 1;
        }
    }
}
