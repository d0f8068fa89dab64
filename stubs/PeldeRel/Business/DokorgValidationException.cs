// Stand-in for the new DMS: an import's data failed the document database's validation.
namespace PeldeRel.Business
{
    using System;

    [Serializable]
    public class DokorgValidationException : Exception
    {
        public DokorgValidationException(string message) : base(message)
        {
        }
    }
}
