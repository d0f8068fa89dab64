// Stand-in for the accounting program's posting interface (IRW External.Buchen): a posted receipt: the DMS document id and the posting date.
namespace Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface
{
    using System;

    public class BelegDatePair
    {
        public BelegDatePair(string docId, DateTime date)
        {
            this.DocId = docId;
            this.Date = date;
        }

        public string DocId { get; }

        public DateTime Date { get; }
    }
}
