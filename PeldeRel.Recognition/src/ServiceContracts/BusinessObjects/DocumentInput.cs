/*
 * Wraps the raw bytes of a document as a business object.
 */
using Torderel.Framework.ServiceBus;

namespace PeldeRel.Recognition.ServiceContracts.BusinessObjects
{
    public sealed class DocumentInput : BusinessObject
    {
        public byte[] Document { get; set; }
    }
}
