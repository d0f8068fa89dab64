// Stand-in for the vendor framework's application-access exception: the user may not start the program.
namespace Torderel.Framework.ApplicationModel
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class ApplicationAccessDeniedException : Exception
    {
        public ApplicationAccessDeniedException()
        {
        }

        public ApplicationAccessDeniedException(string message)
            : base(message)
        {
        }

        protected ApplicationAccessDeniedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
