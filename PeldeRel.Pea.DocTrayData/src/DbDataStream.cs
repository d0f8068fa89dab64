/*
 * Adapts one database column to the Stream API in one of two modes chosen by the constructor:
 * reading a binary column from an open DbDataReader, or writing by running an update command once
 * per Write call. In read mode, Read pulls bytes with GetBytes starting at the current position
 * and then advances it. In write mode, Write fills the buffer, offset and length parameters from
 * the chunk and the tracked position, then executes the command. Position is the only state the
 * calls share, and it only moves forward through Read or Write because seeking is not supported.
 * Dispose closes and disposes whichever reader or command the stream was given, so the stream owns
 * it.
 */
using System;
using System.Data.Common;
using System.IO;

namespace PeldeRel.Pea.DocTrayData
{
    public class DbDataStream : Stream
    {
        #region private fields
        /// <summary>
        /// The first Dispose(true) sets this to 1 with Interlocked.Exchange, so the reader and
        /// command are released only once, even on repeated or concurrent dispose calls.
        /// </summary>
        private int disposingManagedObjectsFlag;
        private int disposingUnmanagedObjectsFlag;

        /// <summary>
        /// Byte offset in the column for the next read or write; it starts at 0 and grows by the
        /// bytes each call reads or writes.
        /// </summary>
        private long position;
        /// <summary>
        /// Only the read constructor sets this; a non-null value is what makes CanRead true and
        /// lets Length and Read work.
        /// </summary>
        private readonly DbDataReader dbDataReader;
        private readonly int columnIndex;
        /// <summary>
        /// Only the write constructor sets this; it makes CanWrite true and is executed once per
        /// Write call.
        /// </summary>
        private readonly DbCommand dbUpdateCommand;
        /// <summary>
        /// Names are kept rather than parameter objects, so Write always addresses whichever
        /// parameter of that name the command actually holds.
        /// </summary>
        private readonly string bufferParameterName;
        private readonly string offsetParameterName;
        private readonly string lengthParameterName;
        #endregion

        #region constructors
        /// <summary>
        /// Creates a data stream which allow to read data. Close is called on the DataReader by the Dispose of this stream.
        /// </summary>
        /// <param name="dataReader">DataReader instance</param>
        /// <param name="theColumnIndex">Index of the column which contains the BLOB</param>
        public DbDataStream(DbDataReader dataReader, int theColumnIndex)
        {
            if (dataReader == null)
            {
                throw new ArgumentNullException("dataReader");
            }
            // GetBytes reads from the reader's current row, so the caller must already have
            // advanced the reader onto the row that holds the binary value.
            this.dbDataReader = dataReader;
            this.columnIndex = theColumnIndex;
        }

        /// <summary>
        /// Creates a data stream which allow to insert data.
        /// </summary>
        /// <param name="updateCommand">Update command which will be executed in the write operations. Values of the parameters will be filled
        /// by the write method. The compatibility of the types between the parameters and the database indices used for them should be checked by the
        /// caller on his own.
        /// Content of the specified parameters should look like the following:
        /// Example:
        /// set image = column.Write(@buffer, @offset, @length) WHERE id = @id
        /// Please refer to the UPDATETEXT / WRITETEXT topic in MS SQL Server document for a detailed information about write operations.</param>
        /// <param name="bufferParameter">Input parameter which will be used to pass bytes from the buffer of the Write operations to the update command</param>
        /// <param name="offsetParameter">Input parameter which will be used to pass the position of the write operation to the update command</param>
        /// <param name="lengthParameter">Input parameter which will be used to pass the length of the write operation to the update command</param>
        public DbDataStream(DbCommand updateCommand, DbParameter bufferParameter, DbParameter offsetParameter, DbParameter lengthParameter)
        {
            if (updateCommand == null)
            {
                throw new ArgumentNullException("updateCommand");
            }

            if (bufferParameter == null)
            {
                throw new ArgumentNullException("bufferParameter");
            }

            if (offsetParameter == null)
            {
                throw new ArgumentNullException("offsetParameter");
            }

            if (lengthParameter == null)
            {
                throw new ArgumentNullException("lengthParameter");
            }

            this.dbUpdateCommand = updateCommand;
            this.bufferParameterName = bufferParameter.ParameterName;
            // When the command already has a parameter with this name, that one is kept and the
            // passed one is not added; Write sets values by name, so either way the command's own
            // parameter receives them.
            if (!this.dbUpdateCommand.Parameters.Contains(this.bufferParameterName))
            {
                this.dbUpdateCommand.Parameters.Add(bufferParameter);
            }

            this.offsetParameterName = offsetParameter.ParameterName;
            if (!this.dbUpdateCommand.Parameters.Contains(this.offsetParameterName))
            {
                this.dbUpdateCommand.Parameters.Add(offsetParameter);
            }

            this.lengthParameterName = lengthParameter.ParameterName;
            if (!this.dbUpdateCommand.Parameters.Contains(this.lengthParameterName))
            {
                this.dbUpdateCommand.Parameters.Add(lengthParameter);
            }
        }
        #endregion

        #region overrides
        /// <summary>
        /// Closes the reader first when it is still open, then disposes it and the update command,
        /// all only on the first disposing call; a finalizer call (disposing false) touches
        /// neither.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (0 == System.Threading.Interlocked.Exchange(ref this.disposingManagedObjectsFlag, 1))
                {
                    if (dbDataReader != null)
                    {
                        if (!dbDataReader.IsClosed)
                        {
                            dbDataReader.Close();
                        }
                        dbDataReader.Dispose();
                    }
                    if (dbUpdateCommand != null)
                    {
                        dbUpdateCommand.Dispose();
                    }
                }
            }
            System.Threading.Interlocked.Exchange(ref this.disposingUnmanagedObjectsFlag, 1);
            base.Dispose(disposing);
        }
        #endregion

        #region Stream overrides
        public override bool CanRead
        {
            get { return this.dbDataReader != null; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return this.dbUpdateCommand != null; }
        }

        /// <summary>
        /// In write mode there is nothing to flush, because each Write has already sent its chunk
        /// to the database; in read mode it throws.
        /// </summary>
        public override void Flush()
        {
            if (!this.CanWrite)
            {
                throw new NotSupportedException("Write is not supported by DbDataStream");
            }
        }

        /// <summary>
        /// Gets the length of the amount of data available in the stream.
        /// </summary>
        public override long Length
        {
            get
            {
                // GetBytes with a null buffer copies nothing and returns the field's total byte
                // length, e.g. 5000 for a 5000-byte value; this needs the read-mode reader.
                return this.dbDataReader.GetBytes(this.columnIndex, 0, null, 0, 0);
            }
        }

        /// <summary>
        /// Reads or writes position of the stream.
        /// </summary>
        public override long Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // GetBytes copies up to count bytes from field offset Position into buffer at offset
            // and returns how many it copied; e.g. a 5000-byte field read at Position 4096 with
            // count 4096 gives 904, and the next call gives 0, which ends copy loops.
            long length = this.dbDataReader.GetBytes(this.columnIndex, this.Position, buffer, offset, count);
            this.Position += length;
            return (int)length;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException("Seek is not supported by DbDataStream");
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException("Neither Seek nor Write is supported by DbDataStream");
        }

        public override void Write(byte[] buffer, int offset, int count)
        {

            if (this.dbUpdateCommand == null)
            {
                throw new NotSupportedException("Write is not supported by DbDataStream");
            }

            // Unless the chunk is the whole buffer starting at index 0, it is copied into an
            // exactly sized array, because a byte[] parameter value sends the entire array; e.g.
            // Write(81920-byte buffer, 0, 1000) sends a new 1000-byte array.
            if (buffer.Length != count || offset != 0)
            {
                byte[] array = new byte[count];
                Array.Copy(buffer, offset, array, 0, count);
                dbUpdateCommand.Parameters[bufferParameterName].Value = array;
            }
            else
            {
                dbUpdateCommand.Parameters[bufferParameterName].Value = buffer;
            }

            // The offset parameter gets the position before this chunk, so consecutive writes
            // follow each other: chunks of 81920 and 1000 bytes run with offsets 0 and 81920.
            dbUpdateCommand.Parameters[offsetParameterName].Value = this.Position;
            dbUpdateCommand.Parameters[lengthParameterName].Value = count;

            this.Position += count;
            // Each call is one round trip on the command's own connection and transaction, which
            // the caller must have opened and assigned.
            dbUpdateCommand.ExecuteNonQuery();
        }
        #endregion
    }
}
