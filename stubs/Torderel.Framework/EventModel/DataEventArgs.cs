// Stand-in for the vendor framework's event data carrier.
namespace Torderel.Framework.EventModel
{
    using System;

    public class DataEventArgs<TData> : EventArgs
    {
        public DataEventArgs(TData data)
        {
            this.Data = data;
        }

        public TData Data { get; }

        public override string ToString() => this.Data == null ? base.ToString() : this.Data.ToString();
    }
}
