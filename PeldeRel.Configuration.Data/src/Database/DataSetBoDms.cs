// Typed DataSet DataSetBoDms of the configuration tool's data layer: the tables, rows and columns the services use,
// and one table adapter per table that runs its SQL with parameters against the connection it is given.
using System;
using System.Data;

namespace PeldeRel.Configuration.Data.Database
{
    public partial class DataSetBoDms : DataSet
    {
        /// <summary>
        /// Builds the schema in code. Each table object creates its own columns in its constructor,
        /// and the seven tables are added here in a fixed order, so their positions in Tables
        /// follow this sequence: N_ARP_BEREICH is at index 0 and N_MANDANT at index 6.
        /// </summary>
        public DataSetBoDms()
        {
            // DataSetName is the name the DataSet carries, for example as the root element when it
            // is written as XML. The typed table properties below look tables up by TableName, not
            // by this name.
            DataSetName = "DataSetBoDms";
            // Tables.Add throws DuplicateNameException if a table with the same TableName is
            // already in the collection, so every table class must keep a distinct name.
            Tables.Add(new N_ARP_BEREICHDataTable());
            Tables.Add(new N_ARP_ORDNERDataTable());
            Tables.Add(new N_ARP_REGISTERDataTable());
            Tables.Add(new N_BETREFF_EXTDataTable());
            Tables.Add(new N_BO_DOKU_STATUSDataTable());
            Tables.Add(new N_BO_PRIORITAETDataTable());
            // N_MANDANT is added last, so it is the last entry in Tables. No DataRelation or
            // constraint is added between any of the seven tables.
            Tables.Add(new N_MANDANTDataTable());
        }

        /// <summary>
        /// Looks the table up by name on every call and casts the result. The string must match the
        /// TableName set in the table's constructor. If it does not, the indexer returns null, and
        /// the caller fails later on a null table rather than here.
        /// </summary>
        public N_ARP_BEREICHDataTable N_ARP_BEREICH => (N_ARP_BEREICHDataTable)Tables["N_ARP_BEREICH"];

        /// <summary>
        /// Uses the same name lookup. Renaming N_ARP_ORDNER in its constructor without changing
        /// this string makes this property return null.
        /// </summary>
        public N_ARP_ORDNERDataTable N_ARP_ORDNER => (N_ARP_ORDNERDataTable)Tables["N_ARP_ORDNER"];

        public N_ARP_REGISTERDataTable N_ARP_REGISTER => (N_ARP_REGISTERDataTable)Tables["N_ARP_REGISTER"];

        /// <summary>
        /// N_BETREFF_EXT is the only table whose adapter also has Insert, Update and Delete
        /// commands. The adapters of the other six tables only fill.
        /// </summary>
        public N_BETREFF_EXTDataTable N_BETREFF_EXT => (N_BETREFF_EXTDataTable)Tables["N_BETREFF_EXT"];

        /// <summary>
        /// The cast holds because Tables["N_BO_DOKU_STATUS"] is the instance created in the
        /// constructor. Replacing it with a plain DataTable of the same name would make this cast
        /// throw InvalidCastException.
        /// </summary>
        public N_BO_DOKU_STATUSDataTable N_BO_DOKU_STATUS => (N_BO_DOKU_STATUSDataTable)Tables["N_BO_DOKU_STATUS"];

        public N_BO_PRIORITAETDataTable N_BO_PRIORITAET => (N_BO_PRIORITAETDataTable)Tables["N_BO_PRIORITAET"];

        /// <summary>
        /// N_MANDANT is the one table whose ID column is a string. Code that reads MANDANT_ID
        /// through this table gets a string, not an int.
        /// </summary>
        public N_MANDANTDataTable N_MANDANT => (N_MANDANTDataTable)Tables["N_MANDANT"];

        public partial class N_ARP_BEREICHDataTable : TypedTableBase<N_ARP_BEREICHRow>
        {
            /// <summary>
            /// Creates eight columns. Each name matches a column in the SELECT of
            /// N_ARP_BEREICHTableAdapter.Fill, in the same order.
            /// </summary>
            public N_ARP_BEREICHDataTable()
            {
                TableName = "N_ARP_BEREICH";
                // Columns.Add with a name and a type leaves AllowDBNull at its default of true and
                // declares no primary key or unique constraint. The table itself therefore accepts
                // null IDs and duplicate IDs.
                Columns.Add("ARP_BEREICH_ID", typeof(int));
                Columns.Add("ARP_BEREICH_ACL", typeof(string));
                Columns.Add("ARP_BEREICH_BEZ", typeof(string));
                Columns.Add("ARP_BEREICH_BEZ_DMS", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                // Because the column is typed DateTime, the SYSTIMESTAMP getter of the row can
                // unbox the stored value directly as DateTime.
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            /// <summary>
            /// Rows.Count includes rows marked Deleted that AcceptChanges has not yet removed, so
            /// it can exceed the number of rows whose fields can still be read.
            /// </summary>
            public int Count => Rows.Count;

            /// <summary>
            /// Valid indexes run from 0 to Count - 1, and Rows throws for any index outside that
            /// range. Reading a field of a row in the Deleted state throws
            /// DeletedRowInaccessibleException.
            /// </summary>
            public N_ARP_BEREICHRow this[int index] => (N_ARP_BEREICHRow)Rows[index];

            /// <summary>
            /// NewRow returns a detached row with this table's columns. It becomes part of the
            /// table only when passed to Rows.Add, and until then every field is DBNull because no
            /// column sets a default value.
            /// </summary>
            public N_ARP_BEREICHRow NewN_ARP_BEREICHRow() => (N_ARP_BEREICHRow)NewRow();

            /// <summary>
            /// DataTable calls this whenever it creates a row object, both for NewRow and when rows
            /// are loaded. Every row in this table is therefore an N_ARP_BEREICHRow, which is what
            /// makes the casts in the indexer and in NewN_ARP_BEREICHRow hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_ARP_BEREICHRow(builder);

            /// <summary>
            /// Tells DataTable which row class this table produces. It must name the same type that
            /// NewRowFromBuilder creates.
            /// </summary>
            protected override Type GetRowType() => typeof(N_ARP_BEREICHRow);
        }

        public partial class N_ARP_BEREICHRow : DataRow
        {
            /// <summary>
            /// Internal, so only code in this assembly can construct the row. Here that is the
            /// table's NewRowFromBuilder. The builder binds the row to its table and column set.
            /// </summary>
            internal N_ARP_BEREICHRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Checks for DBNull before reading, because unboxing DBNull to int would throw
            /// InvalidCastException. It throws StrongTypingException instead, naming the column and
            /// table. Callers that may meet a null ID should test IsARP_BEREICH_IDNull first.
            /// </summary>
            public int ARP_BEREICH_ID
            {
                get
                {
                    if (IsNull("ARP_BEREICH_ID"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_BEREICH_ID' in table 'N_ARP_BEREICH' is DBNull.");
                    }

                    return (int)this["ARP_BEREICH_ID"];
                }
                // Writes through the column name. After a value is set, IsARP_BEREICH_IDNull
                // returns false, and SetARP_BEREICH_IDNull stores DBNull again.
                set => this["ARP_BEREICH_ID"] = value;
            }

            /// <summary>
            /// The typed getter cannot return null for an int, so this method and
            /// SetARP_BEREICH_IDNull are the only typed way to test and write the null state.
            /// </summary>
            public bool IsARP_BEREICH_IDNull() => IsNull("ARP_BEREICH_ID");

            public void SetARP_BEREICH_IDNull() => this["ARP_BEREICH_ID"] = DBNull.Value;

            /// <summary>
            /// A DBNull in this string column throws here rather than giving a null string. The
            /// same column type in N_BETREFF_EXTRow behaves differently: its string getters mostly
            /// return null.
            /// </summary>
            public string ARP_BEREICH_ACL
            {
                get
                {
                    if (IsNull("ARP_BEREICH_ACL"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_BEREICH_ACL' in table 'N_ARP_BEREICH' is DBNull.");
                    }

                    return (string)this["ARP_BEREICH_ACL"];
                }
                set => this["ARP_BEREICH_ACL"] = value;
            }

            public bool IsARP_BEREICH_ACLNull() => IsNull("ARP_BEREICH_ACL");

            public void SetARP_BEREICH_ACLNull() => this["ARP_BEREICH_ACL"] = DBNull.Value;

            public string ARP_BEREICH_BEZ
            {
                get
                {
                    if (IsNull("ARP_BEREICH_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_BEREICH_BEZ' in table 'N_ARP_BEREICH' is DBNull.");
                    }

                    return (string)this["ARP_BEREICH_BEZ"];
                }
                set => this["ARP_BEREICH_BEZ"] = value;
            }

            public bool IsARP_BEREICH_BEZNull() => IsNull("ARP_BEREICH_BEZ");

            public void SetARP_BEREICH_BEZNull() => this["ARP_BEREICH_BEZ"] = DBNull.Value;

            public string ARP_BEREICH_BEZ_DMS
            {
                get
                {
                    if (IsNull("ARP_BEREICH_BEZ_DMS"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_BEREICH_BEZ_DMS' in table 'N_ARP_BEREICH' is DBNull.");
                    }

                    return (string)this["ARP_BEREICH_BEZ_DMS"];
                }
                set => this["ARP_BEREICH_BEZ_DMS"] = value;
            }

            public bool IsARP_BEREICH_BEZ_DMSNull() => IsNull("ARP_BEREICH_BEZ_DMS");

            public void SetARP_BEREICH_BEZ_DMSNull() => this["ARP_BEREICH_BEZ_DMS"] = DBNull.Value;

            /// <summary>
            /// SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER and SYSROWID appear with the same names
            /// and types in all seven tables. In every table their getters throw on DBNull.
            /// </summary>
            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_ARP_BEREICH' is DBNull.");
                    }

                    return (int)this["SYSINDEXSTATE"];
                }
                set => this["SYSINDEXSTATE"] = value;
            }

            public bool IsSYSINDEXSTATENull() => IsNull("SYSINDEXSTATE");

            public void SetSYSINDEXSTATENull() => this["SYSINDEXSTATE"] = DBNull.Value;

            /// <summary>
            /// Suppose a row is filled from a record whose SYSTIMESTAMP is NULL. IsSYSTIMESTAMPNull
            /// then returns true, and reading this property throws StrongTypingException.
            /// </summary>
            public DateTime SYSTIMESTAMP
            {
                get
                {
                    if (IsNull("SYSTIMESTAMP"))
                    {
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_ARP_BEREICH' is DBNull.");
                    }

                    return (DateTime)this["SYSTIMESTAMP"];
                }
                set => this["SYSTIMESTAMP"] = value;
            }

            public bool IsSYSTIMESTAMPNull() => IsNull("SYSTIMESTAMP");

            public void SetSYSTIMESTAMPNull() => this["SYSTIMESTAMP"] = DBNull.Value;

            public string SYSMODIFYUSER
            {
                get
                {
                    if (IsNull("SYSMODIFYUSER"))
                    {
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_ARP_BEREICH' is DBNull.");
                    }

                    return (string)this["SYSMODIFYUSER"];
                }
                set => this["SYSMODIFYUSER"] = value;
            }

            public bool IsSYSMODIFYUSERNull() => IsNull("SYSMODIFYUSER");

            public void SetSYSMODIFYUSERNull() => this["SYSMODIFYUSER"] = DBNull.Value;

            /// <summary>
            /// SYSROWID is typed string in every table. In N_BETREFF_EXTTableAdapter it is the
            /// value that Delete and Update match rows on.
            /// </summary>
            public string SYSROWID
            {
                get
                {
                    if (IsNull("SYSROWID"))
                    {
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_ARP_BEREICH' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class N_ARP_ORDNERDataTable : TypedTableBase<N_ARP_ORDNERRow>
        {
            /// <summary>
            /// Creates nine columns in the order of the SELECT in N_ARP_ORDNERTableAdapter.Fill.
            /// Besides its own ID, ACL and BEZ columns, the table carries ARP_BEREICH_LINK and
            /// ARP_BEREICH_BEZ.
            /// </summary>
            public N_ARP_ORDNERDataTable()
            {
                TableName = "N_ARP_ORDNER";
                Columns.Add("ARP_ORDNER_ID", typeof(int));
                Columns.Add("ARP_ORDNER_ACL", typeof(string));
                Columns.Add("ARP_ORDNER_BEZ", typeof(string));
                // Typed int, the same type as ARP_BEREICH_ID in N_ARP_BEREICH. No relation or
                // constraint ties the two columns together, so nothing in this DataSet checks that
                // a link value exists in that table.
                Columns.Add("ARP_BEREICH_LINK", typeof(int));
                // N_ARP_BEREICH and N_BETREFF_EXT also have a column named ARP_BEREICH_BEZ, but
                // each table holds its own values. Changing this column in one table does not
                // change the others.
                Columns.Add("ARP_BEREICH_BEZ", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            /// <summary>
            /// Counts deleted-but-not-accepted rows too, as in the other tables.
            /// </summary>
            public int Count => Rows.Count;

            public N_ARP_ORDNERRow this[int index] => (N_ARP_ORDNERRow)Rows[index];

            /// <summary>
            /// The returned row is detached and all its fields are DBNull. Reading ARP_ORDNER_ID
            /// from it before assigning a value throws StrongTypingException.
            /// </summary>
            public N_ARP_ORDNERRow NewN_ARP_ORDNERRow() => (N_ARP_ORDNERRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_ARP_ORDNERRow(builder);

            protected override Type GetRowType() => typeof(N_ARP_ORDNERRow);
        }

        public partial class N_ARP_ORDNERRow : DataRow
        {
            /// <summary>
            /// Called only from NewRowFromBuilder of N_ARP_ORDNERDataTable, which is the source of
            /// every row in that table.
            /// </summary>
            internal N_ARP_ORDNERRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Unboxes as int once the DBNull check has passed. The column's int type guarantees
            /// the stored value has that type.
            /// </summary>
            public int ARP_ORDNER_ID
            {
                get
                {
                    if (IsNull("ARP_ORDNER_ID"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_ORDNER_ID' in table 'N_ARP_ORDNER' is DBNull.");
                    }

                    return (int)this["ARP_ORDNER_ID"];
                }
                set => this["ARP_ORDNER_ID"] = value;
            }

            public bool IsARP_ORDNER_IDNull() => IsNull("ARP_ORDNER_ID");

            public void SetARP_ORDNER_IDNull() => this["ARP_ORDNER_ID"] = DBNull.Value;

            public string ARP_ORDNER_ACL
            {
                get
                {
                    if (IsNull("ARP_ORDNER_ACL"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_ORDNER_ACL' in table 'N_ARP_ORDNER' is DBNull.");
                    }

                    return (string)this["ARP_ORDNER_ACL"];
                }
                set => this["ARP_ORDNER_ACL"] = value;
            }

            public bool IsARP_ORDNER_ACLNull() => IsNull("ARP_ORDNER_ACL");

            public void SetARP_ORDNER_ACLNull() => this["ARP_ORDNER_ACL"] = DBNull.Value;

            public string ARP_ORDNER_BEZ
            {
                get
                {
                    if (IsNull("ARP_ORDNER_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_ORDNER_BEZ' in table 'N_ARP_ORDNER' is DBNull.");
                    }

                    return (string)this["ARP_ORDNER_BEZ"];
                }
                set => this["ARP_ORDNER_BEZ"] = value;
            }

            public bool IsARP_ORDNER_BEZNull() => IsNull("ARP_ORDNER_BEZ");

            public void SetARP_ORDNER_BEZNull() => this["ARP_ORDNER_BEZ"] = DBNull.Value;

            /// <summary>
            /// Like the ID getters, this throws on DBNull. Test IsARP_BEREICH_LINKNull for rows
            /// where no link value was stored.
            /// </summary>
            public int ARP_BEREICH_LINK
            {
                get
                {
                    if (IsNull("ARP_BEREICH_LINK"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_BEREICH_LINK' in table 'N_ARP_ORDNER' is DBNull.");
                    }

                    return (int)this["ARP_BEREICH_LINK"];
                }
                set => this["ARP_BEREICH_LINK"] = value;
            }

            public bool IsARP_BEREICH_LINKNull() => IsNull("ARP_BEREICH_LINK");

            public void SetARP_BEREICH_LINKNull() => this["ARP_BEREICH_LINK"] = DBNull.Value;

            /// <summary>
            /// In this table ARP_BEREICH_BEZ throws on DBNull, whereas the column of the same name
            /// in N_BETREFF_EXTRow returns null. Code moved between the two row types must account
            /// for this.
            /// </summary>
            public string ARP_BEREICH_BEZ
            {
                get
                {
                    if (IsNull("ARP_BEREICH_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_BEREICH_BEZ' in table 'N_ARP_ORDNER' is DBNull.");
                    }

                    return (string)this["ARP_BEREICH_BEZ"];
                }
                set => this["ARP_BEREICH_BEZ"] = value;
            }

            public bool IsARP_BEREICH_BEZNull() => IsNull("ARP_BEREICH_BEZ");

            public void SetARP_BEREICH_BEZNull() => this["ARP_BEREICH_BEZ"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_ARP_ORDNER' is DBNull.");
                    }

                    return (int)this["SYSINDEXSTATE"];
                }
                set => this["SYSINDEXSTATE"] = value;
            }

            public bool IsSYSINDEXSTATENull() => IsNull("SYSINDEXSTATE");

            public void SetSYSINDEXSTATENull() => this["SYSINDEXSTATE"] = DBNull.Value;

            public DateTime SYSTIMESTAMP
            {
                get
                {
                    if (IsNull("SYSTIMESTAMP"))
                    {
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_ARP_ORDNER' is DBNull.");
                    }

                    return (DateTime)this["SYSTIMESTAMP"];
                }
                set => this["SYSTIMESTAMP"] = value;
            }

            public bool IsSYSTIMESTAMPNull() => IsNull("SYSTIMESTAMP");

            public void SetSYSTIMESTAMPNull() => this["SYSTIMESTAMP"] = DBNull.Value;

            public string SYSMODIFYUSER
            {
                get
                {
                    if (IsNull("SYSMODIFYUSER"))
                    {
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_ARP_ORDNER' is DBNull.");
                    }

                    return (string)this["SYSMODIFYUSER"];
                }
                set => this["SYSMODIFYUSER"] = value;
            }

            public bool IsSYSMODIFYUSERNull() => IsNull("SYSMODIFYUSER");

            public void SetSYSMODIFYUSERNull() => this["SYSMODIFYUSER"] = DBNull.Value;

            public string SYSROWID
            {
                get
                {
                    if (IsNull("SYSROWID"))
                    {
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_ARP_ORDNER' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class N_ARP_REGISTERDataTable : TypedTableBase<N_ARP_REGISTERRow>
        {
            /// <summary>
            /// Creates eight columns in the order of the SELECT in N_ARP_REGISTERTableAdapter.Fill.
            /// The layout matches N_ARP_BEREICH except for ARP_ORDNER_LINK.
            /// </summary>
            public N_ARP_REGISTERDataTable()
            {
                TableName = "N_ARP_REGISTER";
                Columns.Add("ARP_REGISTER_ID", typeof(int));
                Columns.Add("ARP_REGISTER_ACL", typeof(string));
                Columns.Add("ARP_REGISTER_BEZ", typeof(string));
                // Typed int, like ARP_ORDNER_ID in N_ARP_ORDNER. As with ARP_BEREICH_LINK, no
                // DataRelation connects the two columns, so a value here is not checked against
                // that table.
                Columns.Add("ARP_ORDNER_LINK", typeof(int));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            public int Count => Rows.Count;

            public N_ARP_REGISTERRow this[int index] => (N_ARP_REGISTERRow)Rows[index];

            /// <summary>
            /// Creates the row but does not add it. A row that is never passed to Rows.Add stays
            /// detached and is not counted by Count.
            /// </summary>
            public N_ARP_REGISTERRow NewN_ARP_REGISTERRow() => (N_ARP_REGISTERRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_ARP_REGISTERRow(builder);

            protected override Type GetRowType() => typeof(N_ARP_REGISTERRow);
        }

        public partial class N_ARP_REGISTERRow : DataRow
        {
            /// <summary>
            /// Rows reach this constructor only through the table's NewRowFromBuilder, so a row
            /// always belongs to an N_ARP_REGISTERDataTable.
            /// </summary>
            internal N_ARP_REGISTERRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Throws StrongTypingException on DBNull. To test for a missing ID without an
            /// exception, use IsARP_REGISTER_IDNull.
            /// </summary>
            public int ARP_REGISTER_ID
            {
                get
                {
                    if (IsNull("ARP_REGISTER_ID"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_REGISTER_ID' in table 'N_ARP_REGISTER' is DBNull.");
                    }

                    return (int)this["ARP_REGISTER_ID"];
                }
                set => this["ARP_REGISTER_ID"] = value;
            }

            public bool IsARP_REGISTER_IDNull() => IsNull("ARP_REGISTER_ID");

            public void SetARP_REGISTER_IDNull() => this["ARP_REGISTER_ID"] = DBNull.Value;

            public string ARP_REGISTER_ACL
            {
                get
                {
                    if (IsNull("ARP_REGISTER_ACL"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_REGISTER_ACL' in table 'N_ARP_REGISTER' is DBNull.");
                    }

                    return (string)this["ARP_REGISTER_ACL"];
                }
                set => this["ARP_REGISTER_ACL"] = value;
            }

            public bool IsARP_REGISTER_ACLNull() => IsNull("ARP_REGISTER_ACL");

            public void SetARP_REGISTER_ACLNull() => this["ARP_REGISTER_ACL"] = DBNull.Value;

            public string ARP_REGISTER_BEZ
            {
                get
                {
                    if (IsNull("ARP_REGISTER_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_REGISTER_BEZ' in table 'N_ARP_REGISTER' is DBNull.");
                    }

                    return (string)this["ARP_REGISTER_BEZ"];
                }
                set => this["ARP_REGISTER_BEZ"] = value;
            }

            public bool IsARP_REGISTER_BEZNull() => IsNull("ARP_REGISTER_BEZ");

            public void SetARP_REGISTER_BEZNull() => this["ARP_REGISTER_BEZ"] = DBNull.Value;

            /// <summary>
            /// Same null handling as the other int columns. A DBNull link throws here, and
            /// IsARP_ORDNER_LINKNull reports it.
            /// </summary>
            public int ARP_ORDNER_LINK
            {
                get
                {
                    if (IsNull("ARP_ORDNER_LINK"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_ORDNER_LINK' in table 'N_ARP_REGISTER' is DBNull.");
                    }

                    return (int)this["ARP_ORDNER_LINK"];
                }
                set => this["ARP_ORDNER_LINK"] = value;
            }

            public bool IsARP_ORDNER_LINKNull() => IsNull("ARP_ORDNER_LINK");

            public void SetARP_ORDNER_LINKNull() => this["ARP_ORDNER_LINK"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_ARP_REGISTER' is DBNull.");
                    }

                    return (int)this["SYSINDEXSTATE"];
                }
                set => this["SYSINDEXSTATE"] = value;
            }

            public bool IsSYSINDEXSTATENull() => IsNull("SYSINDEXSTATE");

            public void SetSYSINDEXSTATENull() => this["SYSINDEXSTATE"] = DBNull.Value;

            public DateTime SYSTIMESTAMP
            {
                get
                {
                    if (IsNull("SYSTIMESTAMP"))
                    {
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_ARP_REGISTER' is DBNull.");
                    }

                    return (DateTime)this["SYSTIMESTAMP"];
                }
                set => this["SYSTIMESTAMP"] = value;
            }

            public bool IsSYSTIMESTAMPNull() => IsNull("SYSTIMESTAMP");

            public void SetSYSTIMESTAMPNull() => this["SYSTIMESTAMP"] = DBNull.Value;

            public string SYSMODIFYUSER
            {
                get
                {
                    if (IsNull("SYSMODIFYUSER"))
                    {
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_ARP_REGISTER' is DBNull.");
                    }

                    return (string)this["SYSMODIFYUSER"];
                }
                set => this["SYSMODIFYUSER"] = value;
            }

            public bool IsSYSMODIFYUSERNull() => IsNull("SYSMODIFYUSER");

            public void SetSYSMODIFYUSERNull() => this["SYSMODIFYUSER"] = DBNull.Value;

            public string SYSROWID
            {
                get
                {
                    if (IsNull("SYSROWID"))
                    {
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_ARP_REGISTER' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class N_BETREFF_EXTDataTable : TypedTableBase<N_BETREFF_EXTRow>
        {
            /// <summary>
            /// Creates eighteen columns, the most of any table, in the order of the SELECT in
            /// N_BETREFF_EXTTableAdapter.Fill. The Insert command below names the same columns in a
            /// different order, so the column order matters only within each SQL statement.
            /// </summary>
            public N_BETREFF_EXTDataTable()
            {
                TableName = "N_BETREFF_EXT";
                Columns.Add("ARP_BEREICH_BEZ", typeof(string));
                Columns.Add("ARP_BEREICH_ID", typeof(int));
                Columns.Add("ARP_ORDNER_BEZ", typeof(string));
                Columns.Add("ARP_ORDNER_ID", typeof(int));
                Columns.Add("ARP_REGISTER_BEZ", typeof(string));
                Columns.Add("ARP_REGISTER_ID", typeof(int));
                Columns.Add("BETREFF_EXT", typeof(string));
                Columns.Add("WI_BEZ", typeof(string));
                Columns.Add("FORMATREGEL", typeof(string));
                Columns.Add("DOKU_STATUS_BEZ", typeof(string));
                Columns.Add("ERLEDIGUNG_BEZ", typeof(string));
                Columns.Add("KENNTNIS_BEZ", typeof(string));
                Columns.Add("PRIO_BEZ", typeof(string));
                Columns.Add("MANDANT_BEZ", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            public int Count => Rows.Count;

            public N_BETREFF_EXTRow this[int index] => (N_BETREFF_EXTRow)Rows[index];

            public N_BETREFF_EXTRow NewN_BETREFF_EXTRow() => (N_BETREFF_EXTRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_BETREFF_EXTRow(builder);

            protected override Type GetRowType() => typeof(N_BETREFF_EXTRow);
        }

        public partial class N_BETREFF_EXTRow : DataRow
        {
            /// <summary>
            /// Rows of N_BETREFF_EXT are built here for NewRow and for loaded data alike.
            /// </summary>
            internal N_BETREFF_EXTRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Unlike most getters in the DataSet, this one returns null for DBNull instead of
            /// throwing, so callers can read it directly. A null result means the same as
            /// IsARP_BEREICH_BEZNull() returning true.
            /// </summary>
            public string ARP_BEREICH_BEZ
            {
                get
                {
                    if (IsNull("ARP_BEREICH_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["ARP_BEREICH_BEZ"];
                }
                set => this["ARP_BEREICH_BEZ"] = value;
            }

            public bool IsARP_BEREICH_BEZNull() => IsNull("ARP_BEREICH_BEZ");

            public void SetARP_BEREICH_BEZNull() => this["ARP_BEREICH_BEZ"] = DBNull.Value;

            /// <summary>
            /// The int ID getters in this table still throw on DBNull. Only the string getters here
            /// have a null fallback, and not all of them.
            /// </summary>
            public int ARP_BEREICH_ID
            {
                get
                {
                    if (IsNull("ARP_BEREICH_ID"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_BEREICH_ID' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (int)this["ARP_BEREICH_ID"];
                }
                set => this["ARP_BEREICH_ID"] = value;
            }

            public bool IsARP_BEREICH_IDNull() => IsNull("ARP_BEREICH_ID");

            public void SetARP_BEREICH_IDNull() => this["ARP_BEREICH_ID"] = DBNull.Value;

            /// <summary>
            /// Falls back to null on DBNull. Code that needs an empty string instead must convert
            /// the null itself.
            /// </summary>
            public string ARP_ORDNER_BEZ
            {
                get
                {
                    if (IsNull("ARP_ORDNER_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["ARP_ORDNER_BEZ"];
                }
                set => this["ARP_ORDNER_BEZ"] = value;
            }

            public bool IsARP_ORDNER_BEZNull() => IsNull("ARP_ORDNER_BEZ");

            public void SetARP_ORDNER_BEZNull() => this["ARP_ORDNER_BEZ"] = DBNull.Value;

            /// <summary>
            /// Throws on DBNull. For a row read from N_BETREFF_EXT, check IsARP_ORDNER_IDNull
            /// before reading.
            /// </summary>
            public int ARP_ORDNER_ID
            {
                get
                {
                    if (IsNull("ARP_ORDNER_ID"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_ORDNER_ID' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (int)this["ARP_ORDNER_ID"];
                }
                set => this["ARP_ORDNER_ID"] = value;
            }

            public bool IsARP_ORDNER_IDNull() => IsNull("ARP_ORDNER_ID");

            public void SetARP_ORDNER_IDNull() => this["ARP_ORDNER_ID"] = DBNull.Value;

            /// <summary>
            /// Returns null on DBNull, in the same way as ARP_BEREICH_BEZ and ARP_ORDNER_BEZ of
            /// this row.
            /// </summary>
            public string ARP_REGISTER_BEZ
            {
                get
                {
                    if (IsNull("ARP_REGISTER_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["ARP_REGISTER_BEZ"];
                }
                set => this["ARP_REGISTER_BEZ"] = value;
            }

            public bool IsARP_REGISTER_BEZNull() => IsNull("ARP_REGISTER_BEZ");

            public void SetARP_REGISTER_BEZNull() => this["ARP_REGISTER_BEZ"] = DBNull.Value;

            /// <summary>
            /// This is the last of the three int IDs in the row, and like the other two it throws
            /// StrongTypingException when the stored value is DBNull.
            /// </summary>
            public int ARP_REGISTER_ID
            {
                get
                {
                    if (IsNull("ARP_REGISTER_ID"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_REGISTER_ID' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (int)this["ARP_REGISTER_ID"];
                }
                set => this["ARP_REGISTER_ID"] = value;
            }

            public bool IsARP_REGISTER_IDNull() => IsNull("ARP_REGISTER_ID");

            public void SetARP_REGISTER_IDNull() => this["ARP_REGISTER_ID"] = DBNull.Value;

            /// <summary>
            /// BETREFF_EXT is the one non-system string column in this table whose getter throws on
            /// DBNull. The other ten descriptive string columns fall back to null.
            /// </summary>
            public string BETREFF_EXT
            {
                get
                {
                    if (IsNull("BETREFF_EXT"))
                    {
                        throw new StrongTypingException("The value for column 'BETREFF_EXT' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (string)this["BETREFF_EXT"];
                }
                set => this["BETREFF_EXT"] = value;
            }

            public bool IsBETREFF_EXTNull() => IsNull("BETREFF_EXT");

            public void SetBETREFF_EXTNull() => this["BETREFF_EXT"] = DBNull.Value;

            /// <summary>
            /// Returns null for DBNull, so a missing WI_BEZ does not stop code that reads every
            /// column of the row.
            /// </summary>
            public string WI_BEZ
            {
                get
                {
                    if (IsNull("WI_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["WI_BEZ"];
                }
                set => this["WI_BEZ"] = value;
            }

            public bool IsWI_BEZNull() => IsNull("WI_BEZ");

            public void SetWI_BEZNull() => this["WI_BEZ"] = DBNull.Value;

            /// <summary>
            /// Held as plain text. Nothing in this DataSet interprets or validates its content, and
            /// a DBNull reads as null.
            /// </summary>
            public string FORMATREGEL
            {
                get
                {
                    if (IsNull("FORMATREGEL"))
                    {
                        return null;
                    }

                    return (string)this["FORMATREGEL"];
                }
                set => this["FORMATREGEL"] = value;
            }

            public bool IsFORMATREGELNull() => IsNull("FORMATREGEL");

            public void SetFORMATREGELNull() => this["FORMATREGEL"] = DBNull.Value;

            /// <summary>
            /// Holds its own text values. It shares its name with the column in N_BO_DOKU_STATUS,
            /// but no relation ties the two, so the value is not checked against that table.
            /// </summary>
            public string DOKU_STATUS_BEZ
            {
                get
                {
                    if (IsNull("DOKU_STATUS_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["DOKU_STATUS_BEZ"];
                }
                set => this["DOKU_STATUS_BEZ"] = value;
            }

            public bool IsDOKU_STATUS_BEZNull() => IsNull("DOKU_STATUS_BEZ");

            public void SetDOKU_STATUS_BEZNull() => this["DOKU_STATUS_BEZ"] = DBNull.Value;

            /// <summary>
            /// Returns null on DBNull, like the other descriptive strings of this row.
            /// </summary>
            public string ERLEDIGUNG_BEZ
            {
                get
                {
                    if (IsNull("ERLEDIGUNG_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["ERLEDIGUNG_BEZ"];
                }
                set => this["ERLEDIGUNG_BEZ"] = value;
            }

            public bool IsERLEDIGUNG_BEZNull() => IsNull("ERLEDIGUNG_BEZ");

            public void SetERLEDIGUNG_BEZNull() => this["ERLEDIGUNG_BEZ"] = DBNull.Value;

            /// <summary>
            /// Returns null on DBNull. IsKENNTNIS_BEZNull gives the same answer as comparing the
            /// result with null.
            /// </summary>
            public string KENNTNIS_BEZ
            {
                get
                {
                    if (IsNull("KENNTNIS_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["KENNTNIS_BEZ"];
                }
                set => this["KENNTNIS_BEZ"] = value;
            }

            public bool IsKENNTNIS_BEZNull() => IsNull("KENNTNIS_BEZ");

            public void SetKENNTNIS_BEZNull() => this["KENNTNIS_BEZ"] = DBNull.Value;

            /// <summary>
            /// Shares its name with the column in N_BO_PRIORITAET but is held separately in each
            /// table. Here a DBNull reads as null, while there it throws.
            /// </summary>
            public string PRIO_BEZ
            {
                get
                {
                    if (IsNull("PRIO_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["PRIO_BEZ"];
                }
                set => this["PRIO_BEZ"] = value;
            }

            public bool IsPRIO_BEZNull() => IsNull("PRIO_BEZ");

            public void SetPRIO_BEZNull() => this["PRIO_BEZ"] = DBNull.Value;

            /// <summary>
            /// Shares its name with the column in N_MANDANT but is held separately in each table.
            /// Here a DBNull reads as null, while N_MANDANTRow throws for the same case.
            /// </summary>
            public string MANDANT_BEZ
            {
                get
                {
                    if (IsNull("MANDANT_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["MANDANT_BEZ"];
                }
                set => this["MANDANT_BEZ"] = value;
            }

            public bool IsMANDANT_BEZNull() => IsNull("MANDANT_BEZ");

            public void SetMANDANT_BEZNull() => this["MANDANT_BEZ"] = DBNull.Value;

            /// <summary>
            /// The system columns keep the throwing behaviour of the other tables. A row built with
            /// NewN_BETREFF_EXTRow and not yet given values throws when SYSINDEXSTATE is read.
            /// </summary>
            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (int)this["SYSINDEXSTATE"];
                }
                set => this["SYSINDEXSTATE"] = value;
            }

            public bool IsSYSINDEXSTATENull() => IsNull("SYSINDEXSTATE");

            public void SetSYSINDEXSTATENull() => this["SYSINDEXSTATE"] = DBNull.Value;

            public DateTime SYSTIMESTAMP
            {
                get
                {
                    if (IsNull("SYSTIMESTAMP"))
                    {
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (DateTime)this["SYSTIMESTAMP"];
                }
                set => this["SYSTIMESTAMP"] = value;
            }

            public bool IsSYSTIMESTAMPNull() => IsNull("SYSTIMESTAMP");

            public void SetSYSTIMESTAMPNull() => this["SYSTIMESTAMP"] = DBNull.Value;

            public string SYSMODIFYUSER
            {
                get
                {
                    if (IsNull("SYSMODIFYUSER"))
                    {
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (string)this["SYSMODIFYUSER"];
                }
                set => this["SYSMODIFYUSER"] = value;
            }

            public bool IsSYSMODIFYUSERNull() => IsNull("SYSMODIFYUSER");

            public void SetSYSMODIFYUSERNull() => this["SYSMODIFYUSER"] = DBNull.Value;

            /// <summary>
            /// This getter throws on DBNull. The adapter's Update and Delete use this column's
            /// value as their match key.
            /// </summary>
            public string SYSROWID
            {
                get
                {
                    if (IsNull("SYSROWID"))
                    {
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class N_BO_DOKU_STATUSDataTable : TypedTableBase<N_BO_DOKU_STATUSRow>
        {
            /// <summary>
            /// Creates six columns in the order of the SELECT in N_BO_DOKU_STATUSTableAdapter.Fill:
            /// an int ID, a string BEZ, and the four system columns.
            /// </summary>
            public N_BO_DOKU_STATUSDataTable()
            {
                TableName = "N_BO_DOKU_STATUS";
                Columns.Add("DOKU_STATUS_ID", typeof(int));
                Columns.Add("DOKU_STATUS_BEZ", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            public int Count => Rows.Count;

            public N_BO_DOKU_STATUSRow this[int index] => (N_BO_DOKU_STATUSRow)Rows[index];

            public N_BO_DOKU_STATUSRow NewN_BO_DOKU_STATUSRow() => (N_BO_DOKU_STATUSRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_BO_DOKU_STATUSRow(builder);

            protected override Type GetRowType() => typeof(N_BO_DOKU_STATUSRow);
        }

        public partial class N_BO_DOKU_STATUSRow : DataRow
        {
            internal N_BO_DOKU_STATUSRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Throws StrongTypingException on DBNull. IsDOKU_STATUS_IDNull tests the value without
            /// the exception.
            /// </summary>
            public int DOKU_STATUS_ID
            {
                get
                {
                    if (IsNull("DOKU_STATUS_ID"))
                    {
                        throw new StrongTypingException("The value for column 'DOKU_STATUS_ID' in table 'N_BO_DOKU_STATUS' is DBNull.");
                    }

                    return (int)this["DOKU_STATUS_ID"];
                }
                set => this["DOKU_STATUS_ID"] = value;
            }

            public bool IsDOKU_STATUS_IDNull() => IsNull("DOKU_STATUS_ID");

            public void SetDOKU_STATUS_IDNull() => this["DOKU_STATUS_ID"] = DBNull.Value;

            /// <summary>
            /// Throws on DBNull. The column of the same name in N_BETREFF_EXTRow returns null
            /// instead.
            /// </summary>
            public string DOKU_STATUS_BEZ
            {
                get
                {
                    if (IsNull("DOKU_STATUS_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'DOKU_STATUS_BEZ' in table 'N_BO_DOKU_STATUS' is DBNull.");
                    }

                    return (string)this["DOKU_STATUS_BEZ"];
                }
                set => this["DOKU_STATUS_BEZ"] = value;
            }

            public bool IsDOKU_STATUS_BEZNull() => IsNull("DOKU_STATUS_BEZ");

            public void SetDOKU_STATUS_BEZNull() => this["DOKU_STATUS_BEZ"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_BO_DOKU_STATUS' is DBNull.");
                    }

                    return (int)this["SYSINDEXSTATE"];
                }
                set => this["SYSINDEXSTATE"] = value;
            }

            public bool IsSYSINDEXSTATENull() => IsNull("SYSINDEXSTATE");

            public void SetSYSINDEXSTATENull() => this["SYSINDEXSTATE"] = DBNull.Value;

            public DateTime SYSTIMESTAMP
            {
                get
                {
                    if (IsNull("SYSTIMESTAMP"))
                    {
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_BO_DOKU_STATUS' is DBNull.");
                    }

                    return (DateTime)this["SYSTIMESTAMP"];
                }
                set => this["SYSTIMESTAMP"] = value;
            }

            public bool IsSYSTIMESTAMPNull() => IsNull("SYSTIMESTAMP");

            public void SetSYSTIMESTAMPNull() => this["SYSTIMESTAMP"] = DBNull.Value;

            public string SYSMODIFYUSER
            {
                get
                {
                    if (IsNull("SYSMODIFYUSER"))
                    {
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_BO_DOKU_STATUS' is DBNull.");
                    }

                    return (string)this["SYSMODIFYUSER"];
                }
                set => this["SYSMODIFYUSER"] = value;
            }

            public bool IsSYSMODIFYUSERNull() => IsNull("SYSMODIFYUSER");

            public void SetSYSMODIFYUSERNull() => this["SYSMODIFYUSER"] = DBNull.Value;

            public string SYSROWID
            {
                get
                {
                    if (IsNull("SYSROWID"))
                    {
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_BO_DOKU_STATUS' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class N_BO_PRIORITAETDataTable : TypedTableBase<N_BO_PRIORITAETRow>
        {
            /// <summary>
            /// Creates six columns in the order of the SELECT in N_BO_PRIORITAETTableAdapter.Fill,
            /// with the same layout as N_BO_DOKU_STATUS.
            /// </summary>
            public N_BO_PRIORITAETDataTable()
            {
                TableName = "N_BO_PRIORITAET";
                Columns.Add("PRIO_ID", typeof(int));
                Columns.Add("PRIO_BEZ", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            public int Count => Rows.Count;

            public N_BO_PRIORITAETRow this[int index] => (N_BO_PRIORITAETRow)Rows[index];

            public N_BO_PRIORITAETRow NewN_BO_PRIORITAETRow() => (N_BO_PRIORITAETRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_BO_PRIORITAETRow(builder);

            protected override Type GetRowType() => typeof(N_BO_PRIORITAETRow);
        }

        public partial class N_BO_PRIORITAETRow : DataRow
        {
            internal N_BO_PRIORITAETRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Throws on DBNull, as every int getter in this DataSet does.
            /// </summary>
            public int PRIO_ID
            {
                get
                {
                    if (IsNull("PRIO_ID"))
                    {
                        throw new StrongTypingException("The value for column 'PRIO_ID' in table 'N_BO_PRIORITAET' is DBNull.");
                    }

                    return (int)this["PRIO_ID"];
                }
                set => this["PRIO_ID"] = value;
            }

            public bool IsPRIO_IDNull() => IsNull("PRIO_ID");

            public void SetPRIO_IDNull() => this["PRIO_ID"] = DBNull.Value;

            /// <summary>
            /// Throws StrongTypingException on DBNull, whereas PRIO_BEZ in N_BETREFF_EXTRow returns
            /// null.
            /// </summary>
            public string PRIO_BEZ
            {
                get
                {
                    if (IsNull("PRIO_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'PRIO_BEZ' in table 'N_BO_PRIORITAET' is DBNull.");
                    }

                    return (string)this["PRIO_BEZ"];
                }
                set => this["PRIO_BEZ"] = value;
            }

            public bool IsPRIO_BEZNull() => IsNull("PRIO_BEZ");

            public void SetPRIO_BEZNull() => this["PRIO_BEZ"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_BO_PRIORITAET' is DBNull.");
                    }

                    return (int)this["SYSINDEXSTATE"];
                }
                set => this["SYSINDEXSTATE"] = value;
            }

            public bool IsSYSINDEXSTATENull() => IsNull("SYSINDEXSTATE");

            public void SetSYSINDEXSTATENull() => this["SYSINDEXSTATE"] = DBNull.Value;

            public DateTime SYSTIMESTAMP
            {
                get
                {
                    if (IsNull("SYSTIMESTAMP"))
                    {
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_BO_PRIORITAET' is DBNull.");
                    }

                    return (DateTime)this["SYSTIMESTAMP"];
                }
                set => this["SYSTIMESTAMP"] = value;
            }

            public bool IsSYSTIMESTAMPNull() => IsNull("SYSTIMESTAMP");

            public void SetSYSTIMESTAMPNull() => this["SYSTIMESTAMP"] = DBNull.Value;

            public string SYSMODIFYUSER
            {
                get
                {
                    if (IsNull("SYSMODIFYUSER"))
                    {
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_BO_PRIORITAET' is DBNull.");
                    }

                    return (string)this["SYSMODIFYUSER"];
                }
                set => this["SYSMODIFYUSER"] = value;
            }

            public bool IsSYSMODIFYUSERNull() => IsNull("SYSMODIFYUSER");

            public void SetSYSMODIFYUSERNull() => this["SYSMODIFYUSER"] = DBNull.Value;

            public string SYSROWID
            {
                get
                {
                    if (IsNull("SYSROWID"))
                    {
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_BO_PRIORITAET' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class N_MANDANTDataTable : TypedTableBase<N_MANDANTRow>
        {
            /// <summary>
            /// Creates six columns in the order of the SELECT in N_MANDANTTableAdapter.Fill.
            /// </summary>
            public N_MANDANTDataTable()
            {
                TableName = "N_MANDANT";
                // MANDANT_ID is the only ID column in the DataSet typed string rather than int.
                // The getter below casts to string, so code that compares it with the int IDs of
                // other tables needs a conversion.
                Columns.Add("MANDANT_ID", typeof(string));
                Columns.Add("MANDANT_BEZ", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            public int Count => Rows.Count;

            public N_MANDANTRow this[int index] => (N_MANDANTRow)Rows[index];

            public N_MANDANTRow NewN_MANDANTRow() => (N_MANDANTRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_MANDANTRow(builder);

            protected override Type GetRowType() => typeof(N_MANDANTRow);
        }

        public partial class N_MANDANTRow : DataRow
        {
            internal N_MANDANTRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Throws on DBNull even though the value is a string, unlike the string getters of
            /// N_BETREFF_EXTRow.
            /// </summary>
            public string MANDANT_ID
            {
                get
                {
                    if (IsNull("MANDANT_ID"))
                    {
                        throw new StrongTypingException("The value for column 'MANDANT_ID' in table 'N_MANDANT' is DBNull.");
                    }

                    return (string)this["MANDANT_ID"];
                }
                set => this["MANDANT_ID"] = value;
            }

            public bool IsMANDANT_IDNull() => IsNull("MANDANT_ID");

            public void SetMANDANT_IDNull() => this["MANDANT_ID"] = DBNull.Value;

            /// <summary>
            /// Throws StrongTypingException on DBNull. Test IsMANDANT_BEZNull first when a record
            /// may lack a BEZ value.
            /// </summary>
            public string MANDANT_BEZ
            {
                get
                {
                    if (IsNull("MANDANT_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'MANDANT_BEZ' in table 'N_MANDANT' is DBNull.");
                    }

                    return (string)this["MANDANT_BEZ"];
                }
                set => this["MANDANT_BEZ"] = value;
            }

            public bool IsMANDANT_BEZNull() => IsNull("MANDANT_BEZ");

            public void SetMANDANT_BEZNull() => this["MANDANT_BEZ"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_MANDANT' is DBNull.");
                    }

                    return (int)this["SYSINDEXSTATE"];
                }
                set => this["SYSINDEXSTATE"] = value;
            }

            public bool IsSYSINDEXSTATENull() => IsNull("SYSINDEXSTATE");

            public void SetSYSINDEXSTATENull() => this["SYSINDEXSTATE"] = DBNull.Value;

            public DateTime SYSTIMESTAMP
            {
                get
                {
                    if (IsNull("SYSTIMESTAMP"))
                    {
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_MANDANT' is DBNull.");
                    }

                    return (DateTime)this["SYSTIMESTAMP"];
                }
                set => this["SYSTIMESTAMP"] = value;
            }

            public bool IsSYSTIMESTAMPNull() => IsNull("SYSTIMESTAMP");

            public void SetSYSTIMESTAMPNull() => this["SYSTIMESTAMP"] = DBNull.Value;

            public string SYSMODIFYUSER
            {
                get
                {
                    if (IsNull("SYSMODIFYUSER"))
                    {
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_MANDANT' is DBNull.");
                    }

                    return (string)this["SYSMODIFYUSER"];
                }
                set => this["SYSMODIFYUSER"] = value;
            }

            public bool IsSYSMODIFYUSERNull() => IsNull("SYSMODIFYUSER");

            public void SetSYSMODIFYUSERNull() => this["SYSMODIFYUSER"] = DBNull.Value;

            public string SYSROWID
            {
                get
                {
                    if (IsNull("SYSROWID"))
                    {
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_MANDANT' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

    }
}

namespace PeldeRel.Configuration.Data.Database.DataSetBoDmsTableAdapters
{
    public partial class N_ARP_BEREICHTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Hands this table and the SELECT text to FillTable and returns its int result. The SELECT
        /// has no WHERE or ORDER BY, so it asks for every row of N_ARP_BEREICH, and row order is
        /// whatever the database returns.
        /// </summary>
        public virtual int Fill(DataSetBoDms.N_ARP_BEREICHDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ARP_BEREICH_ID, ARP_BEREICH_ACL, ARP_BEREICH_BEZ, ARP_BEREICH_BEZ_DMS, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_ARP_BEREICH");
        }
    }

    public partial class N_ARP_ORDNERTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects the nine columns that N_ARP_ORDNERDataTable declares, under the same names and
        /// in the same order, with no filter.
        /// </summary>
        public virtual int Fill(DataSetBoDms.N_ARP_ORDNERDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ARP_ORDNER_ID, ARP_ORDNER_ACL, ARP_ORDNER_BEZ, ARP_BEREICH_LINK, ARP_BEREICH_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_ARP_ORDNER");
        }
    }

    public partial class N_ARP_REGISTERTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects all rows of N_ARP_REGISTER. The column list matches N_ARP_REGISTERDataTable name
        /// for name.
        /// </summary>
        public virtual int Fill(DataSetBoDms.N_ARP_REGISTERDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ARP_REGISTER_ID, ARP_REGISTER_ACL, ARP_REGISTER_BEZ, ARP_ORDNER_LINK, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_ARP_REGISTER");
        }
    }

    public partial class N_BETREFF_EXTTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects the eighteen columns of N_BETREFF_EXTDataTable in table order. This is the only
        /// adapter in the file that also writes.
        /// </summary>
        public virtual int Fill(DataSetBoDms.N_BETREFF_EXTDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ARP_BEREICH_BEZ, ARP_BEREICH_ID, ARP_ORDNER_BEZ, ARP_ORDNER_ID, ARP_REGISTER_BEZ, ARP_REGISTER_ID, BETREFF_EXT, WI_BEZ, FORMATREGEL, DOKU_STATUS_BEZ, ERLEDIGUNG_BEZ, KENNTNIS_BEZ, PRIO_BEZ, MANDANT_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_BETREFF_EXT");
        }

        public virtual int Delete(object original_sysrowid)
        {
            return Execute("DELETE FROM N_BETREFF_EXT WHERE SYSROWID = @p0", original_sysrowid);
        }

        /// <summary>
        /// Takes eighteen values, one per placeholder. The parameter list follows the INSERT column
        /// list, where ARP_ORDNER_ID comes before ARP_ORDNER_BEZ, unlike the DataTable, the SELECT
        /// and Update. Since the INSERT names SYSROWID, its value comes from the caller.
        /// </summary>
        public virtual int Insert(object arp_bereich_bez, object arp_bereich_id, object arp_ordner_id, object arp_ordner_bez, object arp_register_bez, object arp_register_id, object betreff_ext, object sysindexstate, object sysmodifyuser, object systimestamp, object wi_bez, object formatregel, object sysrowid, object doku_status_bez, object erledigung_bez, object kenntnis_bez, object prio_bez, object mandant_bez)
        {
            // The values are listed in placeholder order: arp_bereich_bez for @p0, arp_ordner_id
            // for @p2, sysrowid for @p12, and mandant_bez for @p17. Every parameter is object, so
            // swapping two arguments at a call site compiles and puts each value in the other's
            // column.
            return Execute("INSERT INTO N_BETREFF_EXT (ARP_BEREICH_BEZ, ARP_BEREICH_ID, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_BEZ, ARP_REGISTER_ID, BETREFF_EXT, SYSINDEXSTATE, SYSMODIFYUSER, SYSTIMESTAMP, WI_BEZ, FORMATREGEL, SYSROWID, DOKU_STATUS_BEZ, ERLEDIGUNG_BEZ, KENNTNIS_BEZ, PRIO_BEZ, MANDANT_BEZ) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17)", arp_bereich_bez, arp_bereich_id, arp_ordner_id, arp_ordner_bez, arp_register_bez, arp_register_id, betreff_ext, sysindexstate, sysmodifyuser, systimestamp, wi_bez, formatregel, sysrowid, doku_status_bez, erledigung_bez, kenntnis_bez, prio_bez, mandant_bez);
        }

        /// <summary>
        /// Sets seventeen columns and matches the row by original_sysrowid, the last of the
        /// eighteen arguments. SYSROWID is not in the SET list, so the key of the matched row stays
        /// as it was.
        /// </summary>
        public virtual int Update(object arp_bereich_bez, object arp_bereich_id, object arp_ordner_bez, object arp_ordner_id, object arp_register_bez, object arp_register_id, object betreff_ext, object sysindexstate, object sysmodifyuser, object systimestamp, object wi_bez, object formatregel, object doku_status_bez, object erledigung_bez, object kenntnis_bez, object prio_bez, object mandant_bez, object original_sysrowid)
        {
            // As in Insert, the argument order must stay in step with @p0 to @p17. Here
            // ARP_ORDNER_BEZ (@p2) comes before ARP_ORDNER_ID (@p3), the reverse of Insert, and
            // original_sysrowid fills the WHERE placeholder @p17.
            return Execute("UPDATE N_BETREFF_EXT SET ARP_BEREICH_BEZ = @p0, ARP_BEREICH_ID = @p1, ARP_ORDNER_BEZ = @p2, ARP_ORDNER_ID = @p3, ARP_REGISTER_BEZ = @p4, ARP_REGISTER_ID = @p5, BETREFF_EXT = @p6, SYSINDEXSTATE = @p7, SYSMODIFYUSER = @p8, SYSTIMESTAMP = @p9, WI_BEZ = @p10, FORMATREGEL = @p11, DOKU_STATUS_BEZ = @p12, ERLEDIGUNG_BEZ = @p13, KENNTNIS_BEZ = @p14, PRIO_BEZ = @p15, MANDANT_BEZ = @p16 WHERE SYSROWID = @p17", arp_bereich_bez, arp_bereich_id, arp_ordner_bez, arp_ordner_id, arp_register_bez, arp_register_id, betreff_ext, sysindexstate, sysmodifyuser, systimestamp, wi_bez, formatregel, doku_status_bez, erledigung_bez, kenntnis_bez, prio_bez, mandant_bez, original_sysrowid);
        }
    }

    public partial class N_BO_DOKU_STATUSTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every row of N_BO_DOKU_STATUS with the six columns its DataTable declares, and
        /// returns FillTable's result.
        /// </summary>
        public virtual int Fill(DataSetBoDms.N_BO_DOKU_STATUSDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT DOKU_STATUS_ID, DOKU_STATUS_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_BO_DOKU_STATUS");
        }
    }

    public partial class N_BO_PRIORITAETTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every row of N_BO_PRIORITAET in table column order, with no filter or sort.
        /// </summary>
        public virtual int Fill(DataSetBoDms.N_BO_PRIORITAETDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT PRIO_ID, PRIO_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_BO_PRIORITAET");
        }
    }

    public partial class N_MANDANTTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every row of N_MANDANT. MANDANT_ID arrives in a column typed string, unlike the
        /// int IDs filled by the other adapters.
        /// </summary>
        public virtual int Fill(DataSetBoDms.N_MANDANTDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT MANDANT_ID, MANDANT_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_MANDANT");
        }
    }

}
