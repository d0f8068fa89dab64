// Typed DataSet DataSetDms of the configuration tool's data layer: the tables, rows and columns the services use,
// and one table adapter per table that runs its SQL with parameters against the connection it is given.
using System;
using System.Data;

namespace PeldeRel.Configuration.Data.Database
{
    public partial class DataSetDms : DataSet
    {
        /// <summary>
        /// Builds the DataSet with all nineteen typed tables, each one empty. The typed properties
        /// below find each table again by name, so the string a property passes to Tables[...] must
        /// equal the TableName set in that table's constructor. Renaming only one side leaves the
        /// property without its table.
        /// </summary>
        public DataSetDms()
        {
            // DataSetName is the name the DataSet reports about itself, for example as the root
            // element when it is written as XML. The tables inside do not depend on it.
            DataSetName = "DataSetDms";
            // Tables are added in this order, which is also their index order in Tables. No
            // relations or constraints are set up here, so link columns such as ARP_BEREICH_LINK
            // or ARP_ORDNER_LINK are not checked against the tables they point to while the data
            // is in memory.
            Tables.Add(new N_ARP_BEREICHDataTable());
            Tables.Add(new N_ARP_ORDNERDataTable());
            Tables.Add(new N_ARP_REGISTERDataTable());
            Tables.Add(new N_DOKU_STATUSDataTable());
            Tables.Add(new N_BELEG_STATUSDataTable());
            Tables.Add(new N_BETREFF_EXTDataTable());
            // I_ARCHIV and I_BELEG are read only through filtered FillBy queries. Their adapters
            // below have no statement that writes to either database table.
            Tables.Add(new I_ARCHIVDataTable());
            Tables.Add(new I_BELEGDataTable());
            // Filter, K_STEMPEL, K_STEMPEL_ZUORDNUNG, SYS_TORDEREL, XSACL, XSGRP and
            // u_dms_eigenschaften have no SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER or SYSROWID
            // columns, unlike the other tables added here.
            Tables.Add(new FilterDataTable());
            // K_STEMPEL is followed directly by K_STEMPEL_ZUORDNUNG. The adapter query
            // FillByUserId joins the two database tables through STEMPEL_ID.
            Tables.Add(new K_STEMPELDataTable());
            Tables.Add(new K_STEMPEL_ZUORDNUNGDataTable());
            Tables.Add(new N_ABS_EMPFDataTable());
            Tables.Add(new N_PE_DOKUARTDataTable());
            Tables.Add(new N_PA_DOKUARTDataTable());
            // SYS_TORDEREL holds a single string column. Its adapter in this document only writes
            // DB_VERSION to the database and never fills this table.
            Tables.Add(new SYS_TORDERELDataTable());
            Tables.Add(new XSACLDataTable());
            Tables.Add(new XSGRPDataTable());
            // The DataSet calls this table XSUSR_Schema, while its adapter reads the database
            // table XSUSR_SCHEMA. The in-memory name only has to match the property below, not the
            // SQL text.
            Tables.Add(new XSUSR_SchemaDataTable());
            // u_dms_eigenschaften holds pairs of strings in eigenschaft and wert. Its adapter
            // reads, inserts and updates rows by the eigenschaft value.
            Tables.Add(new u_dms_eigenschaftenDataTable());
        }

        /// <summary>
        /// Each typed property looks its table up by name on every call and casts it. The object
        /// returned is the instance added in the constructor, so rows added through it belong to
        /// this DataSet.
        /// </summary>
        public N_ARP_BEREICHDataTable N_ARP_BEREICH => (N_ARP_BEREICHDataTable)Tables["N_ARP_BEREICH"];

        public N_ARP_ORDNERDataTable N_ARP_ORDNER => (N_ARP_ORDNERDataTable)Tables["N_ARP_ORDNER"];

        public N_ARP_REGISTERDataTable N_ARP_REGISTER => (N_ARP_REGISTERDataTable)Tables["N_ARP_REGISTER"];

        public N_DOKU_STATUSDataTable N_DOKU_STATUS => (N_DOKU_STATUSDataTable)Tables["N_DOKU_STATUS"];

        public N_BELEG_STATUSDataTable N_BELEG_STATUS => (N_BELEG_STATUSDataTable)Tables["N_BELEG_STATUS"];

        /// <summary>
        /// N_BETREFF_EXT is the only table here whose row class returns null for some empty string
        /// columns instead of throwing. See the getters of N_BETREFF_EXTRow.
        /// </summary>
        public N_BETREFF_EXTDataTable N_BETREFF_EXT => (N_BETREFF_EXTDataTable)Tables["N_BETREFF_EXT"];

        /// <summary>
        /// Every query the I_ARCHIV adapter offers selects only part of the database table: rows
        /// filtered by ARP_BEREICH, ARP_ORDNER or ARP_REGISTER with both ID and BEZ, or by
        /// DOKU_STATUS.
        /// </summary>
        public I_ARCHIVDataTable I_ARCHIV => (I_ARCHIVDataTable)Tables["I_ARCHIV"];

        public I_BELEGDataTable I_BELEG => (I_BELEGDataTable)Tables["I_BELEG"];

        /// <summary>
        /// Filter rows come from a query that filters on the database columns spalte and wert. This
        /// typed table does not hold either column.
        /// </summary>
        public FilterDataTable Filter => (FilterDataTable)Tables["Filter"];

        /// <summary>
        /// K_STEMPEL is the only table whose adapter passes STEMPEL_ID, rather than SYSROWID, as
        /// the key column name to UpdateRows.
        /// </summary>
        public K_STEMPELDataTable K_STEMPEL => (K_STEMPELDataTable)Tables["K_STEMPEL"];

        public K_STEMPEL_ZUORDNUNGDataTable K_STEMPEL_ZUORDNUNG => (K_STEMPEL_ZUORDNUNGDataTable)Tables["K_STEMPEL_ZUORDNUNG"];

        public N_ABS_EMPFDataTable N_ABS_EMPF => (N_ABS_EMPFDataTable)Tables["N_ABS_EMPF"];

        public N_PE_DOKUARTDataTable N_PE_DOKUART => (N_PE_DOKUARTDataTable)Tables["N_PE_DOKUART"];

        public N_PA_DOKUARTDataTable N_PA_DOKUART => (N_PA_DOKUARTDataTable)Tables["N_PA_DOKUART"];

        /// <summary>
        /// The SYS_TORDEREL adapter shown here has no Fill, so this table stays empty unless rows
        /// are added to it another way.
        /// </summary>
        public SYS_TORDERELDataTable SYS_TORDEREL => (SYS_TORDERELDataTable)Tables["SYS_TORDEREL"];

        public XSACLDataTable XSACL => (XSACLDataTable)Tables["XSACL"];

        public XSGRPDataTable XSGRP => (XSGRPDataTable)Tables["XSGRP"];

        public XSUSR_SchemaDataTable XSUSR_Schema => (XSUSR_SchemaDataTable)Tables["XSUSR_Schema"];

        public u_dms_eigenschaftenDataTable u_dms_eigenschaften => (u_dms_eigenschaftenDataTable)Tables["u_dms_eigenschaften"];

        public partial class N_ARP_BEREICHDataTable : TypedTableBase<N_ARP_BEREICHRow>
        {
            /// <summary>
            /// Columns are added in the order of the adapter's SELECT list. Each allows DBNull, and
            /// none is marked unique or as primary key, so the in-memory table accepts two rows
            /// with the same ARP_BEREICH_ID or SYSROWID.
            /// </summary>
            public N_ARP_BEREICHDataTable()
            {
                // TableName must stay N_ARP_BEREICH, because the DataSet property finds this table
                // by that name.
                TableName = "N_ARP_BEREICH";
                // The column names added here are the exact strings that every typed property and
                // IsNull check in N_ARP_BEREICHRow uses. A column renamed here must be renamed
                // there too.
                Columns.Add("ARP_BEREICH_ID", typeof(int));
                Columns.Add("ARP_BEREICH_ACL", typeof(string));
                Columns.Add("ARP_BEREICH_BEZ", typeof(string));
                Columns.Add("ARP_BEREICH_BEZ_DMS", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                // Values stored in SYSTIMESTAMP are held as DateTime. That is what lets the row
                // getter cast the value without any conversion of its own.
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                // SYSROWID is a string here. The adapter's single-row Update and Delete statements
                // use it, and only it, to find the database row.
                Columns.Add("SYSROWID", typeof(string));
            }

            /// <summary>
            /// Counts every entry in Rows, including rows marked Deleted that have not been
            /// accepted yet. It can therefore exceed the number of live rows. Example: fill three
            /// rows and delete one; Count stays 3 until AcceptChanges removes the deleted row.
            /// </summary>
            public int Count => Rows.Count;

            /// <summary>
            /// Casts Rows[index]. An index below 0, or at Count or above, throws
            /// IndexOutOfRangeException. A Deleted row is still returned, and its typed getters
            /// throw when they read its current values.
            /// </summary>
            public N_ARP_BEREICHRow this[int index] => (N_ARP_BEREICHRow)Rows[index];

            /// <summary>
            /// Returns a detached row whose columns all hold DBNull, since no defaults are set. It
            /// must be added with Rows.Add before it counts, or before the adapter's
            /// Update(DataTable) can select it as Added.
            /// </summary>
            public N_ARP_BEREICHRow NewN_ARP_BEREICHRow() => (N_ARP_BEREICHRow)NewRow();

            /// <summary>
            /// DataTable calls this for every row it creates, including rows created while loading.
            /// So every row of this table is an N_ARP_BEREICHRow, and the casts in the indexer and
            /// in NewN_ARP_BEREICHRow always hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_ARP_BEREICHRow(builder);

            /// <summary>
            /// Gives DataTable the row type for the arrays it builds, such as the array Select
            /// returns in the adapter's Update(DataTable).
            /// </summary>
            protected override Type GetRowType() => typeof(N_ARP_BEREICHRow);
        }

        public partial class N_ARP_BEREICHRow : DataRow
        {
            /// <summary>
            /// The constructor is internal and needs the builder the table supplies, so rows are
            /// created only through the table's NewRowFromBuilder.
            /// </summary>
            internal N_ARP_BEREICHRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Reads the current value. DBNull raises StrongTypingException instead of giving a
            /// default, so callers test IsARP_BEREICH_IDNull first. Example: a new row from
            /// NewN_ARP_BEREICHRow holds DBNull in every column, so reading this before assigning
            /// it throws.
            /// </summary>
            public int ARP_BEREICH_ID
            {
                get
                {
                    if (IsNull("ARP_BEREICH_ID"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_BEREICH_ID' in table 'N_ARP_BEREICH' is DBNull.");
                    }

                    // The cast is an unboxing that works only because the column type is int. The
                    // column's type and this cast must change together.
                    return (int)this["ARP_BEREICH_ID"];
                }
                // Writing through the indexer turns an Unchanged row into Modified. Modified is
                // one of the states the adapter's Update(DataTable) selects.
                set => this["ARP_BEREICH_ID"] = value;
            }

            /// <summary>
            /// True when the current value is DBNull. Call it before the getter whenever the column
            /// may be empty.
            /// </summary>
            public bool IsARP_BEREICH_IDNull() => IsNull("ARP_BEREICH_ID");

            /// <summary>
            /// Stores DBNull.Value, the marker DataRow uses for an empty cell. After this call, the
            /// ARP_BEREICH_ID getter throws until a number is assigned again.
            /// </summary>
            public void SetARP_BEREICH_IDNull() => this["ARP_BEREICH_ID"] = DBNull.Value;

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

            /// <summary>
            /// ARP_BEREICH_BEZ is written by Insert. It is not in the SET list of the adapter's
            /// five-argument Update, so that statement leaves the database value unchanged.
            /// </summary>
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
            /// SYSINDEXSTATE is written by Insert only. The five-argument Update does not set it.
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
            /// Nothing in this DataSet fills SYSTIMESTAMP automatically. The caller passes it to
            /// Insert and Update like any other value.
            /// </summary>
            public DateTime SYSTIMESTAMP
            {
                get
                {
                    if (IsNull("SYSTIMESTAMP"))
                    {
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_ARP_BEREICH' is DBNull.");
                    }

                    // Unboxes to DateTime, which works only because the column was declared with
                    // typeof(DateTime).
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
            /// SYSROWID identifies the database row for the adapter's single-row Update and Delete,
            /// which receive it as original_sysrowid. Passing a changed value points those
            /// statements at whatever row holds the new value.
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

            /// <summary>
            /// If an empty SYSROWID reaches a WHERE SYSROWID clause as NULL, the SQL comparison is
            /// never true, so no database row is changed or deleted.
            /// </summary>
            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class N_ARP_ORDNERDataTable : TypedTableBase<N_ARP_ORDNERRow>
        {
            /// <summary>
            /// Follows the same pattern as N_ARP_BEREICH, with two extra columns: ARP_BEREICH_LINK
            /// and ARP_BEREICH_BEZ, kept on every row of this table. Nothing here checks that they
            /// match a row of N_ARP_BEREICH.
            /// </summary>
            public N_ARP_ORDNERDataTable()
            {
                TableName = "N_ARP_ORDNER";
                Columns.Add("ARP_ORDNER_ID", typeof(int));
                Columns.Add("ARP_ORDNER_ACL", typeof(string));
                Columns.Add("ARP_ORDNER_BEZ", typeof(string));
                // ARP_BEREICH_LINK is an int, while the ARP_BEREICH_BEZ next to it is a string.
                // The adapter's seven-argument Update writes both in one statement.
                Columns.Add("ARP_BEREICH_LINK", typeof(int));
                // This ARP_BEREICH_BEZ is a separate copy on each row. No statement shown here
                // refreshes it when the matching N_ARP_BEREICH row changes.
                Columns.Add("ARP_BEREICH_BEZ", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            /// <summary>
            /// Includes Deleted rows that have not been accepted yet, as in the other tables.
            /// </summary>
            public int Count => Rows.Count;

            /// <summary>
            /// Throws IndexOutOfRangeException outside 0 to Count-1. The cast holds because
            /// NewRowFromBuilder only builds N_ARP_ORDNERRow.
            /// </summary>
            public N_ARP_ORDNERRow this[int index] => (N_ARP_ORDNERRow)Rows[index];

            /// <summary>
            /// The new row is detached until Rows.Add is called, and every column starts as DBNull.
            /// </summary>
            public N_ARP_ORDNERRow NewN_ARP_ORDNERRow() => (N_ARP_ORDNERRow)NewRow();

            /// <summary>
            /// DataTable calls this for each row it creates, so all rows of this table are
            /// N_ARP_ORDNERRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_ARP_ORDNERRow(builder);

            /// <summary>
            /// Lets the arrays returned by Select be typed as N_ARP_ORDNERRow.
            /// </summary>
            protected override Type GetRowType() => typeof(N_ARP_ORDNERRow);
        }

        public partial class N_ARP_ORDNERRow : DataRow
        {
            /// <summary>
            /// Created only through the table's NewRowFromBuilder.
            /// </summary>
            internal N_ARP_ORDNERRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Throws StrongTypingException on DBNull. ARP_ORDNER_ID is written by Insert but not
            /// by the seven-argument Update, which finds its row by SYSROWID.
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
            /// ARP_BEREICH_LINK throws on DBNull like the other int getters, so a row without a
            /// link must be tested with IsARP_BEREICH_LINKNull before reading.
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
            /// Both Insert and Update of this table's adapter write this copy of ARP_BEREICH_BEZ.
            /// Its getter throws on DBNull, unlike the getter of the same name in N_BETREFF_EXTRow.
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

            /// <summary>
            /// SYSROWID is the only match condition of this adapter's Update and Delete, as the
            /// last parameter of each.
            /// </summary>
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
            /// Same shape as N_ARP_BEREICH, plus ARP_ORDNER_LINK, an int. No relation ties that
            /// column to N_ARP_ORDNER while the data is in memory.
            /// </summary>
            public N_ARP_REGISTERDataTable()
            {
                TableName = "N_ARP_REGISTER";
                Columns.Add("ARP_REGISTER_ID", typeof(int));
                Columns.Add("ARP_REGISTER_ACL", typeof(string));
                Columns.Add("ARP_REGISTER_BEZ", typeof(string));
                // ARP_ORDNER_LINK sits between ARP_REGISTER_BEZ and the SYS columns, which is the
                // same position it has in the adapter's SELECT list.
                Columns.Add("ARP_ORDNER_LINK", typeof(int));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            /// <summary>
            /// Includes Deleted rows that have not been accepted yet.
            /// </summary>
            public int Count => Rows.Count;

            /// <summary>
            /// Throws IndexOutOfRangeException outside 0 to Count-1.
            /// </summary>
            public N_ARP_REGISTERRow this[int index] => (N_ARP_REGISTERRow)Rows[index];

            /// <summary>
            /// The new row is detached and all of its columns are DBNull until they are set.
            /// </summary>
            public N_ARP_REGISTERRow NewN_ARP_REGISTERRow() => (N_ARP_REGISTERRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_ARP_REGISTERRow(builder);

            protected override Type GetRowType() => typeof(N_ARP_REGISTERRow);
        }

        public partial class N_ARP_REGISTERRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal N_ARP_REGISTERRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Throws on DBNull. The six-argument Update does not change ARP_REGISTER_ID.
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

            /// <summary>
            /// SYSINDEXSTATE is written by Insert only.
            /// </summary>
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

        public partial class N_DOKU_STATUSDataTable : TypedTableBase<N_DOKU_STATUSRow>
        {
            /// <summary>
            /// Eleven columns in the order of the adapter's SELECT. DOKU_STATUS_NICHTEDITIERBAR,
            /// DOKU_STATUS_KONTEXT, DOKU_STATUS_KOLI and DOKU_STATUS_STANDARD are held as strings,
            /// not as bool.
            /// </summary>
            public N_DOKU_STATUSDataTable()
            {
                TableName = "N_DOKU_STATUS";
                Columns.Add("DOKU_STATUS_ID", typeof(int));
                Columns.Add("DOKU_STATUS_BEZ", typeof(string));
                Columns.Add("DOKU_STATUS_NICHTEDITIERBAR", typeof(string));
                Columns.Add("DOKU_STATUS_KONTEXT", typeof(string));
                Columns.Add("DOKU_STATUS_KOLI", typeof(string));
                Columns.Add("DOKU_STATUS_STANDARD", typeof(string));
                // DOKU_STATUS_REIHENFOLGE is the column the adapter's Fill sorts by, so that query
                // returns rows in ascending order of it.
                Columns.Add("DOKU_STATUS_REIHENFOLGE", typeof(int));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            /// <summary>
            /// Includes Deleted rows that have not been accepted yet.
            /// </summary>
            public int Count => Rows.Count;

            public N_DOKU_STATUSRow this[int index] => (N_DOKU_STATUSRow)Rows[index];

            /// <summary>
            /// The new row is detached until Rows.Add is called, with DBNull in every column.
            /// </summary>
            public N_DOKU_STATUSRow NewN_DOKU_STATUSRow() => (N_DOKU_STATUSRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_DOKU_STATUSRow(builder);

            protected override Type GetRowType() => typeof(N_DOKU_STATUSRow);
        }

        public partial class N_DOKU_STATUSRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal N_DOKU_STATUSRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// DOKU_STATUS_ID is one of the two values the adapter's Delete matches, together with
            /// DOKU_STATUS_BEZ.
            /// </summary>
            public int DOKU_STATUS_ID
            {
                get
                {
                    if (IsNull("DOKU_STATUS_ID"))
                    {
                        throw new StrongTypingException("The value for column 'DOKU_STATUS_ID' in table 'N_DOKU_STATUS' is DBNull.");
                    }

                    return (int)this["DOKU_STATUS_ID"];
                }
                set => this["DOKU_STATUS_ID"] = value;
            }

            public bool IsDOKU_STATUS_IDNull() => IsNull("DOKU_STATUS_ID");

            public void SetDOKU_STATUS_IDNull() => this["DOKU_STATUS_ID"] = DBNull.Value;

            /// <summary>
            /// DOKU_STATUS_BEZ is the value ExistEntry filters on, and the second condition of
            /// Delete. If it has changed in the database since the row was read, a Delete with the
            /// old pair removes nothing.
            /// </summary>
            public string DOKU_STATUS_BEZ
            {
                get
                {
                    if (IsNull("DOKU_STATUS_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'DOKU_STATUS_BEZ' in table 'N_DOKU_STATUS' is DBNull.");
                    }

                    return (string)this["DOKU_STATUS_BEZ"];
                }
                set => this["DOKU_STATUS_BEZ"] = value;
            }

            public bool IsDOKU_STATUS_BEZNull() => IsNull("DOKU_STATUS_BEZ");

            public void SetDOKU_STATUS_BEZNull() => this["DOKU_STATUS_BEZ"] = DBNull.Value;

            /// <summary>
            /// Like every getter in this table, this one throws StrongTypingException on DBNull. It
            /// returns the text exactly as stored.
            /// </summary>
            public string DOKU_STATUS_NICHTEDITIERBAR
            {
                get
                {
                    if (IsNull("DOKU_STATUS_NICHTEDITIERBAR"))
                    {
                        throw new StrongTypingException("The value for column 'DOKU_STATUS_NICHTEDITIERBAR' in table 'N_DOKU_STATUS' is DBNull.");
                    }

                    return (string)this["DOKU_STATUS_NICHTEDITIERBAR"];
                }
                set => this["DOKU_STATUS_NICHTEDITIERBAR"] = value;
            }

            public bool IsDOKU_STATUS_NICHTEDITIERBARNull() => IsNull("DOKU_STATUS_NICHTEDITIERBAR");

            public void SetDOKU_STATUS_NICHTEDITIERBARNull() => this["DOKU_STATUS_NICHTEDITIERBAR"] = DBNull.Value;

            public string DOKU_STATUS_KONTEXT
            {
                get
                {
                    if (IsNull("DOKU_STATUS_KONTEXT"))
                    {
                        throw new StrongTypingException("The value for column 'DOKU_STATUS_KONTEXT' in table 'N_DOKU_STATUS' is DBNull.");
                    }

                    return (string)this["DOKU_STATUS_KONTEXT"];
                }
                set => this["DOKU_STATUS_KONTEXT"] = value;
            }

            public bool IsDOKU_STATUS_KONTEXTNull() => IsNull("DOKU_STATUS_KONTEXT");

            public void SetDOKU_STATUS_KONTEXTNull() => this["DOKU_STATUS_KONTEXT"] = DBNull.Value;

            public string DOKU_STATUS_KOLI
            {
                get
                {
                    if (IsNull("DOKU_STATUS_KOLI"))
                    {
                        throw new StrongTypingException("The value for column 'DOKU_STATUS_KOLI' in table 'N_DOKU_STATUS' is DBNull.");
                    }

                    return (string)this["DOKU_STATUS_KOLI"];
                }
                set => this["DOKU_STATUS_KOLI"] = value;
            }

            public bool IsDOKU_STATUS_KOLINull() => IsNull("DOKU_STATUS_KOLI");

            public void SetDOKU_STATUS_KOLINull() => this["DOKU_STATUS_KOLI"] = DBNull.Value;

            public string DOKU_STATUS_STANDARD
            {
                get
                {
                    if (IsNull("DOKU_STATUS_STANDARD"))
                    {
                        throw new StrongTypingException("The value for column 'DOKU_STATUS_STANDARD' in table 'N_DOKU_STATUS' is DBNull.");
                    }

                    return (string)this["DOKU_STATUS_STANDARD"];
                }
                set => this["DOKU_STATUS_STANDARD"] = value;
            }

            public bool IsDOKU_STATUS_STANDARDNull() => IsNull("DOKU_STATUS_STANDARD");

            public void SetDOKU_STATUS_STANDARDNull() => this["DOKU_STATUS_STANDARD"] = DBNull.Value;

            /// <summary>
            /// Unboxed as int. Because Fill orders by this value, a caller that needs the sorted
            /// order should read rows from that query rather than from ExistEntry, which has no
            /// ORDER BY.
            /// </summary>
            public int DOKU_STATUS_REIHENFOLGE
            {
                get
                {
                    if (IsNull("DOKU_STATUS_REIHENFOLGE"))
                    {
                        throw new StrongTypingException("The value for column 'DOKU_STATUS_REIHENFOLGE' in table 'N_DOKU_STATUS' is DBNull.");
                    }

                    return (int)this["DOKU_STATUS_REIHENFOLGE"];
                }
                set => this["DOKU_STATUS_REIHENFOLGE"] = value;
            }

            public bool IsDOKU_STATUS_REIHENFOLGENull() => IsNull("DOKU_STATUS_REIHENFOLGE");

            public void SetDOKU_STATUS_REIHENFOLGENull() => this["DOKU_STATUS_REIHENFOLGE"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_DOKU_STATUS' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_DOKU_STATUS' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_DOKU_STATUS' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_DOKU_STATUS' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class N_BELEG_STATUSDataTable : TypedTableBase<N_BELEG_STATUSRow>
        {
            /// <summary>
            /// Mirrors N_DOKU_STATUS column for column, with the BELEG_ prefix. The two adapters
            /// differ in table and column names and in the parameter order of Insert.
            /// </summary>
            public N_BELEG_STATUSDataTable()
            {
                TableName = "N_BELEG_STATUS";
                Columns.Add("BELEG_STATUS_ID", typeof(int));
                Columns.Add("BELEG_STATUS_BEZ", typeof(string));
                Columns.Add("BELEG_STATUS_NICHTEDITIERBAR", typeof(string));
                Columns.Add("BELEG_STATUS_KONTEXT", typeof(string));
                Columns.Add("BELEG_STATUS_KOLI", typeof(string));
                Columns.Add("BELEG_STATUS_STANDARD", typeof(string));
                // BELEG_STATUS_REIHENFOLGE is the ORDER BY column of the adapter's Fill.
                Columns.Add("BELEG_STATUS_REIHENFOLGE", typeof(int));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            /// <summary>
            /// Includes Deleted rows that have not been accepted yet.
            /// </summary>
            public int Count => Rows.Count;

            public N_BELEG_STATUSRow this[int index] => (N_BELEG_STATUSRow)Rows[index];

            /// <summary>
            /// The new row is detached with DBNull in every column until Rows.Add is called.
            /// </summary>
            public N_BELEG_STATUSRow NewN_BELEG_STATUSRow() => (N_BELEG_STATUSRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_BELEG_STATUSRow(builder);

            protected override Type GetRowType() => typeof(N_BELEG_STATUSRow);
        }

        public partial class N_BELEG_STATUSRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal N_BELEG_STATUSRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// BELEG_STATUS_ID is the first condition of the adapter's Delete, but only the second
            /// parameter of its Insert.
            /// </summary>
            public int BELEG_STATUS_ID
            {
                get
                {
                    if (IsNull("BELEG_STATUS_ID"))
                    {
                        throw new StrongTypingException("The value for column 'BELEG_STATUS_ID' in table 'N_BELEG_STATUS' is DBNull.");
                    }

                    return (int)this["BELEG_STATUS_ID"];
                }
                set => this["BELEG_STATUS_ID"] = value;
            }

            public bool IsBELEG_STATUS_IDNull() => IsNull("BELEG_STATUS_ID");

            public void SetBELEG_STATUS_IDNull() => this["BELEG_STATUS_ID"] = DBNull.Value;

            public string BELEG_STATUS_BEZ
            {
                get
                {
                    if (IsNull("BELEG_STATUS_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'BELEG_STATUS_BEZ' in table 'N_BELEG_STATUS' is DBNull.");
                    }

                    return (string)this["BELEG_STATUS_BEZ"];
                }
                set => this["BELEG_STATUS_BEZ"] = value;
            }

            public bool IsBELEG_STATUS_BEZNull() => IsNull("BELEG_STATUS_BEZ");

            public void SetBELEG_STATUS_BEZNull() => this["BELEG_STATUS_BEZ"] = DBNull.Value;

            public string BELEG_STATUS_NICHTEDITIERBAR
            {
                get
                {
                    if (IsNull("BELEG_STATUS_NICHTEDITIERBAR"))
                    {
                        throw new StrongTypingException("The value for column 'BELEG_STATUS_NICHTEDITIERBAR' in table 'N_BELEG_STATUS' is DBNull.");
                    }

                    return (string)this["BELEG_STATUS_NICHTEDITIERBAR"];
                }
                set => this["BELEG_STATUS_NICHTEDITIERBAR"] = value;
            }

            public bool IsBELEG_STATUS_NICHTEDITIERBARNull() => IsNull("BELEG_STATUS_NICHTEDITIERBAR");

            public void SetBELEG_STATUS_NICHTEDITIERBARNull() => this["BELEG_STATUS_NICHTEDITIERBAR"] = DBNull.Value;

            public string BELEG_STATUS_KONTEXT
            {
                get
                {
                    if (IsNull("BELEG_STATUS_KONTEXT"))
                    {
                        throw new StrongTypingException("The value for column 'BELEG_STATUS_KONTEXT' in table 'N_BELEG_STATUS' is DBNull.");
                    }

                    return (string)this["BELEG_STATUS_KONTEXT"];
                }
                set => this["BELEG_STATUS_KONTEXT"] = value;
            }

            public bool IsBELEG_STATUS_KONTEXTNull() => IsNull("BELEG_STATUS_KONTEXT");

            public void SetBELEG_STATUS_KONTEXTNull() => this["BELEG_STATUS_KONTEXT"] = DBNull.Value;

            public string BELEG_STATUS_KOLI
            {
                get
                {
                    if (IsNull("BELEG_STATUS_KOLI"))
                    {
                        throw new StrongTypingException("The value for column 'BELEG_STATUS_KOLI' in table 'N_BELEG_STATUS' is DBNull.");
                    }

                    return (string)this["BELEG_STATUS_KOLI"];
                }
                set => this["BELEG_STATUS_KOLI"] = value;
            }

            public bool IsBELEG_STATUS_KOLINull() => IsNull("BELEG_STATUS_KOLI");

            public void SetBELEG_STATUS_KOLINull() => this["BELEG_STATUS_KOLI"] = DBNull.Value;

            public string BELEG_STATUS_STANDARD
            {
                get
                {
                    if (IsNull("BELEG_STATUS_STANDARD"))
                    {
                        throw new StrongTypingException("The value for column 'BELEG_STATUS_STANDARD' in table 'N_BELEG_STATUS' is DBNull.");
                    }

                    return (string)this["BELEG_STATUS_STANDARD"];
                }
                set => this["BELEG_STATUS_STANDARD"] = value;
            }

            public bool IsBELEG_STATUS_STANDARDNull() => IsNull("BELEG_STATUS_STANDARD");

            public void SetBELEG_STATUS_STANDARDNull() => this["BELEG_STATUS_STANDARD"] = DBNull.Value;

            public int BELEG_STATUS_REIHENFOLGE
            {
                get
                {
                    if (IsNull("BELEG_STATUS_REIHENFOLGE"))
                    {
                        throw new StrongTypingException("The value for column 'BELEG_STATUS_REIHENFOLGE' in table 'N_BELEG_STATUS' is DBNull.");
                    }

                    return (int)this["BELEG_STATUS_REIHENFOLGE"];
                }
                set => this["BELEG_STATUS_REIHENFOLGE"] = value;
            }

            public bool IsBELEG_STATUS_REIHENFOLGENull() => IsNull("BELEG_STATUS_REIHENFOLGE");

            public void SetBELEG_STATUS_REIHENFOLGENull() => this["BELEG_STATUS_REIHENFOLGE"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_BELEG_STATUS' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_BELEG_STATUS' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_BELEG_STATUS' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_BELEG_STATUS' is DBNull.");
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
            /// Twenty-three columns in the adapter's SELECT order, combining ARP IDs and BEZ values
            /// with the PA and PE fields. Fehler comes after HANDAKTE_CHECK and before the SYS
            /// columns.
            /// </summary>
            public N_BETREFF_EXTDataTable()
            {
                TableName = "N_BETREFF_EXT";
                // ARP_BEREICH_BEZ comes before ARP_BEREICH_ID here, the reverse of the order in
                // I_ARCHIV.
                Columns.Add("ARP_BEREICH_BEZ", typeof(string));
                Columns.Add("ARP_BEREICH_ID", typeof(int));
                Columns.Add("ARP_ORDNER_BEZ", typeof(string));
                Columns.Add("ARP_ORDNER_ID", typeof(int));
                Columns.Add("ARP_REGISTER_BEZ", typeof(string));
                Columns.Add("ARP_REGISTER_ID", typeof(int));
                Columns.Add("BETREFF_EXT", typeof(string));
                Columns.Add("PA_DOKUART_BEZ", typeof(string));
                Columns.Add("PA_EMPFAENGER_BEZ", typeof(string));
                Columns.Add("PA_DOKUART_NR", typeof(int));
                Columns.Add("PA_STATUS", typeof(string));
                Columns.Add("PE_ABSENDER_BEZ", typeof(string));
                Columns.Add("PE_DOKUART_BEZ", typeof(string));
                Columns.Add("PE_STATUS", typeof(string));
                Columns.Add("PE_DOKUART_NR", typeof(int));
                Columns.Add("WI_BEZ", typeof(string));
                Columns.Add("FORMATREGEL", typeof(string));
                Columns.Add("HANDAKTE_CHECK", typeof(string));
                // Fehler holds the text set by the adapter's RunCheckUpdate statements. Neither
                // Insert nor Update of this adapter writes it.
                Columns.Add("Fehler", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            /// <summary>
            /// Includes Deleted rows that have not been accepted yet.
            /// </summary>
            public int Count => Rows.Count;

            public N_BETREFF_EXTRow this[int index] => (N_BETREFF_EXTRow)Rows[index];

            /// <summary>
            /// The new row is detached and starts with DBNull everywhere. This getter then returns
            /// null, and getters that throw would throw.
            /// </summary>
            public N_BETREFF_EXTRow NewN_BETREFF_EXTRow() => (N_BETREFF_EXTRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_BETREFF_EXTRow(builder);

            protected override Type GetRowType() => typeof(N_BETREFF_EXTRow);
        }

        public partial class N_BETREFF_EXTRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal N_BETREFF_EXTRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Returns null for DBNull instead of throwing. Ten string getters in this class do the
            /// same: the eight *_BEZ columns, FORMATREGEL and HANDAKTE_CHECK. BETREFF_EXT,
            /// PA_STATUS, PE_STATUS, Fehler, the SYS strings and all int and DateTime columns still
            /// throw.
            /// </summary>
            public string ARP_BEREICH_BEZ
            {
                get
                {
                    if (IsNull("ARP_BEREICH_BEZ"))
                    {
                        // Because of this branch, callers can read ARP_BEREICH_BEZ without calling
                        // IsARP_BEREICH_BEZNull first.
                        return null;
                    }

                    return (string)this["ARP_BEREICH_BEZ"];
                }
                set => this["ARP_BEREICH_BEZ"] = value;
            }

            public bool IsARP_BEREICH_BEZNull() => IsNull("ARP_BEREICH_BEZ");

            public void SetARP_BEREICH_BEZNull() => this["ARP_BEREICH_BEZ"] = DBNull.Value;

            /// <summary>
            /// ARP_BEREICH_ID still throws on DBNull, so a row that has a BEZ but no ID must be
            /// checked with IsARP_BEREICH_IDNull. RunCheckUpdateBereich skips such rows through its
            /// IS NOT NULL condition.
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
            /// Returns null for DBNull, like ARP_BEREICH_BEZ.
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
            /// ARP_ORDNER_ID throws on DBNull. RunCheckUpdateOrdner compares it with the IDs in
            /// N_ARP_ORDNER.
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
            /// Returns null for DBNull.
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
            /// ARP_REGISTER_ID throws on DBNull. RunCheckUpdateRegister compares it with the IDs in
            /// N_ARP_REGISTER.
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
            /// BETREFF_EXT is the value ExistBeschreibung filters on, and both Insert and Update
            /// write it. Its getter throws on DBNull.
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
            /// Returns null for DBNull. The matching number is kept separately in PA_DOKUART_NR.
            /// </summary>
            public string PA_DOKUART_BEZ
            {
                get
                {
                    if (IsNull("PA_DOKUART_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["PA_DOKUART_BEZ"];
                }
                set => this["PA_DOKUART_BEZ"] = value;
            }

            public bool IsPA_DOKUART_BEZNull() => IsNull("PA_DOKUART_BEZ");

            public void SetPA_DOKUART_BEZNull() => this["PA_DOKUART_BEZ"] = DBNull.Value;

            /// <summary>
            /// Returns null for DBNull.
            /// </summary>
            public string PA_EMPFAENGER_BEZ
            {
                get
                {
                    if (IsNull("PA_EMPFAENGER_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["PA_EMPFAENGER_BEZ"];
                }
                set => this["PA_EMPFAENGER_BEZ"] = value;
            }

            public bool IsPA_EMPFAENGER_BEZNull() => IsNull("PA_EMPFAENGER_BEZ");

            public void SetPA_EMPFAENGER_BEZNull() => this["PA_EMPFAENGER_BEZ"] = DBNull.Value;

            /// <summary>
            /// PA_DOKUART_NR is an int and throws on DBNull, unlike the PA_DOKUART_BEZ next to it.
            /// </summary>
            public int PA_DOKUART_NR
            {
                get
                {
                    if (IsNull("PA_DOKUART_NR"))
                    {
                        throw new StrongTypingException("The value for column 'PA_DOKUART_NR' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (int)this["PA_DOKUART_NR"];
                }
                set => this["PA_DOKUART_NR"] = value;
            }

            public bool IsPA_DOKUART_NRNull() => IsNull("PA_DOKUART_NR");

            public void SetPA_DOKUART_NRNull() => this["PA_DOKUART_NR"] = DBNull.Value;

            /// <summary>
            /// PA_STATUS is a string, but it throws on DBNull instead of returning null.
            /// </summary>
            public string PA_STATUS
            {
                get
                {
                    if (IsNull("PA_STATUS"))
                    {
                        throw new StrongTypingException("The value for column 'PA_STATUS' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (string)this["PA_STATUS"];
                }
                set => this["PA_STATUS"] = value;
            }

            public bool IsPA_STATUSNull() => IsNull("PA_STATUS");

            public void SetPA_STATUSNull() => this["PA_STATUS"] = DBNull.Value;

            /// <summary>
            /// Returns null for DBNull.
            /// </summary>
            public string PE_ABSENDER_BEZ
            {
                get
                {
                    if (IsNull("PE_ABSENDER_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["PE_ABSENDER_BEZ"];
                }
                set => this["PE_ABSENDER_BEZ"] = value;
            }

            public bool IsPE_ABSENDER_BEZNull() => IsNull("PE_ABSENDER_BEZ");

            public void SetPE_ABSENDER_BEZNull() => this["PE_ABSENDER_BEZ"] = DBNull.Value;

            /// <summary>
            /// Returns null for DBNull. The matching number is PE_DOKUART_NR.
            /// </summary>
            public string PE_DOKUART_BEZ
            {
                get
                {
                    if (IsNull("PE_DOKUART_BEZ"))
                    {
                        return null;
                    }

                    return (string)this["PE_DOKUART_BEZ"];
                }
                set => this["PE_DOKUART_BEZ"] = value;
            }

            public bool IsPE_DOKUART_BEZNull() => IsNull("PE_DOKUART_BEZ");

            public void SetPE_DOKUART_BEZNull() => this["PE_DOKUART_BEZ"] = DBNull.Value;

            /// <summary>
            /// PE_STATUS throws on DBNull, like PA_STATUS.
            /// </summary>
            public string PE_STATUS
            {
                get
                {
                    if (IsNull("PE_STATUS"))
                    {
                        throw new StrongTypingException("The value for column 'PE_STATUS' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (string)this["PE_STATUS"];
                }
                set => this["PE_STATUS"] = value;
            }

            public bool IsPE_STATUSNull() => IsNull("PE_STATUS");

            public void SetPE_STATUSNull() => this["PE_STATUS"] = DBNull.Value;

            /// <summary>
            /// PE_DOKUART_NR is an int and throws on DBNull.
            /// </summary>
            public int PE_DOKUART_NR
            {
                get
                {
                    if (IsNull("PE_DOKUART_NR"))
                    {
                        throw new StrongTypingException("The value for column 'PE_DOKUART_NR' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (int)this["PE_DOKUART_NR"];
                }
                set => this["PE_DOKUART_NR"] = value;
            }

            public bool IsPE_DOKUART_NRNull() => IsNull("PE_DOKUART_NR");

            public void SetPE_DOKUART_NRNull() => this["PE_DOKUART_NR"] = DBNull.Value;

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
            /// FORMATREGEL returns null for DBNull. FilterBySysRowId selects only rows where it is
            /// neither NULL nor an empty string, so it is never null on rows that query returns.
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

            public string HANDAKTE_CHECK
            {
                get
                {
                    if (IsNull("HANDAKTE_CHECK"))
                    {
                        return null;
                    }

                    return (string)this["HANDAKTE_CHECK"];
                }
                set => this["HANDAKTE_CHECK"] = value;
            }

            public bool IsHANDAKTE_CHECKNull() => IsNull("HANDAKTE_CHECK");

            public void SetHANDAKTE_CHECKNull() => this["HANDAKTE_CHECK"] = DBNull.Value;

            /// <summary>
            /// Fehler throws on DBNull. Rows returned by FillByExistsEntriesTheNotInArp always have
            /// a value here, because that query excludes NULL and empty text.
            /// </summary>
            public string Fehler
            {
                get
                {
                    if (IsNull("Fehler"))
                    {
                        throw new StrongTypingException("The value for column 'Fehler' in table 'N_BETREFF_EXT' is DBNull.");
                    }

                    return (string)this["Fehler"];
                }
                set => this["Fehler"] = value;
            }

            /// <summary>
            /// Needed before reading Fehler on rows from Fill or ExistBeschreibung, which also
            /// return rows that no check has marked.
            /// </summary>
            public bool IsFehlerNull() => IsNull("Fehler");

            public void SetFehlerNull() => this["Fehler"] = DBNull.Value;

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

        public partial class I_ARCHIVDataTable : TypedTableBase<I_ARCHIVRow>
        {
            /// <summary>
            /// Thirteen columns, matching the SELECT list that all four FillBy queries share, with
            /// XXSYSID first.
            /// </summary>
            public I_ARCHIVDataTable()
            {
                TableName = "I_ARCHIV";
                // XXSYSID is an int column. No adapter statement shown filters or writes by it.
                Columns.Add("XXSYSID", typeof(int));
                Columns.Add("DOKU_NR", typeof(int));
                // DOKU_STATUS is a string, and it is the value FillByStatus compares with its
                // argument.
                Columns.Add("DOKU_STATUS", typeof(string));
                Columns.Add("ARP_BEREICH_ID", typeof(int));
                Columns.Add("ARP_BEREICH_BEZ", typeof(string));
                Columns.Add("ARP_ORDNER_ID", typeof(int));
                Columns.Add("ARP_ORDNER_BEZ", typeof(string));
                Columns.Add("ARP_REGISTER_ID", typeof(int));
                Columns.Add("ARP_REGISTER_BEZ", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            /// <summary>
            /// Includes Deleted rows that have not been accepted yet.
            /// </summary>
            public int Count => Rows.Count;

            public I_ARCHIVRow this[int index] => (I_ARCHIVRow)Rows[index];

            /// <summary>
            /// The new row is detached with DBNull in every column. The adapter has no statement
            /// that would write such a row.
            /// </summary>
            public I_ARCHIVRow NewI_ARCHIVRow() => (I_ARCHIVRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new I_ARCHIVRow(builder);

            protected override Type GetRowType() => typeof(I_ARCHIVRow);
        }

        public partial class I_ARCHIVRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal I_ARCHIVRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Throws StrongTypingException on DBNull.
            /// </summary>
            public int XXSYSID
            {
                get
                {
                    if (IsNull("XXSYSID"))
                    {
                        throw new StrongTypingException("The value for column 'XXSYSID' in table 'I_ARCHIV' is DBNull.");
                    }

                    return (int)this["XXSYSID"];
                }
                set => this["XXSYSID"] = value;
            }

            public bool IsXXSYSIDNull() => IsNull("XXSYSID");

            public void SetXXSYSIDNull() => this["XXSYSID"] = DBNull.Value;

            /// <summary>
            /// DOKU_NR is an int and throws on DBNull.
            /// </summary>
            public int DOKU_NR
            {
                get
                {
                    if (IsNull("DOKU_NR"))
                    {
                        throw new StrongTypingException("The value for column 'DOKU_NR' in table 'I_ARCHIV' is DBNull.");
                    }

                    return (int)this["DOKU_NR"];
                }
                set => this["DOKU_NR"] = value;
            }

            public bool IsDOKU_NRNull() => IsNull("DOKU_NR");

            public void SetDOKU_NRNull() => this["DOKU_NR"] = DBNull.Value;

            /// <summary>
            /// DOKU_STATUS throws on DBNull. Rows from FillByStatus always have it set, because the
            /// query compares it with a value.
            /// </summary>
            public string DOKU_STATUS
            {
                get
                {
                    if (IsNull("DOKU_STATUS"))
                    {
                        throw new StrongTypingException("The value for column 'DOKU_STATUS' in table 'I_ARCHIV' is DBNull.");
                    }

                    return (string)this["DOKU_STATUS"];
                }
                set => this["DOKU_STATUS"] = value;
            }

            public bool IsDOKU_STATUSNull() => IsNull("DOKU_STATUS");

            public void SetDOKU_STATUSNull() => this["DOKU_STATUS"] = DBNull.Value;

            /// <summary>
            /// ARP_BEREICH_ID is matched by FillByBereich together with ARP_BEREICH_BEZ, so both
            /// must equal the arguments.
            /// </summary>
            public int ARP_BEREICH_ID
            {
                get
                {
                    if (IsNull("ARP_BEREICH_ID"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_BEREICH_ID' in table 'I_ARCHIV' is DBNull.");
                    }

                    return (int)this["ARP_BEREICH_ID"];
                }
                set => this["ARP_BEREICH_ID"] = value;
            }

            public bool IsARP_BEREICH_IDNull() => IsNull("ARP_BEREICH_ID");

            public void SetARP_BEREICH_IDNull() => this["ARP_BEREICH_ID"] = DBNull.Value;

            /// <summary>
            /// Unlike the column of the same name in N_BETREFF_EXTRow, this getter throws on
            /// DBNull.
            /// </summary>
            public string ARP_BEREICH_BEZ
            {
                get
                {
                    if (IsNull("ARP_BEREICH_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_BEREICH_BEZ' in table 'I_ARCHIV' is DBNull.");
                    }

                    return (string)this["ARP_BEREICH_BEZ"];
                }
                set => this["ARP_BEREICH_BEZ"] = value;
            }

            public bool IsARP_BEREICH_BEZNull() => IsNull("ARP_BEREICH_BEZ");

            public void SetARP_BEREICH_BEZNull() => this["ARP_BEREICH_BEZ"] = DBNull.Value;

            /// <summary>
            /// ARP_ORDNER_ID is matched by FillByOrdner together with ARP_ORDNER_BEZ.
            /// </summary>
            public int ARP_ORDNER_ID
            {
                get
                {
                    if (IsNull("ARP_ORDNER_ID"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_ORDNER_ID' in table 'I_ARCHIV' is DBNull.");
                    }

                    return (int)this["ARP_ORDNER_ID"];
                }
                set => this["ARP_ORDNER_ID"] = value;
            }

            public bool IsARP_ORDNER_IDNull() => IsNull("ARP_ORDNER_ID");

            public void SetARP_ORDNER_IDNull() => this["ARP_ORDNER_ID"] = DBNull.Value;

            public string ARP_ORDNER_BEZ
            {
                get
                {
                    if (IsNull("ARP_ORDNER_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_ORDNER_BEZ' in table 'I_ARCHIV' is DBNull.");
                    }

                    return (string)this["ARP_ORDNER_BEZ"];
                }
                set => this["ARP_ORDNER_BEZ"] = value;
            }

            public bool IsARP_ORDNER_BEZNull() => IsNull("ARP_ORDNER_BEZ");

            public void SetARP_ORDNER_BEZNull() => this["ARP_ORDNER_BEZ"] = DBNull.Value;

            /// <summary>
            /// ARP_REGISTER_ID is matched by FillByRegister together with ARP_REGISTER_BEZ.
            /// </summary>
            public int ARP_REGISTER_ID
            {
                get
                {
                    if (IsNull("ARP_REGISTER_ID"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_REGISTER_ID' in table 'I_ARCHIV' is DBNull.");
                    }

                    return (int)this["ARP_REGISTER_ID"];
                }
                set => this["ARP_REGISTER_ID"] = value;
            }

            public bool IsARP_REGISTER_IDNull() => IsNull("ARP_REGISTER_ID");

            public void SetARP_REGISTER_IDNull() => this["ARP_REGISTER_ID"] = DBNull.Value;

            public string ARP_REGISTER_BEZ
            {
                get
                {
                    if (IsNull("ARP_REGISTER_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'ARP_REGISTER_BEZ' in table 'I_ARCHIV' is DBNull.");
                    }

                    return (string)this["ARP_REGISTER_BEZ"];
                }
                set => this["ARP_REGISTER_BEZ"] = value;
            }

            public bool IsARP_REGISTER_BEZNull() => IsNull("ARP_REGISTER_BEZ");

            public void SetARP_REGISTER_BEZNull() => this["ARP_REGISTER_BEZ"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'I_ARCHIV' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'I_ARCHIV' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'I_ARCHIV' is DBNull.");
                    }

                    return (string)this["SYSMODIFYUSER"];
                }
                set => this["SYSMODIFYUSER"] = value;
            }

            public bool IsSYSMODIFYUSERNull() => IsNull("SYSMODIFYUSER");

            public void SetSYSMODIFYUSERNull() => this["SYSMODIFYUSER"] = DBNull.Value;

            /// <summary>
            /// SYSROWID is selected by every FillBy query but used by none of them as a filter.
            /// </summary>
            public string SYSROWID
            {
                get
                {
                    if (IsNull("SYSROWID"))
                    {
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'I_ARCHIV' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class I_BELEGDataTable : TypedTableBase<I_BELEGRow>
        {
            /// <summary>
            /// Seven columns. BELEG_STATUS is the string that FillByStatus compares.
            /// </summary>
            public I_BELEGDataTable()
            {
                TableName = "I_BELEG";
                Columns.Add("XXSYSID", typeof(int));
                Columns.Add("BELEG_NR", typeof(int));
                Columns.Add("BELEG_STATUS", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            /// <summary>
            /// Includes Deleted rows that have not been accepted yet.
            /// </summary>
            public int Count => Rows.Count;

            public I_BELEGRow this[int index] => (I_BELEGRow)Rows[index];

            public I_BELEGRow NewI_BELEGRow() => (I_BELEGRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new I_BELEGRow(builder);

            protected override Type GetRowType() => typeof(I_BELEGRow);
        }

        public partial class I_BELEGRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal I_BELEGRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// XXSYSID throws on DBNull.
            /// </summary>
            public int XXSYSID
            {
                get
                {
                    if (IsNull("XXSYSID"))
                    {
                        throw new StrongTypingException("The value for column 'XXSYSID' in table 'I_BELEG' is DBNull.");
                    }

                    return (int)this["XXSYSID"];
                }
                set => this["XXSYSID"] = value;
            }

            public bool IsXXSYSIDNull() => IsNull("XXSYSID");

            public void SetXXSYSIDNull() => this["XXSYSID"] = DBNull.Value;

            /// <summary>
            /// BELEG_NR is an int and throws on DBNull.
            /// </summary>
            public int BELEG_NR
            {
                get
                {
                    if (IsNull("BELEG_NR"))
                    {
                        throw new StrongTypingException("The value for column 'BELEG_NR' in table 'I_BELEG' is DBNull.");
                    }

                    return (int)this["BELEG_NR"];
                }
                set => this["BELEG_NR"] = value;
            }

            public bool IsBELEG_NRNull() => IsNull("BELEG_NR");

            public void SetBELEG_NRNull() => this["BELEG_NR"] = DBNull.Value;

            /// <summary>
            /// BELEG_STATUS is set on every row FillByStatus returns, because of its WHERE
            /// condition.
            /// </summary>
            public string BELEG_STATUS
            {
                get
                {
                    if (IsNull("BELEG_STATUS"))
                    {
                        throw new StrongTypingException("The value for column 'BELEG_STATUS' in table 'I_BELEG' is DBNull.");
                    }

                    return (string)this["BELEG_STATUS"];
                }
                set => this["BELEG_STATUS"] = value;
            }

            public bool IsBELEG_STATUSNull() => IsNull("BELEG_STATUS");

            public void SetBELEG_STATUSNull() => this["BELEG_STATUS"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'I_BELEG' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'I_BELEG' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'I_BELEG' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'I_BELEG' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class FilterDataTable : TypedTableBase<FilterRow>
        {
            /// <summary>
            /// Only three columns. The adapter's query selects name, LANGNAME and standard, and
            /// filters on spalte and wert, which are not kept here.
            /// </summary>
            public FilterDataTable()
            {
                TableName = "Filter";
                Columns.Add("name", typeof(string));
                Columns.Add("LANGNAME", typeof(string));
                // standard is a bool column, the only bool in this DataSet.
                Columns.Add("standard", typeof(bool));
            }

            public int Count => Rows.Count;

            public FilterRow this[int index] => (FilterRow)Rows[index];

            /// <summary>
            /// The new row is detached with DBNull in every column until Rows.Add is called.
            /// </summary>
            public FilterRow NewFilterRow() => (FilterRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FilterRow(builder);

            protected override Type GetRowType() => typeof(FilterRow);
        }

        public partial class FilterRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal FilterRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// The lower-case property name mirrors the column name. The getter throws on DBNull.
            /// </summary>
            public string name
            {
                get
                {
                    if (IsNull("name"))
                    {
                        throw new StrongTypingException("The value for column 'name' in table 'Filter' is DBNull.");
                    }

                    return (string)this["name"];
                }
                set => this["name"] = value;
            }

            public bool IsnameNull() => IsNull("name");

            public void SetnameNull() => this["name"] = DBNull.Value;

            /// <summary>
            /// LANGNAME throws on DBNull. A column of the same name exists in XSUSR_Schema, but it
            /// is separate.
            /// </summary>
            public string LANGNAME
            {
                get
                {
                    if (IsNull("LANGNAME"))
                    {
                        throw new StrongTypingException("The value for column 'LANGNAME' in table 'Filter' is DBNull.");
                    }

                    return (string)this["LANGNAME"];
                }
                set => this["LANGNAME"] = value;
            }

            public bool IsLANGNAMENull() => IsNull("LANGNAME");

            public void SetLANGNAMENull() => this["LANGNAME"] = DBNull.Value;

            /// <summary>
            /// Unboxes to bool. A row whose standard is DBNull throws here instead of reading as
            /// false.
            /// </summary>
            public bool standard
            {
                get
                {
                    if (IsNull("standard"))
                    {
                        throw new StrongTypingException("The value for column 'standard' in table 'Filter' is DBNull.");
                    }

                    return (bool)this["standard"];
                }
                set => this["standard"] = value;
            }

            /// <summary>
            /// Test this before reading standard when the database column can be NULL.
            /// </summary>
            public bool IsstandardNull() => IsNull("standard");

            public void SetstandardNull() => this["standard"] = DBNull.Value;
        }

        public partial class K_STEMPELDataTable : TypedTableBase<K_STEMPELRow>
        {
            /// <summary>
            /// Twelve columns and no SYS columns. STEMPEL_GUID is a real Guid column and
            /// STEMPEL_GUELTIGKEIT a byte, unlike the string GUID columns of N_PE_DOKUART and
            /// N_PA_DOKUART.
            /// </summary>
            public K_STEMPELDataTable()
            {
                TableName = "K_STEMPEL";
                Columns.Add("STEMPEL_ID", typeof(int));
                // STEMPEL_GUID is a Guid column. FillByGuid and Delete both match on it.
                Columns.Add("STEMPEL_GUID", typeof(Guid));
                Columns.Add("STEMPEL_TEXT", typeof(string));
                Columns.Add("STEMPEL_TEXT_GROESSE", typeof(int));
                Columns.Add("STEMPEL_TEXT_FORM", typeof(int));
                Columns.Add("STEMPEL_TEXT_FARBE", typeof(int));
                Columns.Add("STEMPEL_SKALIERUNG", typeof(int));
                // STEMPEL_GUELTIGKEIT is a byte column. Insert writes it, but it is not among the
                // columns FillByExist compares.
                Columns.Add("STEMPEL_GUELTIGKEIT", typeof(byte));
                Columns.Add("STEMPEL_NAME", typeof(string));
                Columns.Add("STEMPEL_TEXT_ART", typeof(string));
                Columns.Add("STEMPEL_PFAD", typeof(string));
                Columns.Add("STEMPEL_POSITION", typeof(int));
            }

            /// <summary>
            /// Includes Deleted rows that have not been accepted yet.
            /// </summary>
            public int Count => Rows.Count;

            public K_STEMPELRow this[int index] => (K_STEMPELRow)Rows[index];

            /// <summary>
            /// The new row is detached with DBNull in every column, STEMPEL_ID included.
            /// </summary>
            public K_STEMPELRow NewK_STEMPELRow() => (K_STEMPELRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new K_STEMPELRow(builder);

            protected override Type GetRowType() => typeof(K_STEMPELRow);
        }

        public partial class K_STEMPELRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal K_STEMPELRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// STEMPEL_ID is the key name the adapter passes to UpdateRows, and the column that
            /// K_STEMPEL_ZUORDNUNG links by. Insert gives it no value.
            /// </summary>
            public int STEMPEL_ID
            {
                get
                {
                    if (IsNull("STEMPEL_ID"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_ID' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (int)this["STEMPEL_ID"];
                }
                set => this["STEMPEL_ID"] = value;
            }

            public bool IsSTEMPEL_IDNull() => IsNull("STEMPEL_ID");

            public void SetSTEMPEL_IDNull() => this["STEMPEL_ID"] = DBNull.Value;

            /// <summary>
            /// Unboxes a System.Guid and throws StrongTypingException on DBNull.
            /// </summary>
            public Guid STEMPEL_GUID
            {
                get
                {
                    if (IsNull("STEMPEL_GUID"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_GUID' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (Guid)this["STEMPEL_GUID"];
                }
                set => this["STEMPEL_GUID"] = value;
            }

            public bool IsSTEMPEL_GUIDNull() => IsNull("STEMPEL_GUID");

            public void SetSTEMPEL_GUIDNull() => this["STEMPEL_GUID"] = DBNull.Value;

            public string STEMPEL_TEXT
            {
                get
                {
                    if (IsNull("STEMPEL_TEXT"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_TEXT' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (string)this["STEMPEL_TEXT"];
                }
                set => this["STEMPEL_TEXT"] = value;
            }

            public bool IsSTEMPEL_TEXTNull() => IsNull("STEMPEL_TEXT");

            public void SetSTEMPEL_TEXTNull() => this["STEMPEL_TEXT"] = DBNull.Value;

            public int STEMPEL_TEXT_GROESSE
            {
                get
                {
                    if (IsNull("STEMPEL_TEXT_GROESSE"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_TEXT_GROESSE' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (int)this["STEMPEL_TEXT_GROESSE"];
                }
                set => this["STEMPEL_TEXT_GROESSE"] = value;
            }

            public bool IsSTEMPEL_TEXT_GROESSENull() => IsNull("STEMPEL_TEXT_GROESSE");

            public void SetSTEMPEL_TEXT_GROESSENull() => this["STEMPEL_TEXT_GROESSE"] = DBNull.Value;

            public int STEMPEL_TEXT_FORM
            {
                get
                {
                    if (IsNull("STEMPEL_TEXT_FORM"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_TEXT_FORM' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (int)this["STEMPEL_TEXT_FORM"];
                }
                set => this["STEMPEL_TEXT_FORM"] = value;
            }

            public bool IsSTEMPEL_TEXT_FORMNull() => IsNull("STEMPEL_TEXT_FORM");

            public void SetSTEMPEL_TEXT_FORMNull() => this["STEMPEL_TEXT_FORM"] = DBNull.Value;

            public int STEMPEL_TEXT_FARBE
            {
                get
                {
                    if (IsNull("STEMPEL_TEXT_FARBE"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_TEXT_FARBE' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (int)this["STEMPEL_TEXT_FARBE"];
                }
                set => this["STEMPEL_TEXT_FARBE"] = value;
            }

            public bool IsSTEMPEL_TEXT_FARBENull() => IsNull("STEMPEL_TEXT_FARBE");

            public void SetSTEMPEL_TEXT_FARBENull() => this["STEMPEL_TEXT_FARBE"] = DBNull.Value;

            public int STEMPEL_SKALIERUNG
            {
                get
                {
                    if (IsNull("STEMPEL_SKALIERUNG"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_SKALIERUNG' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (int)this["STEMPEL_SKALIERUNG"];
                }
                set => this["STEMPEL_SKALIERUNG"] = value;
            }

            public bool IsSTEMPEL_SKALIERUNGNull() => IsNull("STEMPEL_SKALIERUNG");

            public void SetSTEMPEL_SKALIERUNGNull() => this["STEMPEL_SKALIERUNG"] = DBNull.Value;

            /// <summary>
            /// The unboxing cast needs exactly a byte, which the column type guarantees. The column
            /// cannot hold values outside 0 to 255.
            /// </summary>
            public byte STEMPEL_GUELTIGKEIT
            {
                get
                {
                    if (IsNull("STEMPEL_GUELTIGKEIT"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_GUELTIGKEIT' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (byte)this["STEMPEL_GUELTIGKEIT"];
                }
                set => this["STEMPEL_GUELTIGKEIT"] = value;
            }

            public bool IsSTEMPEL_GUELTIGKEITNull() => IsNull("STEMPEL_GUELTIGKEIT");

            public void SetSTEMPEL_GUELTIGKEITNull() => this["STEMPEL_GUELTIGKEIT"] = DBNull.Value;

            public string STEMPEL_NAME
            {
                get
                {
                    if (IsNull("STEMPEL_NAME"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_NAME' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (string)this["STEMPEL_NAME"];
                }
                set => this["STEMPEL_NAME"] = value;
            }

            public bool IsSTEMPEL_NAMENull() => IsNull("STEMPEL_NAME");

            public void SetSTEMPEL_NAMENull() => this["STEMPEL_NAME"] = DBNull.Value;

            public string STEMPEL_TEXT_ART
            {
                get
                {
                    if (IsNull("STEMPEL_TEXT_ART"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_TEXT_ART' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (string)this["STEMPEL_TEXT_ART"];
                }
                set => this["STEMPEL_TEXT_ART"] = value;
            }

            public bool IsSTEMPEL_TEXT_ARTNull() => IsNull("STEMPEL_TEXT_ART");

            public void SetSTEMPEL_TEXT_ARTNull() => this["STEMPEL_TEXT_ART"] = DBNull.Value;

            public string STEMPEL_PFAD
            {
                get
                {
                    if (IsNull("STEMPEL_PFAD"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_PFAD' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (string)this["STEMPEL_PFAD"];
                }
                set => this["STEMPEL_PFAD"] = value;
            }

            public bool IsSTEMPEL_PFADNull() => IsNull("STEMPEL_PFAD");

            public void SetSTEMPEL_PFADNull() => this["STEMPEL_PFAD"] = DBNull.Value;

            public int STEMPEL_POSITION
            {
                get
                {
                    if (IsNull("STEMPEL_POSITION"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_POSITION' in table 'K_STEMPEL' is DBNull.");
                    }

                    return (int)this["STEMPEL_POSITION"];
                }
                set => this["STEMPEL_POSITION"] = value;
            }

            public bool IsSTEMPEL_POSITIONNull() => IsNull("STEMPEL_POSITION");

            public void SetSTEMPEL_POSITIONNull() => this["STEMPEL_POSITION"] = DBNull.Value;
        }

        public partial class K_STEMPEL_ZUORDNUNGDataTable : TypedTableBase<K_STEMPEL_ZUORDNUNGRow>
        {
            /// <summary>
            /// Two int columns pairing STEMPEL_ID with USER_ID. Nothing in this table or its Insert
            /// prevents the same pair from being stored twice.
            /// </summary>
            public K_STEMPEL_ZUORDNUNGDataTable()
            {
                TableName = "K_STEMPEL_ZUORDNUNG";
                Columns.Add("STEMPEL_ID", typeof(int));
                Columns.Add("USER_ID", typeof(int));
            }

            /// <summary>
            /// Includes Deleted rows that have not been accepted yet.
            /// </summary>
            public int Count => Rows.Count;

            public K_STEMPEL_ZUORDNUNGRow this[int index] => (K_STEMPEL_ZUORDNUNGRow)Rows[index];

            public K_STEMPEL_ZUORDNUNGRow NewK_STEMPEL_ZUORDNUNGRow() => (K_STEMPEL_ZUORDNUNGRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new K_STEMPEL_ZUORDNUNGRow(builder);

            protected override Type GetRowType() => typeof(K_STEMPEL_ZUORDNUNGRow);
        }

        public partial class K_STEMPEL_ZUORDNUNGRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal K_STEMPEL_ZUORDNUNGRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// STEMPEL_ID matches K_STEMPEL.STEMPEL_ID in the subquery of K_STEMPEL's FillByUserId.
            /// </summary>
            public int STEMPEL_ID
            {
                get
                {
                    if (IsNull("STEMPEL_ID"))
                    {
                        throw new StrongTypingException("The value for column 'STEMPEL_ID' in table 'K_STEMPEL_ZUORDNUNG' is DBNull.");
                    }

                    return (int)this["STEMPEL_ID"];
                }
                set => this["STEMPEL_ID"] = value;
            }

            public bool IsSTEMPEL_IDNull() => IsNull("STEMPEL_ID");

            public void SetSTEMPEL_IDNull() => this["STEMPEL_ID"] = DBNull.Value;

            /// <summary>
            /// USER_ID is the value FillByUserId searches for in the database table.
            /// </summary>
            public int USER_ID
            {
                get
                {
                    if (IsNull("USER_ID"))
                    {
                        throw new StrongTypingException("The value for column 'USER_ID' in table 'K_STEMPEL_ZUORDNUNG' is DBNull.");
                    }

                    return (int)this["USER_ID"];
                }
                set => this["USER_ID"] = value;
            }

            public bool IsUSER_IDNull() => IsNull("USER_ID");

            public void SetUSER_IDNull() => this["USER_ID"] = DBNull.Value;
        }

        public partial class N_ABS_EMPFDataTable : TypedTableBase<N_ABS_EMPFRow>
        {
            /// <summary>
            /// Six columns. Here the NR column is a string.
            /// </summary>
            public N_ABS_EMPFDataTable()
            {
                TableName = "N_ABS_EMPF";
                // ABS_EMPF_NR is a string, not an int like PE_DOKUART_NR and PA_DOKUART_NR.
                Columns.Add("ABS_EMPF_NR", typeof(string));
                Columns.Add("ABS_EMPF_BEZ", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            public int Count => Rows.Count;

            public N_ABS_EMPFRow this[int index] => (N_ABS_EMPFRow)Rows[index];

            public N_ABS_EMPFRow NewN_ABS_EMPFRow() => (N_ABS_EMPFRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_ABS_EMPFRow(builder);

            protected override Type GetRowType() => typeof(N_ABS_EMPFRow);
        }

        public partial class N_ABS_EMPFRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal N_ABS_EMPFRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Returns the stored text and throws on DBNull.
            /// </summary>
            public string ABS_EMPF_NR
            {
                get
                {
                    if (IsNull("ABS_EMPF_NR"))
                    {
                        throw new StrongTypingException("The value for column 'ABS_EMPF_NR' in table 'N_ABS_EMPF' is DBNull.");
                    }

                    return (string)this["ABS_EMPF_NR"];
                }
                set => this["ABS_EMPF_NR"] = value;
            }

            public bool IsABS_EMPF_NRNull() => IsNull("ABS_EMPF_NR");

            public void SetABS_EMPF_NRNull() => this["ABS_EMPF_NR"] = DBNull.Value;

            /// <summary>
            /// ABS_EMPF_BEZ throws on DBNull, unlike the PE_ABSENDER_BEZ and PA_EMPFAENGER_BEZ
            /// getters of N_BETREFF_EXTRow.
            /// </summary>
            public string ABS_EMPF_BEZ
            {
                get
                {
                    if (IsNull("ABS_EMPF_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'ABS_EMPF_BEZ' in table 'N_ABS_EMPF' is DBNull.");
                    }

                    return (string)this["ABS_EMPF_BEZ"];
                }
                set => this["ABS_EMPF_BEZ"] = value;
            }

            public bool IsABS_EMPF_BEZNull() => IsNull("ABS_EMPF_BEZ");

            public void SetABS_EMPF_BEZNull() => this["ABS_EMPF_BEZ"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_ABS_EMPF' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_ABS_EMPF' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_ABS_EMPF' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_ABS_EMPF' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class N_PE_DOKUARTDataTable : TypedTableBase<N_PE_DOKUARTRow>
        {
            /// <summary>
            /// PE_DOKUART_NR is an int and PE_DOKUART_BEZ and PE_DOKUART_GUID are strings, followed
            /// by the SYS columns. The adapter only reads this table.
            /// </summary>
            public N_PE_DOKUARTDataTable()
            {
                TableName = "N_PE_DOKUART";
                Columns.Add("PE_DOKUART_NR", typeof(int));
                Columns.Add("PE_DOKUART_BEZ", typeof(string));
                // PE_DOKUART_GUID is held as a string, not as Guid as in K_STEMPEL.
                Columns.Add("PE_DOKUART_GUID", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            public int Count => Rows.Count;

            public N_PE_DOKUARTRow this[int index] => (N_PE_DOKUARTRow)Rows[index];

            public N_PE_DOKUARTRow NewN_PE_DOKUARTRow() => (N_PE_DOKUARTRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_PE_DOKUARTRow(builder);

            protected override Type GetRowType() => typeof(N_PE_DOKUARTRow);
        }

        public partial class N_PE_DOKUARTRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal N_PE_DOKUARTRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// PE_DOKUART_NR throws on DBNull.
            /// </summary>
            public int PE_DOKUART_NR
            {
                get
                {
                    if (IsNull("PE_DOKUART_NR"))
                    {
                        throw new StrongTypingException("The value for column 'PE_DOKUART_NR' in table 'N_PE_DOKUART' is DBNull.");
                    }

                    return (int)this["PE_DOKUART_NR"];
                }
                set => this["PE_DOKUART_NR"] = value;
            }

            public bool IsPE_DOKUART_NRNull() => IsNull("PE_DOKUART_NR");

            public void SetPE_DOKUART_NRNull() => this["PE_DOKUART_NR"] = DBNull.Value;

            public string PE_DOKUART_BEZ
            {
                get
                {
                    if (IsNull("PE_DOKUART_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'PE_DOKUART_BEZ' in table 'N_PE_DOKUART' is DBNull.");
                    }

                    return (string)this["PE_DOKUART_BEZ"];
                }
                set => this["PE_DOKUART_BEZ"] = value;
            }

            public bool IsPE_DOKUART_BEZNull() => IsNull("PE_DOKUART_BEZ");

            public void SetPE_DOKUART_BEZNull() => this["PE_DOKUART_BEZ"] = DBNull.Value;

            /// <summary>
            /// Returns the GUID text as stored. No parsing takes place.
            /// </summary>
            public string PE_DOKUART_GUID
            {
                get
                {
                    if (IsNull("PE_DOKUART_GUID"))
                    {
                        throw new StrongTypingException("The value for column 'PE_DOKUART_GUID' in table 'N_PE_DOKUART' is DBNull.");
                    }

                    return (string)this["PE_DOKUART_GUID"];
                }
                set => this["PE_DOKUART_GUID"] = value;
            }

            public bool IsPE_DOKUART_GUIDNull() => IsNull("PE_DOKUART_GUID");

            public void SetPE_DOKUART_GUIDNull() => this["PE_DOKUART_GUID"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_PE_DOKUART' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_PE_DOKUART' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_PE_DOKUART' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_PE_DOKUART' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class N_PA_DOKUARTDataTable : TypedTableBase<N_PA_DOKUARTRow>
        {
            /// <summary>
            /// Same layout as N_PE_DOKUART, with the PA_ prefix.
            /// </summary>
            public N_PA_DOKUARTDataTable()
            {
                TableName = "N_PA_DOKUART";
                Columns.Add("PA_DOKUART_NR", typeof(int));
                Columns.Add("PA_DOKUART_BEZ", typeof(string));
                Columns.Add("PA_DOKUART_GUID", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            public int Count => Rows.Count;

            public N_PA_DOKUARTRow this[int index] => (N_PA_DOKUARTRow)Rows[index];

            public N_PA_DOKUARTRow NewN_PA_DOKUARTRow() => (N_PA_DOKUARTRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new N_PA_DOKUARTRow(builder);

            protected override Type GetRowType() => typeof(N_PA_DOKUARTRow);
        }

        public partial class N_PA_DOKUARTRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal N_PA_DOKUARTRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// PA_DOKUART_NR throws on DBNull.
            /// </summary>
            public int PA_DOKUART_NR
            {
                get
                {
                    if (IsNull("PA_DOKUART_NR"))
                    {
                        throw new StrongTypingException("The value for column 'PA_DOKUART_NR' in table 'N_PA_DOKUART' is DBNull.");
                    }

                    return (int)this["PA_DOKUART_NR"];
                }
                set => this["PA_DOKUART_NR"] = value;
            }

            public bool IsPA_DOKUART_NRNull() => IsNull("PA_DOKUART_NR");

            public void SetPA_DOKUART_NRNull() => this["PA_DOKUART_NR"] = DBNull.Value;

            public string PA_DOKUART_BEZ
            {
                get
                {
                    if (IsNull("PA_DOKUART_BEZ"))
                    {
                        throw new StrongTypingException("The value for column 'PA_DOKUART_BEZ' in table 'N_PA_DOKUART' is DBNull.");
                    }

                    return (string)this["PA_DOKUART_BEZ"];
                }
                set => this["PA_DOKUART_BEZ"] = value;
            }

            public bool IsPA_DOKUART_BEZNull() => IsNull("PA_DOKUART_BEZ");

            public void SetPA_DOKUART_BEZNull() => this["PA_DOKUART_BEZ"] = DBNull.Value;

            /// <summary>
            /// PA_DOKUART_GUID is a string and is returned as stored.
            /// </summary>
            public string PA_DOKUART_GUID
            {
                get
                {
                    if (IsNull("PA_DOKUART_GUID"))
                    {
                        throw new StrongTypingException("The value for column 'PA_DOKUART_GUID' in table 'N_PA_DOKUART' is DBNull.");
                    }

                    return (string)this["PA_DOKUART_GUID"];
                }
                set => this["PA_DOKUART_GUID"] = value;
            }

            public bool IsPA_DOKUART_GUIDNull() => IsNull("PA_DOKUART_GUID");

            public void SetPA_DOKUART_GUIDNull() => this["PA_DOKUART_GUID"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'N_PA_DOKUART' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'N_PA_DOKUART' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'N_PA_DOKUART' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'N_PA_DOKUART' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class SYS_TORDERELDataTable : TypedTableBase<SYS_TORDERELRow>
        {
            /// <summary>
            /// One string column, DB_VERSION, which is the column the adapter's Update writes.
            /// </summary>
            public SYS_TORDERELDataTable()
            {
                TableName = "SYS_TORDEREL";
                Columns.Add("DB_VERSION", typeof(string));
            }

            /// <summary>
            /// Stays 0 unless rows are added in memory, because the adapter shown has no Fill.
            /// </summary>
            public int Count => Rows.Count;

            public SYS_TORDERELRow this[int index] => (SYS_TORDERELRow)Rows[index];

            public SYS_TORDERELRow NewSYS_TORDERELRow() => (SYS_TORDERELRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SYS_TORDERELRow(builder);

            protected override Type GetRowType() => typeof(SYS_TORDERELRow);
        }

        public partial class SYS_TORDERELRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal SYS_TORDERELRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// DB_VERSION throws on DBNull.
            /// </summary>
            public string DB_VERSION
            {
                get
                {
                    if (IsNull("DB_VERSION"))
                    {
                        throw new StrongTypingException("The value for column 'DB_VERSION' in table 'SYS_TORDEREL' is DBNull.");
                    }

                    return (string)this["DB_VERSION"];
                }
                set => this["DB_VERSION"] = value;
            }

            public bool IsDB_VERSIONNull() => IsNull("DB_VERSION");

            public void SetDB_VERSIONNull() => this["DB_VERSION"] = DBNull.Value;
        }

        public partial class XSACLDataTable : TypedTableBase<XSACLRow>
        {
            /// <summary>
            /// ID and ACLNAME only, as selected by the adapter's Fill.
            /// </summary>
            public XSACLDataTable()
            {
                TableName = "XSACL";
                Columns.Add("ID", typeof(int));
                Columns.Add("ACLNAME", typeof(string));
            }

            public int Count => Rows.Count;

            public XSACLRow this[int index] => (XSACLRow)Rows[index];

            public XSACLRow NewXSACLRow() => (XSACLRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new XSACLRow(builder);

            protected override Type GetRowType() => typeof(XSACLRow);
        }

        public partial class XSACLRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal XSACLRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// ID is an int and throws on DBNull.
            /// </summary>
            public int ID
            {
                get
                {
                    if (IsNull("ID"))
                    {
                        throw new StrongTypingException("The value for column 'ID' in table 'XSACL' is DBNull.");
                    }

                    return (int)this["ID"];
                }
                set => this["ID"] = value;
            }

            public bool IsIDNull() => IsNull("ID");

            public void SetIDNull() => this["ID"] = DBNull.Value;

            /// <summary>
            /// ACLNAME throws on DBNull.
            /// </summary>
            public string ACLNAME
            {
                get
                {
                    if (IsNull("ACLNAME"))
                    {
                        throw new StrongTypingException("The value for column 'ACLNAME' in table 'XSACL' is DBNull.");
                    }

                    return (string)this["ACLNAME"];
                }
                set => this["ACLNAME"] = value;
            }

            public bool IsACLNAMENull() => IsNull("ACLNAME");

            public void SetACLNAMENull() => this["ACLNAME"] = DBNull.Value;
        }

        public partial class XSGRPDataTable : TypedTableBase<XSGRPRow>
        {
            /// <summary>
            /// Four columns: the int ID and three strings, as selected by the adapter's Fill.
            /// </summary>
            public XSGRPDataTable()
            {
                TableName = "XSGRP";
                Columns.Add("ID", typeof(int));
                Columns.Add("FULLNAME", typeof(string));
                Columns.Add("DISPLAYNAME", typeof(string));
                Columns.Add("DESCRIPTION", typeof(string));
            }

            public int Count => Rows.Count;

            public XSGRPRow this[int index] => (XSGRPRow)Rows[index];

            public XSGRPRow NewXSGRPRow() => (XSGRPRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new XSGRPRow(builder);

            protected override Type GetRowType() => typeof(XSGRPRow);
        }

        public partial class XSGRPRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal XSGRPRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// ID is an int and throws on DBNull.
            /// </summary>
            public int ID
            {
                get
                {
                    if (IsNull("ID"))
                    {
                        throw new StrongTypingException("The value for column 'ID' in table 'XSGRP' is DBNull.");
                    }

                    return (int)this["ID"];
                }
                set => this["ID"] = value;
            }

            public bool IsIDNull() => IsNull("ID");

            public void SetIDNull() => this["ID"] = DBNull.Value;

            public string FULLNAME
            {
                get
                {
                    if (IsNull("FULLNAME"))
                    {
                        throw new StrongTypingException("The value for column 'FULLNAME' in table 'XSGRP' is DBNull.");
                    }

                    return (string)this["FULLNAME"];
                }
                set => this["FULLNAME"] = value;
            }

            public bool IsFULLNAMENull() => IsNull("FULLNAME");

            public void SetFULLNAMENull() => this["FULLNAME"] = DBNull.Value;

            /// <summary>
            /// DISPLAYNAME throws on DBNull. FULLNAME and DESCRIPTION behave the same.
            /// </summary>
            public string DISPLAYNAME
            {
                get
                {
                    if (IsNull("DISPLAYNAME"))
                    {
                        throw new StrongTypingException("The value for column 'DISPLAYNAME' in table 'XSGRP' is DBNull.");
                    }

                    return (string)this["DISPLAYNAME"];
                }
                set => this["DISPLAYNAME"] = value;
            }

            public bool IsDISPLAYNAMENull() => IsNull("DISPLAYNAME");

            public void SetDISPLAYNAMENull() => this["DISPLAYNAME"] = DBNull.Value;

            public string DESCRIPTION
            {
                get
                {
                    if (IsNull("DESCRIPTION"))
                    {
                        throw new StrongTypingException("The value for column 'DESCRIPTION' in table 'XSGRP' is DBNull.");
                    }

                    return (string)this["DESCRIPTION"];
                }
                set => this["DESCRIPTION"] = value;
            }

            public bool IsDESCRIPTIONNull() => IsNull("DESCRIPTION");

            public void SetDESCRIPTIONNull() => this["DESCRIPTION"] = DBNull.Value;
        }

        public partial class XSUSR_SchemaDataTable : TypedTableBase<XSUSR_SchemaRow>
        {
            /// <summary>
            /// Ten columns, filled from the database table XSUSR_SCHEMA. The name used in memory
            /// keeps the XSUSR_Schema spelling.
            /// </summary>
            public XSUSR_SchemaDataTable()
            {
                TableName = "XSUSR_Schema";
                Columns.Add("ID", typeof(int));
                Columns.Add("ANMELDENAME", typeof(string));
                Columns.Add("LANGNAME", typeof(string));
                Columns.Add("VOLLNAME", typeof(string));
                Columns.Add("PNR", typeof(string));
                Columns.Add("USER_STATUS", typeof(string));
                Columns.Add("SYSINDEXSTATE", typeof(int));
                Columns.Add("SYSTIMESTAMP", typeof(DateTime));
                Columns.Add("SYSMODIFYUSER", typeof(string));
                Columns.Add("SYSROWID", typeof(string));
            }

            public int Count => Rows.Count;

            public XSUSR_SchemaRow this[int index] => (XSUSR_SchemaRow)Rows[index];

            public XSUSR_SchemaRow NewXSUSR_SchemaRow() => (XSUSR_SchemaRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new XSUSR_SchemaRow(builder);

            protected override Type GetRowType() => typeof(XSUSR_SchemaRow);
        }

        public partial class XSUSR_SchemaRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal XSUSR_SchemaRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// ID is an int and throws on DBNull.
            /// </summary>
            public int ID
            {
                get
                {
                    if (IsNull("ID"))
                    {
                        throw new StrongTypingException("The value for column 'ID' in table 'XSUSR_Schema' is DBNull.");
                    }

                    return (int)this["ID"];
                }
                set => this["ID"] = value;
            }

            public bool IsIDNull() => IsNull("ID");

            public void SetIDNull() => this["ID"] = DBNull.Value;

            /// <summary>
            /// ANMELDENAME throws on DBNull.
            /// </summary>
            public string ANMELDENAME
            {
                get
                {
                    if (IsNull("ANMELDENAME"))
                    {
                        throw new StrongTypingException("The value for column 'ANMELDENAME' in table 'XSUSR_Schema' is DBNull.");
                    }

                    return (string)this["ANMELDENAME"];
                }
                set => this["ANMELDENAME"] = value;
            }

            public bool IsANMELDENAMENull() => IsNull("ANMELDENAME");

            public void SetANMELDENAMENull() => this["ANMELDENAME"] = DBNull.Value;

            public string LANGNAME
            {
                get
                {
                    if (IsNull("LANGNAME"))
                    {
                        throw new StrongTypingException("The value for column 'LANGNAME' in table 'XSUSR_Schema' is DBNull.");
                    }

                    return (string)this["LANGNAME"];
                }
                set => this["LANGNAME"] = value;
            }

            public bool IsLANGNAMENull() => IsNull("LANGNAME");

            public void SetLANGNAMENull() => this["LANGNAME"] = DBNull.Value;

            public string VOLLNAME
            {
                get
                {
                    if (IsNull("VOLLNAME"))
                    {
                        throw new StrongTypingException("The value for column 'VOLLNAME' in table 'XSUSR_Schema' is DBNull.");
                    }

                    return (string)this["VOLLNAME"];
                }
                set => this["VOLLNAME"] = value;
            }

            public bool IsVOLLNAMENull() => IsNull("VOLLNAME");

            public void SetVOLLNAMENull() => this["VOLLNAME"] = DBNull.Value;

            /// <summary>
            /// PNR is held as a string.
            /// </summary>
            public string PNR
            {
                get
                {
                    if (IsNull("PNR"))
                    {
                        throw new StrongTypingException("The value for column 'PNR' in table 'XSUSR_Schema' is DBNull.");
                    }

                    return (string)this["PNR"];
                }
                set => this["PNR"] = value;
            }

            public bool IsPNRNull() => IsNull("PNR");

            public void SetPNRNull() => this["PNR"] = DBNull.Value;

            /// <summary>
            /// USER_STATUS is a string column and throws on DBNull.
            /// </summary>
            public string USER_STATUS
            {
                get
                {
                    if (IsNull("USER_STATUS"))
                    {
                        throw new StrongTypingException("The value for column 'USER_STATUS' in table 'XSUSR_Schema' is DBNull.");
                    }

                    return (string)this["USER_STATUS"];
                }
                set => this["USER_STATUS"] = value;
            }

            public bool IsUSER_STATUSNull() => IsNull("USER_STATUS");

            public void SetUSER_STATUSNull() => this["USER_STATUS"] = DBNull.Value;

            public int SYSINDEXSTATE
            {
                get
                {
                    if (IsNull("SYSINDEXSTATE"))
                    {
                        throw new StrongTypingException("The value for column 'SYSINDEXSTATE' in table 'XSUSR_Schema' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSTIMESTAMP' in table 'XSUSR_Schema' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSMODIFYUSER' in table 'XSUSR_Schema' is DBNull.");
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
                        throw new StrongTypingException("The value for column 'SYSROWID' in table 'XSUSR_Schema' is DBNull.");
                    }

                    return (string)this["SYSROWID"];
                }
                set => this["SYSROWID"] = value;
            }

            public bool IsSYSROWIDNull() => IsNull("SYSROWID");

            public void SetSYSROWIDNull() => this["SYSROWID"] = DBNull.Value;
        }

        public partial class u_dms_eigenschaftenDataTable : TypedTableBase<u_dms_eigenschaftenRow>
        {
            /// <summary>
            /// Two string columns, eigenschaft and wert, with no key set in memory.
            /// </summary>
            public u_dms_eigenschaftenDataTable()
            {
                TableName = "u_dms_eigenschaften";
                Columns.Add("eigenschaft", typeof(string));
                Columns.Add("wert", typeof(string));
            }

            public int Count => Rows.Count;

            public u_dms_eigenschaftenRow this[int index] => (u_dms_eigenschaftenRow)Rows[index];

            public u_dms_eigenschaftenRow Newu_dms_eigenschaftenRow() => (u_dms_eigenschaftenRow)NewRow();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new u_dms_eigenschaftenRow(builder);

            protected override Type GetRowType() => typeof(u_dms_eigenschaftenRow);
        }

        public partial class u_dms_eigenschaftenRow : DataRow
        {
            /// <summary>
            /// Reached only through the table's NewRowFromBuilder.
            /// </summary>
            internal u_dms_eigenschaftenRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// eigenschaft is the value every statement of the adapter matches on.
            /// </summary>
            public string eigenschaft
            {
                get
                {
                    if (IsNull("eigenschaft"))
                    {
                        throw new StrongTypingException("The value for column 'eigenschaft' in table 'u_dms_eigenschaften' is DBNull.");
                    }

                    return (string)this["eigenschaft"];
                }
                set => this["eigenschaft"] = value;
            }

            public bool IseigenschaftNull() => IsNull("eigenschaft");

            public void SeteigenschaftNull() => this["eigenschaft"] = DBNull.Value;

            public string wert
            {
                get
                {
                    if (IsNull("wert"))
                    {
                        throw new StrongTypingException("The value for column 'wert' in table 'u_dms_eigenschaften' is DBNull.");
                    }

                    return (string)this["wert"];
                }
                set => this["wert"] = value;
            }

            /// <summary>
            /// Use this before reading wert when a row may hold NULL there.
            /// </summary>
            public bool IswertNull() => IsNull("wert");

            public void SetwertNull() => this["wert"] = DBNull.Value;
        }

    }
}

namespace PeldeRel.Configuration.Data.Database.DataSetDmsTableAdapters
{
    public partial class N_ARP_BEREICHTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every row of N_ARP_BEREICH, with no WHERE and no ORDER BY, so the row order is
        /// whatever the database returns. The column list matches the typed table's columns name
        /// for name.
        /// </summary>
        public virtual int Fill(DataSetDms.N_ARP_BEREICHDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ARP_BEREICH_ID, ARP_BEREICH_ACL, ARP_BEREICH_BEZ, ARP_BEREICH_BEZ_DMS, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_ARP_BEREICH");
        }

        public virtual int Insert(object arp_bereich_id, object arp_bereich_acl, object arp_bereich_bez, object arp_bereich_bez_dms, object systimestamp, object sysmodifyuser, object sysindexstate, object sysrowid)
        {
            return Execute("INSERT INTO N_ARP_BEREICH (ARP_BEREICH_ID, ARP_BEREICH_ACL, ARP_BEREICH_BEZ, ARP_BEREICH_BEZ_DMS, SYSTIMESTAMP, SYSMODIFYUSER, SYSINDEXSTATE, SYSROWID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", arp_bereich_id, arp_bereich_acl, arp_bereich_bez, arp_bereich_bez_dms, systimestamp, sysmodifyuser, sysindexstate, sysrowid);
        }

        /// <summary>
        /// Writes four columns of the row whose SYSROWID equals original_sysrowid. ARP_BEREICH_ID,
        /// ARP_BEREICH_BEZ and SYSINDEXSTATE stay as they are. If no row has that SYSROWID, the
        /// statement changes nothing.
        /// </summary>
        public virtual int Update(object arp_bereich_acl, object arp_bereich_bez_dms, object systimestamp, object sysmodifyuser, object original_sysrowid)
        {
            return Execute("UPDATE N_ARP_BEREICH SET ARP_BEREICH_ACL = @p0, ARP_BEREICH_BEZ_DMS = @p1, SYSTIMESTAMP = @p2, SYSMODIFYUSER = @p3 WHERE SYSROWID = @p4", arp_bereich_acl, arp_bereich_bez_dms, systimestamp, sysmodifyuser, original_sysrowid);
        }

        /// <summary>
        /// Removes only the row with that SYSROWID. N_BETREFF_EXT rows that still hold its
        /// ARP_BEREICH_ID are marked 'Bereich' the next time RunCheckUpdateBereich runs.
        /// </summary>
        public virtual int Delete(object original_sysrowid)
        {
            return Execute("DELETE FROM N_ARP_BEREICH WHERE SYSROWID = @p0", original_sysrowid);
        }

        /// <summary>
        /// Collects the Added, Modified and Deleted rows, leaving out Unchanged and Detached ones.
        /// It hands them to UpdateRows with the table name and SYSROWID as the key column name.
        /// Deleted rows are included through DataViewRowState.Deleted, even though their current
        /// values can no longer be read.
        /// </summary>
        public virtual int Update(DataSetDms.N_ARP_BEREICHDataTable dataTable)
        {
            // Select with a null filter and a null sort returns the matching rows in their order
            // in the table.
            return UpdateRows(dataTable.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted), "N_ARP_BEREICH", "SYSROWID");
        }

        /// <summary>
        /// Lets a caller send chosen rows only. Calling Update() with no arguments passes an empty
        /// array, and a typed table argument binds to the overload above instead.
        /// </summary>
        public virtual int Update(params DataRow[] dataRows)
        {
            return UpdateRows(dataRows, "N_ARP_BEREICH", "SYSROWID");
        }
    }

    public partial class N_ARP_ORDNERTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every row and all nine columns of N_ARP_ORDNER, without ORDER BY.
        /// </summary>
        public virtual int Fill(DataSetDms.N_ARP_ORDNERDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ARP_ORDNER_ID, ARP_ORDNER_ACL, ARP_ORDNER_BEZ, ARP_BEREICH_LINK, ARP_BEREICH_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_ARP_ORDNER");
        }

        public virtual int Insert(object arp_ordner_id, object arp_ordner_acl, object arp_ordner_bez, object arp_bereich_link, object systimestamp, object arp_bereich_bez, object sysmodifyuser, object sysindexstate, object sysrowid)
        {
            return Execute("INSERT INTO N_ARP_ORDNER (ARP_ORDNER_ID, ARP_ORDNER_ACL, ARP_ORDNER_BEZ, ARP_BEREICH_LINK, SYSTIMESTAMP, ARP_BEREICH_BEZ, SYSMODIFYUSER, SYSINDEXSTATE, SYSROWID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)", arp_ordner_id, arp_ordner_acl, arp_ordner_bez, arp_bereich_link, systimestamp, arp_bereich_bez, sysmodifyuser, sysindexstate, sysrowid);
        }

        /// <summary>
        /// Writes six columns of the row with the given SYSROWID, including the copied
        /// ARP_BEREICH_BEZ and ARP_BEREICH_LINK. ARP_ORDNER_ID and SYSINDEXSTATE stay unchanged.
        /// </summary>
        public virtual int Update(object arp_ordner_acl, object arp_ordner_bez, object systimestamp, object sysmodifyuser, object arp_bereich_bez, object arp_bereich_link, object original_sysrowid)
        {
            return Execute("UPDATE N_ARP_ORDNER SET ARP_ORDNER_ACL = @p0, ARP_ORDNER_BEZ = @p1, SYSTIMESTAMP = @p2, SYSMODIFYUSER = @p3, ARP_BEREICH_BEZ = @p4, ARP_BEREICH_LINK = @p5 WHERE SYSROWID = @p6", arp_ordner_acl, arp_ordner_bez, systimestamp, sysmodifyuser, arp_bereich_bez, arp_bereich_link, original_sysrowid);
        }

        /// <summary>
        /// Removes the row with that SYSROWID. N_BETREFF_EXT rows that still hold its ARP_ORDNER_ID
        /// are marked 'Ordner' by the next RunCheckUpdateOrdner.
        /// </summary>
        public virtual int Delete(object original_sysrowid)
        {
            return Execute("DELETE FROM N_ARP_ORDNER WHERE SYSROWID = @p0", original_sysrowid);
        }

        /// <summary>
        /// Sends the Added, Modified and Deleted rows to UpdateRows, keyed by SYSROWID.
        /// </summary>
        public virtual int Update(DataSetDms.N_ARP_ORDNERDataTable dataTable)
        {
            return UpdateRows(dataTable.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted), "N_ARP_ORDNER", "SYSROWID");
        }

        /// <summary>
        /// Sends only the given rows. With no arguments the array is empty.
        /// </summary>
        public virtual int Update(params DataRow[] dataRows)
        {
            return UpdateRows(dataRows, "N_ARP_ORDNER", "SYSROWID");
        }
    }

    public partial class N_ARP_REGISTERTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every row and all eight columns of N_ARP_REGISTER, without ORDER BY.
        /// </summary>
        public virtual int Fill(DataSetDms.N_ARP_REGISTERDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ARP_REGISTER_ID, ARP_REGISTER_ACL, ARP_REGISTER_BEZ, ARP_ORDNER_LINK, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_ARP_REGISTER");
        }

        public virtual int Insert(object arp_register_id, object arp_register_acl, object arp_register_bez, object arp_ordner_link, object systimestamp, object sysmodifyuser, object sysindexstate, object sysrowid)
        {
            return Execute("INSERT INTO N_ARP_REGISTER (ARP_REGISTER_ID, ARP_REGISTER_ACL, ARP_REGISTER_BEZ, ARP_ORDNER_LINK, SYSTIMESTAMP, SYSMODIFYUSER, SYSINDEXSTATE, SYSROWID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", arp_register_id, arp_register_acl, arp_register_bez, arp_ordner_link, systimestamp, sysmodifyuser, sysindexstate, sysrowid);
        }

        /// <summary>
        /// Writes ACL, BEZ, ARP_ORDNER_LINK, SYSTIMESTAMP and SYSMODIFYUSER of the row with the
        /// given SYSROWID. ARP_REGISTER_ID and SYSINDEXSTATE stay unchanged.
        /// </summary>
        public virtual int Update(object arp_register_acl, object arp_register_bez, object arp_ordner_link, object systimestamp, object sysmodifyuser, object original_sysrowid)
        {
            return Execute("UPDATE N_ARP_REGISTER SET ARP_REGISTER_ACL = @p0, ARP_REGISTER_BEZ = @p1, ARP_ORDNER_LINK = @p2, SYSTIMESTAMP = @p3, SYSMODIFYUSER = @p4 WHERE SYSROWID = @p5", arp_register_acl, arp_register_bez, arp_ordner_link, systimestamp, sysmodifyuser, original_sysrowid);
        }

        /// <summary>
        /// Removes the row with that SYSROWID. N_BETREFF_EXT rows that still hold its
        /// ARP_REGISTER_ID are marked 'Register' by the next RunCheckUpdateRegister.
        /// </summary>
        public virtual int Delete(object original_sysrowid)
        {
            return Execute("DELETE FROM N_ARP_REGISTER WHERE SYSROWID = @p0", original_sysrowid);
        }

        /// <summary>
        /// Sends the Added, Modified and Deleted rows to UpdateRows, keyed by SYSROWID.
        /// </summary>
        public virtual int Update(DataSetDms.N_ARP_REGISTERDataTable dataTable)
        {
            return UpdateRows(dataTable.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted), "N_ARP_REGISTER", "SYSROWID");
        }

        /// <summary>
        /// Sends only the given rows.
        /// </summary>
        public virtual int Update(params DataRow[] dataRows)
        {
            return UpdateRows(dataRows, "N_ARP_REGISTER", "SYSROWID");
        }
    }

    public partial class N_DOKU_STATUSTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every status ordered by DOKU_STATUS_REIHENFOLGE, so the query returns the lowest
        /// order value first.
        /// </summary>
        public virtual int Fill(DataSetDms.N_DOKU_STATUSDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT DOKU_STATUS_ID, DOKU_STATUS_BEZ, DOKU_STATUS_NICHTEDITIERBAR, DOKU_STATUS_KONTEXT, DOKU_STATUS_KOLI, DOKU_STATUS_STANDARD, DOKU_STATUS_REIHENFOLGE, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_DOKU_STATUS ORDER BY DOKU_STATUS_REIHENFOLGE");
        }

        /// <summary>
        /// Runs the full SELECT restricted to rows whose DOKU_STATUS_BEZ equals the argument, so
        /// the table it fills holds the matches. A caller checks whether any row came back to learn
        /// whether the name is in use.
        /// </summary>
        public virtual int ExistEntry(DataSetDms.N_DOKU_STATUSDataTable dataTable, object dokuStatusBez)
        {
            return FillTable(dataTable, "SELECT DOKU_STATUS_ID, DOKU_STATUS_BEZ, DOKU_STATUS_NICHTEDITIERBAR, DOKU_STATUS_KONTEXT, DOKU_STATUS_KOLI, DOKU_STATUS_STANDARD, DOKU_STATUS_REIHENFOLGE, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_DOKU_STATUS WHERE DOKU_STATUS_BEZ = @p0", dokuStatusBez);
        }

        /// <summary>
        /// The eleven values follow the INSERT column list, which here matches the typed table's
        /// column order except that SYSROWID, SYSMODIFYUSER and SYSTIMESTAMP come last, in reverse
        /// order.
        /// </summary>
        public virtual int Insert(object doku_status_id, object doku_status_bez, object doku_status_nichteditierbar, object doku_status_kontext, object doku_status_koli, object doku_status_standard, object doku_status_reihenfolge, object sysindexstate, object sysrowid, object sysmodifyuser, object systimestamp)
        {
            return Execute("INSERT INTO N_DOKU_STATUS (DOKU_STATUS_ID, DOKU_STATUS_BEZ, DOKU_STATUS_NICHTEDITIERBAR, DOKU_STATUS_KONTEXT, DOKU_STATUS_KOLI, DOKU_STATUS_STANDARD, DOKU_STATUS_REIHENFOLGE, SYSINDEXSTATE, SYSROWID, SYSMODIFYUSER, SYSTIMESTAMP) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)", doku_status_id, doku_status_bez, doku_status_nichteditierbar, doku_status_kontext, doku_status_koli, doku_status_standard, doku_status_reihenfolge, sysindexstate, sysrowid, sysmodifyuser, systimestamp);
        }

        /// <summary>
        /// Deletes only when both DOKU_STATUS_ID and DOKU_STATUS_BEZ match. A NULL in either
        /// database column never compares equal in SQL, so such a row cannot be removed by this
        /// statement.
        /// </summary>
        public virtual int Delete(object original_doku_status_id, object original_doku_status_bez)
        {
            return Execute("DELETE FROM N_DOKU_STATUS WHERE DOKU_STATUS_ID = @p0 AND DOKU_STATUS_BEZ = @p1", original_doku_status_id, original_doku_status_bez);
        }
    }

    public partial class N_BELEG_STATUSTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every status ordered by BELEG_STATUS_REIHENFOLGE.
        /// </summary>
        public virtual int Fill(DataSetDms.N_BELEG_STATUSDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT BELEG_STATUS_ID, BELEG_STATUS_BEZ, BELEG_STATUS_NICHTEDITIERBAR, BELEG_STATUS_KONTEXT, BELEG_STATUS_KOLI, BELEG_STATUS_STANDARD, BELEG_STATUS_REIHENFOLGE, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_BELEG_STATUS ORDER BY BELEG_STATUS_REIHENFOLGE");
        }

        /// <summary>
        /// Same as the DOKU_STATUS ExistEntry, but compares BELEG_STATUS_BEZ with the argument.
        /// </summary>
        public virtual int ExistEntry(DataSetDms.N_BELEG_STATUSDataTable dataTable, object belegStatusBez)
        {
            return FillTable(dataTable, "SELECT BELEG_STATUS_ID, BELEG_STATUS_BEZ, BELEG_STATUS_NICHTEDITIERBAR, BELEG_STATUS_KONTEXT, BELEG_STATUS_KOLI, BELEG_STATUS_STANDARD, BELEG_STATUS_REIHENFOLGE, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_BELEG_STATUS WHERE BELEG_STATUS_BEZ = @p0", belegStatusBez);
        }

        public virtual int Insert(object beleg_status_bez, object beleg_status_id, object sysrowid, object beleg_status_kontext, object beleg_status_koli, object beleg_status_standard, object sysindexstate, object beleg_status_reihenfolge, object systimestamp, object sysmodifyuser, object beleg_status_nichteditierbar)
        {
            return Execute("INSERT INTO N_BELEG_STATUS (BELEG_STATUS_BEZ, BELEG_STATUS_ID, SYSROWID, BELEG_STATUS_KONTEXT, BELEG_STATUS_KOLI, BELEG_STATUS_STANDARD, SYSINDEXSTATE, BELEG_STATUS_REIHENFOLGE, SYSTIMESTAMP, SYSMODIFYUSER, BELEG_STATUS_NICHTEDITIERBAR) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)", beleg_status_bez, beleg_status_id, sysrowid, beleg_status_kontext, beleg_status_koli, beleg_status_standard, sysindexstate, beleg_status_reihenfolge, systimestamp, sysmodifyuser, beleg_status_nichteditierbar);
        }

        /// <summary>
        /// Deletes only when both BELEG_STATUS_ID and BELEG_STATUS_BEZ match the given values.
        /// </summary>
        public virtual int Delete(object original_beleg_status_id, object original_beleg_status_bez)
        {
            return Execute("DELETE FROM N_BELEG_STATUS WHERE BELEG_STATUS_ID = @p0 AND BELEG_STATUS_BEZ = @p1", original_beleg_status_id, original_beleg_status_bez);
        }
    }

    public partial class N_BETREFF_EXTTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every row and all twenty-three columns of N_BETREFF_EXT, including Fehler.
        /// </summary>
        public virtual int Fill(DataSetDms.N_BETREFF_EXTDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ARP_BEREICH_BEZ, ARP_BEREICH_ID, ARP_ORDNER_BEZ, ARP_ORDNER_ID, ARP_REGISTER_BEZ, ARP_REGISTER_ID, BETREFF_EXT, PA_DOKUART_BEZ, PA_EMPFAENGER_BEZ, PA_DOKUART_NR, PA_STATUS, PE_ABSENDER_BEZ, PE_DOKUART_BEZ, PE_STATUS, PE_DOKUART_NR, WI_BEZ, FORMATREGEL, HANDAKTE_CHECK, Fehler, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_BETREFF_EXT");
        }

        /// <summary>
        /// Restricts the full SELECT to rows whose BETREFF_EXT equals the argument. More than one
        /// row can come back, because nothing in this code keeps BETREFF_EXT unique.
        /// </summary>
        public virtual int ExistBeschreibung(DataSetDms.N_BETREFF_EXTDataTable dataTable, object betreffExt)
        {
            return FillTable(dataTable, "SELECT ARP_BEREICH_BEZ, ARP_BEREICH_ID, ARP_ORDNER_BEZ, ARP_ORDNER_ID, ARP_REGISTER_BEZ, ARP_REGISTER_ID, BETREFF_EXT, PA_DOKUART_BEZ, PA_EMPFAENGER_BEZ, PA_DOKUART_NR, PA_STATUS, PE_ABSENDER_BEZ, PE_DOKUART_BEZ, PE_STATUS, PE_DOKUART_NR, WI_BEZ, FORMATREGEL, HANDAKTE_CHECK, Fehler, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_BETREFF_EXT WHERE BETREFF_EXT = @p0", betreffExt);
        }

        /// <summary>
        /// Despite its name, filters on FORMATREGEL and not on SYSROWID. It returns the rows where
        /// FORMATREGEL is neither NULL nor an empty string.
        /// </summary>
        public virtual int FilterBySysRowId(DataSetDms.N_BETREFF_EXTDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ARP_BEREICH_BEZ, ARP_BEREICH_ID, ARP_ORDNER_BEZ, ARP_ORDNER_ID, ARP_REGISTER_BEZ, ARP_REGISTER_ID, BETREFF_EXT, PA_DOKUART_BEZ, PA_EMPFAENGER_BEZ, PA_DOKUART_NR, PA_STATUS, PE_ABSENDER_BEZ, PE_DOKUART_BEZ, PE_STATUS, PE_DOKUART_NR, WI_BEZ, FORMATREGEL, HANDAKTE_CHECK, Fehler, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_BETREFF_EXT WHERE FORMATREGEL IS NOT NULL AND FORMATREGEL <> ''");
        }

        /// <summary>
        /// Returns the rows whose Fehler holds text, which are the rows a RunCheckUpdate statement
        /// has marked. Run the checks first, or the result reflects marks from earlier runs only.
        /// </summary>
        public virtual int FillByExistsEntriesTheNotInArp(DataSetDms.N_BETREFF_EXTDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ARP_BEREICH_BEZ, ARP_BEREICH_ID, ARP_ORDNER_BEZ, ARP_ORDNER_ID, ARP_REGISTER_BEZ, ARP_REGISTER_ID, BETREFF_EXT, PA_DOKUART_BEZ, PA_EMPFAENGER_BEZ, PA_DOKUART_NR, PA_STATUS, PE_ABSENDER_BEZ, PE_DOKUART_BEZ, PE_STATUS, PE_DOKUART_NR, WI_BEZ, FORMATREGEL, HANDAKTE_CHECK, Fehler, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_BETREFF_EXT WHERE Fehler IS NOT NULL AND Fehler <> ''");
        }

        /// <summary>
        /// Sets Fehler to 'Bereich' on rows whose ARP_BEREICH_ID is set but missing from
        /// N_ARP_BEREICH. Example: with IDs 1 to 5 in N_ARP_BEREICH, a row holding 7 is marked. In
        /// SQL, NOT IN is never true if the subquery yields a NULL ID.
        /// </summary>
        public virtual int RunCheckUpdateBereich()
        {
            // Each check overwrites Fehler. Running Bereich, then Ordner, then Register leaves a
            // row that fails both the Bereich and the Register check marked 'Register'. No
            // statement here sets Fehler back to empty.
            return Execute("UPDATE N_BETREFF_EXT SET Fehler = 'Bereich' WHERE ARP_BEREICH_ID IS NOT NULL AND ARP_BEREICH_ID NOT IN (SELECT ARP_BEREICH_ID FROM N_ARP_BEREICH)");
        }

        /// <summary>
        /// Sets Fehler to 'Ordner' on rows whose ARP_ORDNER_ID is set but missing from
        /// N_ARP_ORDNER. Rows with a NULL ARP_ORDNER_ID are skipped.
        /// </summary>
        public virtual int RunCheckUpdateOrdner()
        {
            return Execute("UPDATE N_BETREFF_EXT SET Fehler = 'Ordner' WHERE ARP_ORDNER_ID IS NOT NULL AND ARP_ORDNER_ID NOT IN (SELECT ARP_ORDNER_ID FROM N_ARP_ORDNER)");
        }

        /// <summary>
        /// Sets Fehler to 'Register' on rows whose ARP_REGISTER_ID is set but missing from
        /// N_ARP_REGISTER. Like the other checks, it never clears an older mark.
        /// </summary>
        public virtual int RunCheckUpdateRegister()
        {
            return Execute("UPDATE N_BETREFF_EXT SET Fehler = 'Register' WHERE ARP_REGISTER_ID IS NOT NULL AND ARP_REGISTER_ID NOT IN (SELECT ARP_REGISTER_ID FROM N_ARP_REGISTER)");
        }

        /// <summary>
        /// Twenty-two values in INSERT column order. SYSINDEXSTATE, SYSMODIFYUSER and SYSTIMESTAMP
        /// come before WI_BEZ, FORMATREGEL and HANDAKTE_CHECK. Fehler is not set by this statement.
        /// </summary>
        public virtual int Insert(object arp_bereich_bez, object arp_bereich_id, object arp_ordner_bez, object arp_ordner_id, object arp_register_bez, object arp_register_id, object betreff_ext, object pa_dokuart_bez, object pa_empfaenger_bez, object pa_dokuart_nr, object pa_status, object pe_absender_bez, object pe_dokuart_bez, object pe_status, object pe_dokuart_nr, object sysindexstate, object sysmodifyuser, object systimestamp, object wi_bez, object formatregel, object handakte_check, object sysrowid)
        {
            return Execute("INSERT INTO N_BETREFF_EXT (ARP_BEREICH_BEZ, ARP_BEREICH_ID, ARP_ORDNER_BEZ, ARP_ORDNER_ID, ARP_REGISTER_BEZ, ARP_REGISTER_ID, BETREFF_EXT, PA_DOKUART_BEZ, PA_EMPFAENGER_BEZ, PA_DOKUART_NR, PA_STATUS, PE_ABSENDER_BEZ, PE_DOKUART_BEZ, PE_STATUS, PE_DOKUART_NR, SYSINDEXSTATE, SYSMODIFYUSER, SYSTIMESTAMP, WI_BEZ, FORMATREGEL, HANDAKTE_CHECK, SYSROWID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21)", arp_bereich_bez, arp_bereich_id, arp_ordner_bez, arp_ordner_id, arp_register_bez, arp_register_id, betreff_ext, pa_dokuart_bez, pa_empfaenger_bez, pa_dokuart_nr, pa_status, pe_absender_bez, pe_dokuart_bez, pe_status, pe_dokuart_nr, sysindexstate, sysmodifyuser, systimestamp, wi_bez, formatregel, handakte_check, sysrowid);
        }

        /// <summary>
        /// Rewrites every column except Fehler and SYSROWID of the row with the given SYSROWID. The
        /// parameter order swaps several pairs compared with Insert, for example ARP_ORDNER_ID
        /// before ARP_ORDNER_BEZ. A row corrected through this statement keeps its Fehler mark.
        /// </summary>
        public virtual int Update(object arp_bereich_bez, object arp_bereich_id, object arp_ordner_id, object arp_ordner_bez, object arp_register_bez, object betreff_ext, object arp_register_id, object pa_dokuart_bez, object pa_dokuart_nr, object pa_empfaenger_bez, object pa_status, object pe_absender_bez, object pe_dokuart_bez, object pe_dokuart_nr, object pe_status, object sysindexstate, object sysmodifyuser, object systimestamp, object wi_bez, object formatregel, object handakte_check, object original_sysrowid)
        {
            return Execute("UPDATE N_BETREFF_EXT SET ARP_BEREICH_BEZ = @p0, ARP_BEREICH_ID = @p1, ARP_ORDNER_ID = @p2, ARP_ORDNER_BEZ = @p3, ARP_REGISTER_BEZ = @p4, BETREFF_EXT = @p5, ARP_REGISTER_ID = @p6, PA_DOKUART_BEZ = @p7, PA_DOKUART_NR = @p8, PA_EMPFAENGER_BEZ = @p9, PA_STATUS = @p10, PE_ABSENDER_BEZ = @p11, PE_DOKUART_BEZ = @p12, PE_DOKUART_NR = @p13, PE_STATUS = @p14, SYSINDEXSTATE = @p15, SYSMODIFYUSER = @p16, SYSTIMESTAMP = @p17, WI_BEZ = @p18, FORMATREGEL = @p19, HANDAKTE_CHECK = @p20 WHERE SYSROWID = @p21", arp_bereich_bez, arp_bereich_id, arp_ordner_id, arp_ordner_bez, arp_register_bez, betreff_ext, arp_register_id, pa_dokuart_bez, pa_dokuart_nr, pa_empfaenger_bez, pa_status, pe_absender_bez, pe_dokuart_bez, pe_dokuart_nr, pe_status, sysindexstate, sysmodifyuser, systimestamp, wi_bez, formatregel, handakte_check, original_sysrowid);
        }

        /// <summary>
        /// Removes the row with that SYSROWID.
        /// </summary>
        public virtual int Delete(object original_sysrowid)
        {
            return Execute("DELETE FROM N_BETREFF_EXT WHERE SYSROWID = @p0", original_sysrowid);
        }

        /// <summary>
        /// Rewrites ID and BEZ on every row that holds both old values. Example: renaming Bereich 3
        /// from "A" to "B" means calling it with 3, "B", 3, "A". Rows with ID 3 but another BEZ are
        /// left alone.
        /// </summary>
        public virtual int Update_N_BETREFF_EXT_BEREICH(object arp_bereich_id, object arp_bereich_bez, object original_arp_bereich_id, object original_arp_bereich_bez)
        {
            return Execute("UPDATE N_BETREFF_EXT SET ARP_BEREICH_ID = @p0, ARP_BEREICH_BEZ = @p1 WHERE ARP_BEREICH_ID = @p2 AND ARP_BEREICH_BEZ = @p3", arp_bereich_id, arp_bereich_bez, original_arp_bereich_id, original_arp_bereich_bez);
        }

        /// <summary>
        /// Same rule for the ARP_ORDNER pair: only rows matching both the old ID and the old BEZ
        /// are changed.
        /// </summary>
        public virtual int Update_N_BETREFF_EXT_ORDNER(object arp_ordner_id, object arp_ordner_bez, object original_arp_ordner_id, object original_arp_ordner_bez)
        {
            return Execute("UPDATE N_BETREFF_EXT SET ARP_ORDNER_ID = @p0, ARP_ORDNER_BEZ = @p1 WHERE ARP_ORDNER_ID = @p2 AND ARP_ORDNER_BEZ = @p3", arp_ordner_id, arp_ordner_bez, original_arp_ordner_id, original_arp_ordner_bez);
        }

        /// <summary>
        /// Same rule for the ARP_REGISTER pair. A NULL old BEZ in the database never matches in
        /// SQL.
        /// </summary>
        public virtual int Update_N_BETREFF_EXT_REGISTER(object arp_register_id, object arp_register_bez, object original_arp_register_id, object original_arp_register_bez)
        {
            return Execute("UPDATE N_BETREFF_EXT SET ARP_REGISTER_ID = @p0, ARP_REGISTER_BEZ = @p1 WHERE ARP_REGISTER_ID = @p2 AND ARP_REGISTER_BEZ = @p3", arp_register_id, arp_register_bez, original_arp_register_id, original_arp_register_bez);
        }
    }

    public partial class I_ARCHIVTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Returns the archive rows matching both ARP_BEREICH_ID and ARP_BEREICH_BEZ. A row with
        /// the same ID but another BEZ is not returned.
        /// </summary>
        public virtual int FillByBereich(DataSetDms.I_ARCHIVDataTable dataTable, object bereichId, object bereichBez)
        {
            return FillTable(dataTable, "SELECT XXSYSID, DOKU_NR, DOKU_STATUS, ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_ID, ARP_REGISTER_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM I_ARCHIV WHERE ARP_BEREICH_ID = @p0 AND ARP_BEREICH_BEZ = @p1", bereichId, bereichBez);
        }

        /// <summary>
        /// Returns the archive rows matching both ARP_ORDNER_ID and ARP_ORDNER_BEZ.
        /// </summary>
        public virtual int FillByOrdner(DataSetDms.I_ARCHIVDataTable dataTable, object ordnerId, object ordnerBez)
        {
            return FillTable(dataTable, "SELECT XXSYSID, DOKU_NR, DOKU_STATUS, ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_ID, ARP_REGISTER_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM I_ARCHIV WHERE ARP_ORDNER_ID = @p0 AND ARP_ORDNER_BEZ = @p1", ordnerId, ordnerBez);
        }

        /// <summary>
        /// Returns the archive rows matching both ARP_REGISTER_ID and ARP_REGISTER_BEZ.
        /// </summary>
        public virtual int FillByRegister(DataSetDms.I_ARCHIVDataTable dataTable, object registerId, object registerBez)
        {
            return FillTable(dataTable, "SELECT XXSYSID, DOKU_NR, DOKU_STATUS, ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_ID, ARP_REGISTER_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM I_ARCHIV WHERE ARP_REGISTER_ID = @p0 AND ARP_REGISTER_BEZ = @p1", registerId, registerBez);
        }

        /// <summary>
        /// Returns the archive rows whose DOKU_STATUS equals the argument.
        /// </summary>
        public virtual int FillByStatus(DataSetDms.I_ARCHIVDataTable dataTable, object dokuStatus)
        {
            return FillTable(dataTable, "SELECT XXSYSID, DOKU_NR, DOKU_STATUS, ARP_BEREICH_ID, ARP_BEREICH_BEZ, ARP_ORDNER_ID, ARP_ORDNER_BEZ, ARP_REGISTER_ID, ARP_REGISTER_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM I_ARCHIV WHERE DOKU_STATUS = @p0", dokuStatus);
        }
    }

    public partial class I_BELEGTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Returns the rows of I_BELEG whose BELEG_STATUS equals the argument. This is the only
        /// query this adapter offers.
        /// </summary>
        public virtual int FillByStatus(DataSetDms.I_BELEGDataTable dataTable, object belegStatus)
        {
            return FillTable(dataTable, "SELECT XXSYSID, BELEG_NR, BELEG_STATUS, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM I_BELEG WHERE BELEG_STATUS = @p0", belegStatus);
        }
    }

    public partial class FilterTableAdapter : TableAdapterBase
    {
        /// <summary>The saved filters whose condition sets the column (spalte) to the value (wert).</summary>
        public virtual int Fill(DataSetDms.FilterDataTable dataTable, string spalte, string wert)
        {
            // spalte and wert are columns of the database table only. Both must equal the
            // arguments, and only name, LANGNAME and standard are read back.
            return FillTable(dataTable, "SELECT name, LANGNAME, standard FROM Filter WHERE spalte = @p0 AND wert = @p1", spalte, wert);
        }
    }

    public partial class K_STEMPELTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every stamp and all twelve columns, without ORDER BY.
        /// </summary>
        public virtual int Fill(DataSetDms.K_STEMPELDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT STEMPEL_ID, STEMPEL_GUID, STEMPEL_TEXT, STEMPEL_TEXT_GROESSE, STEMPEL_TEXT_FORM, STEMPEL_TEXT_FARBE, STEMPEL_SKALIERUNG, STEMPEL_GUELTIGKEIT, STEMPEL_NAME, STEMPEL_TEXT_ART, STEMPEL_PFAD, STEMPEL_POSITION FROM K_STEMPEL");
        }

        /// <summary>
        /// Returns the stamps whose STEMPEL_GUID equals the argument.
        /// </summary>
        public virtual int FillByGuid(DataSetDms.K_STEMPELDataTable dataTable, object stempelGuid)
        {
            return FillTable(dataTable, "SELECT STEMPEL_ID, STEMPEL_GUID, STEMPEL_TEXT, STEMPEL_TEXT_GROESSE, STEMPEL_TEXT_FORM, STEMPEL_TEXT_FARBE, STEMPEL_SKALIERUNG, STEMPEL_GUELTIGKEIT, STEMPEL_NAME, STEMPEL_TEXT_ART, STEMPEL_PFAD, STEMPEL_POSITION FROM K_STEMPEL WHERE STEMPEL_GUID = @p0", stempelGuid);
        }

        /// <summary>
        /// Returns the stamps assigned to the user through K_STEMPEL_ZUORDNUNG. Because it uses IN,
        /// a stamp assigned twice to the same user still appears once.
        /// </summary>
        public virtual int FillByUserId(DataSetDms.K_STEMPELDataTable dataTable, object userId)
        {
            return FillTable(dataTable, "SELECT STEMPEL_ID, STEMPEL_GUID, STEMPEL_TEXT, STEMPEL_TEXT_GROESSE, STEMPEL_TEXT_FORM, STEMPEL_TEXT_FARBE, STEMPEL_SKALIERUNG, STEMPEL_GUELTIGKEIT, STEMPEL_NAME, STEMPEL_TEXT_ART, STEMPEL_PFAD, STEMPEL_POSITION FROM K_STEMPEL WHERE STEMPEL_ID IN (SELECT STEMPEL_ID FROM K_STEMPEL_ZUORDNUNG WHERE USER_ID = @p0)", userId);
        }

        /// <summary>
        /// Matches on nine columns at once. STEMPEL_ID, STEMPEL_GUID and STEMPEL_GUELTIGKEIT are
        /// not compared, so stamps that differ only in those are all found. A stamp with any of the
        /// nine columns NULL is never found, since NULL never compares equal in SQL.
        /// </summary>
        public virtual int FillByExist(DataSetDms.K_STEMPELDataTable dataTable, object text, object textgroesse, object textForm, object textfarbe, object skaliert, object name, object schriftart, object pfad, object position)
        {
            return FillTable(dataTable, "SELECT STEMPEL_ID, STEMPEL_GUID, STEMPEL_TEXT, STEMPEL_TEXT_GROESSE, STEMPEL_TEXT_FORM, STEMPEL_TEXT_FARBE, STEMPEL_SKALIERUNG, STEMPEL_GUELTIGKEIT, STEMPEL_NAME, STEMPEL_TEXT_ART, STEMPEL_PFAD, STEMPEL_POSITION FROM K_STEMPEL WHERE STEMPEL_TEXT = @p0 AND STEMPEL_TEXT_GROESSE = @p1 AND STEMPEL_TEXT_FORM = @p2 AND STEMPEL_TEXT_FARBE = @p3 AND STEMPEL_SKALIERUNG = @p4 AND STEMPEL_NAME = @p5 AND STEMPEL_TEXT_ART = @p6 AND STEMPEL_PFAD = @p7 AND STEMPEL_POSITION = @p8", text, textgroesse, textForm, textfarbe, skaliert, name, schriftart, pfad, position);
        }

        /// <summary>
        /// Eleven values in INSERT column order, starting with the caller-supplied STEMPEL_GUID.
        /// STEMPEL_ID is not in the column list.
        /// </summary>
        public virtual int Insert(object stempel_guid, object stempel_text, object stempel_text_groesse, object stempel_text_form, object stempel_text_farbe, object stempel_skalierung, object stempel_gueltigkeit, object stempel_name, object stempel_text_art, object stempel_pfad, object stempel_position)
        {
            return Execute("INSERT INTO K_STEMPEL (STEMPEL_GUID, STEMPEL_TEXT, STEMPEL_TEXT_GROESSE, STEMPEL_TEXT_FORM, STEMPEL_TEXT_FARBE, STEMPEL_SKALIERUNG, STEMPEL_GUELTIGKEIT, STEMPEL_NAME, STEMPEL_TEXT_ART, STEMPEL_PFAD, STEMPEL_POSITION) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)", stempel_guid, stempel_text, stempel_text_groesse, stempel_text_form, stempel_text_farbe, stempel_skalierung, stempel_gueltigkeit, stempel_name, stempel_text_art, stempel_pfad, stempel_position);
        }

        /// <summary>
        /// Deletes the stamp with that STEMPEL_GUID. The statement names only K_STEMPEL.
        /// </summary>
        public virtual int Delete(object original_stempel_guid)
        {
            return Execute("DELETE FROM K_STEMPEL WHERE STEMPEL_GUID = @p0", original_stempel_guid);
        }

        /// <summary>
        /// Deletes every row of K_STEMPEL. The rows of K_STEMPEL_ZUORDNUNG are removed separately
        /// by that adapter's ClearTable.
        /// </summary>
        public virtual int ClearTable()
        {
            return Execute("DELETE FROM K_STEMPEL");
        }

        /// <summary>
        /// Sends the Added, Modified and Deleted rows to UpdateRows with STEMPEL_ID as the key
        /// column name.
        /// </summary>
        public virtual int Update(DataSetDms.K_STEMPELDataTable dataTable)
        {
            return UpdateRows(dataTable.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted), "K_STEMPEL", "STEMPEL_ID");
        }

        /// <summary>
        /// Sends only the given rows, keyed by STEMPEL_ID.
        /// </summary>
        public virtual int Update(params DataRow[] dataRows)
        {
            return UpdateRows(dataRows, "K_STEMPEL", "STEMPEL_ID");
        }
    }

    public partial class K_STEMPEL_ZUORDNUNGTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Returns every user assignment of one stamp.
        /// </summary>
        public virtual int FillByStempelId(DataSetDms.K_STEMPEL_ZUORDNUNGDataTable dataTable, object stempelId)
        {
            return FillTable(dataTable, "SELECT STEMPEL_ID, USER_ID FROM K_STEMPEL_ZUORDNUNG WHERE STEMPEL_ID = @p0", stempelId);
        }

        /// <summary>
        /// Adds one pair without checking for an existing one, so calling it twice can store the
        /// same pair twice unless the database refuses it.
        /// </summary>
        public virtual int Insert(object stempel_id, object user_id)
        {
            return Execute("INSERT INTO K_STEMPEL_ZUORDNUNG (STEMPEL_ID, USER_ID) VALUES (@p0, @p1)", stempel_id, user_id);
        }

        /// <summary>
        /// Removes the pair only when both STEMPEL_ID and USER_ID match. Duplicate pairs are all
        /// removed by one call.
        /// </summary>
        public virtual int Delete(object original_stempel_id, object original_user_id)
        {
            return Execute("DELETE FROM K_STEMPEL_ZUORDNUNG WHERE STEMPEL_ID = @p0 AND USER_ID = @p1", original_stempel_id, original_user_id);
        }

        /// <summary>
        /// Deletes every assignment in K_STEMPEL_ZUORDNUNG.
        /// </summary>
        public virtual int ClearTable()
        {
            return Execute("DELETE FROM K_STEMPEL_ZUORDNUNG");
        }
    }

    public partial class N_ABS_EMPFTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every row of N_ABS_EMPF, without ORDER BY.
        /// </summary>
        public virtual int Fill(DataSetDms.N_ABS_EMPFDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ABS_EMPF_NR, ABS_EMPF_BEZ, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_ABS_EMPF");
        }
    }

    public partial class N_PE_DOKUARTTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every row of N_PE_DOKUART, without ORDER BY.
        /// </summary>
        public virtual int Fill(DataSetDms.N_PE_DOKUARTDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT PE_DOKUART_NR, PE_DOKUART_BEZ, PE_DOKUART_GUID, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_PE_DOKUART");
        }
    }

    public partial class N_PA_DOKUARTTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every row of N_PA_DOKUART, without ORDER BY.
        /// </summary>
        public virtual int Fill(DataSetDms.N_PA_DOKUARTDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT PA_DOKUART_NR, PA_DOKUART_BEZ, PA_DOKUART_GUID, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM N_PA_DOKUART");
        }
    }

    public partial class SYS_TORDERELTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// The statement has no WHERE clause, so every row of SYS_TORDEREL gets the new DB_VERSION.
        /// If the table is empty, nothing is written, because UPDATE never inserts.
        /// </summary>
        public virtual int Update(object dbVersion)
        {
            return Execute("UPDATE SYS_TORDEREL SET DB_VERSION = @p0", dbVersion);
        }
    }

    public partial class XSACLTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects ID and ACLNAME of every row of XSACL.
        /// </summary>
        public virtual int Fill(DataSetDms.XSACLDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ID, ACLNAME FROM XSACL");
        }
    }

    public partial class XSGRPTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Selects every row of XSGRP.
        /// </summary>
        public virtual int Fill(DataSetDms.XSGRPDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ID, FULLNAME, DISPLAYNAME, DESCRIPTION FROM XSGRP");
        }
    }

    public partial class XSUSR_SchemaTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Reads the database table XSUSR_SCHEMA into the typed table the DataSet calls
        /// XSUSR_Schema.
        /// </summary>
        public virtual int Fill(DataSetDms.XSUSR_SchemaDataTable dataTable)
        {
            return FillTable(dataTable, "SELECT ID, ANMELDENAME, LANGNAME, VOLLNAME, PNR, USER_STATUS, SYSINDEXSTATE, SYSTIMESTAMP, SYSMODIFYUSER, SYSROWID FROM XSUSR_SCHEMA");
        }
    }

    public partial class u_dms_eigenschaftenTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Returns the rows whose eigenschaft equals the argument. An empty result means no row for
        /// that eigenschaft exists.
        /// </summary>
        public virtual int FillByEigenschaft(DataSetDms.u_dms_eigenschaftenDataTable dataTable, object eigenschaft)
        {
            return FillTable(dataTable, "SELECT eigenschaft, wert FROM u_dms_eigenschaften WHERE eigenschaft = @p0", eigenschaft);
        }

        /// <summary>
        /// Adds a row without looking for an existing one. For an eigenschaft already present, it
        /// adds a second row unless a database constraint refuses it, and FillByEigenschaft then
        /// returns both.
        /// </summary>
        public virtual int Insert(object eigenschaft, object wert)
        {
            return Execute("INSERT INTO u_dms_eigenschaften (eigenschaft, wert) VALUES (@p0, @p1)", eigenschaft, wert);
        }

        /// <summary>
        /// Sets wert on every row whose eigenschaft matches. When no row matches, nothing changes
        /// and no row is added; adding one is what Insert is for.
        /// </summary>
        public virtual int Update(object wert, object original_eigenschaft)
        {
            return Execute("UPDATE u_dms_eigenschaften SET wert = @p0 WHERE eigenschaft = @p1", wert, original_eigenschaft);
        }
    }

}
