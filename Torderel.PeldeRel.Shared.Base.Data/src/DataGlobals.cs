/*
 * Holds string constants for the data layer: the pieces joined into service-lookup arguments, and
 * database settings.
 */
namespace Torderel.PeldeRel.Shared.Base.Data {
    internal static class DataGlobals {
        internal static class Contants {
            /// <summary>
            /// Joins a type name to a suffix; for example, IRegister plus DataManager gives
            /// IRegister_DataManager, the argument the composite service builds.
            /// </summary>
            internal const string ArgumentDelimiter = "_";
            internal const string CompositeService = "CompositeService";
            internal const string DataManager =  "DataManager";
        } // end of class Contants

        internal static class Database {
            internal const string ConnectionKey = "Torderel.PeldeRel.DmsDb";
            internal const string Name = "DMSDB.mdf";
            internal const string SectionName = "TORDEREL Database";
            internal const string KeyName = "Database";
            internal const string UserName = "D_DMSDB";
        } // end of class Database
    } // end of class DataGlobals
} // end of namespace Torderel.PeldeRel.Shared.Base.Data
