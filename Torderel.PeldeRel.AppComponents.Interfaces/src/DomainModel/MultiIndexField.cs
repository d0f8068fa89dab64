/*
 * Describes one index field of an indexing mask: its physical and display names, control type,
 * value list source, validation flag, backend handler and conversion type, formatting, input
 * restrictions and hint resources. Definitions are plain settable data with no checks, so nothing
 * here enforces the documented allowed values or patterns. MultiIndexValueField builds on this
 * type: its template constructor copies a definition's settings into a new object that then also
 * carries the field's current value.
 */
using System;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    /// <summary>
    /// Field defining a MD3 index-field
    /// </summary>
    public class MultiIndexField
    {
        /// <summary>
        /// Physical name of the field in the ECM backend.
        /// <para />
        /// (Backend Ecm 2.6: primarily IX_0 - IX_19)
        /// </summary>
        public string PhysicalName { get; set; }

        /// <summary>
        /// Name of the field displayed to the user.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// DMS control type of the index-field
        /// </summary>
        public MultiIndexControlType ControlType { get; set; }

        /// <summary>
        /// Value list of the field. 
        /// Can refer to a persisted list, a database list, an XML database list,
        /// a multiindex list (only applicable if the host control type and the field are hierarchical)
        /// or an XML internal list.
        /// <para />
        /// In database cases, the definition of the type is follows]
        /// <examplesHere />
        /// <description>
        /// For database lists without context table, enter the table name:
        ///
        /// FIB_MUST_SA
        ///
        /// For database lists with a context table the table name is seperated from the context table name by a colon:
        ///
        /// FIB_MUST_SA: SYS_KNOTEN
        ///
        /// The context table indicates to prompt the user for selecting a folder beneath which the database list
        /// is to be searched.
        ///
        /// Further information for database lists concerning the Framework mechanism:
        /// Virtual tables (types named *_VT) are not directly listed for query; instead, they are queried by a
        /// stored procedure (GetList). Also, the table for which the stored procedure searches is dynamically built out of
        /// the virtual table name by omitting the last three letters. In summary, virtual tables are used to introduce
        /// database lists for querying that do not reside in the Database belonging the connection string, but are directly
        /// or indirectly linked in.
        ///
        /// Examples:
        ///
        /// Database list is not been queried:
        /// FIB_MUST_SA_VT
        /// Specified table is FIB_MUST_SA in the connection's Database
        ///
        /// But database list is been qieried:
        /// FIB_MUST_SA_VT_TEST
        /// Specified table is FIB_MUST_SA_VT in test.dbo. Note that the schema is not specified and is thus defaulted
        /// to dbo (unless OPTIONS RESET SCHEMA is configured).
        /// </description>
        /// </summary>
        public string ValueList { get; set; }

        /// <summary>
        /// Indicator whether to validate the index-field's value on exit.
        /// </summary>
        public bool ValidateOnLeave { get; set; }

        /// <summary>
        /// Backend-type of the field.
        /// </summary>
        public MultiIndexFieldHandler FieldHandler { get; set; }

        /// <summary>
        /// Backend-type for conversion.
        /// <para />
        /// Allowed values: System.String, System.Int32, System.DateTime, System.Byte, System.Double
        /// </summary>
        public string BackendValueType { get; set; }

        /// <summary>
        /// Format string to be applied for .NET string conversion.
        /// </summary>
        public string FormatString { get; set; }

        /// <summary>
        /// Input mask defining valid input-characters in control.
        /// <para />
        /// Structure for the input mask is: <Mask Type>:<Pattern>
        /// <Mask Type>:
        /// n: Digits + space+ invalid characters are NOT allowed.
        /// N: Digits only.
        /// p: Digits and space only.
        /// P: Digits + any invalid characters + space, if those characters are mistaken for digits.
        /// l: Letters only.
        /// L: Letters + space only.
        /// c: Letters + digits only.
        /// C: Letters + digits + space only.
        /// a: Letters + space + digits + invalid characters are NOT allowed
        /// A: Letters + space + digits + invalid characters are allowed.
        /// i: Any printable ASCII character, excluding space. This field is case insensitive.
        /// I: Any printable ASCII character, excluding space. This field is case sensitive.
        /// o: Any printable ASCII character, including space (e.g., octal). This field is casesensitive.
        /// O: Any printable ASCII character including space. This field is case insensitive.
        /// h: Uppercase and lowercase hex values, A-F (hex).
        /// H: 1 through F and a through f (hex).
        /// <Pattern>:
        /// A set of characters that define a pattern for input.
        /// Examples:
        /// "i:\A-\D-\D D:\Test\Freitext.txt"
        /// Any amount of valid characters are allowed to match the pattern. If additional characters must may be
        /// masked out within the pattern, are NOT allowed.
        /// </summary>
        public string InputMask { get; set; }

        /// <summary>
        /// Number of nonmasked input characters
        /// </summary>
        public string InputChars { get; set; }

        /// <summary>
        /// Maximal number of characters.
        /// </summary>
        public int InputLength { get; set; }

        /// <summary>
        /// A plain string carried alongside FormatString; this class neither checks nor converts
        /// it, and MultiIndexValueField's template constructor copies both.
        /// </summary>
        public string FormatType { get; set; }

        /// <summary>
        /// Resource string to be displayed in hint-pane.
        /// </summary>
        public string HintResourceKey { get; set; }

        /// <summary>
        /// Resource handler key to be used for retrieving the hint resource key
        /// if a datasource has been supplied.
        /// </summary>
        public string HintResourceHandlerKey { get; set; }
    }
    //###################################################################################################################################################
}
