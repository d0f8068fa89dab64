// Stand-in for SQL Server: an error that reaches the client as an ERROR token (number, class, message).
using System;

namespace SqlServer
{
    internal sealed class TsqlException : Exception
    {
        public int Number { get; }
        public byte Class { get; }

        public TsqlException(int number, string message, byte severity = 16) : base(message)
        {
            Number = number;
            Class = severity;
        }
    }
}
