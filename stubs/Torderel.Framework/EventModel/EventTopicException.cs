// Stand-in for the vendor framework's event-topic exception: the exceptions several subscribers of one topic threw.
namespace Torderel.Framework.EventModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    [Serializable]
    public class EventTopicException : Exception
    {
        public EventTopicException(string message, IList<Exception> exceptions)
            : base(message, exceptions != null && exceptions.Count > 0 ? exceptions[0] : null)
        {
            this.Exceptions = new ReadOnlyCollection<Exception>(exceptions ?? new List<Exception>());
        }

        public ReadOnlyCollection<Exception> Exceptions { get; }
    }
}
