/*
 * Wraps a COM component, created from a registered ProgID, behind a traced .NET API for logging
 * in, positioning on records and reading or clearing field values. ConnectAndLogin must run first
 * because it is the only place that assigns the component reference, and every other method calls
 * through it. Navigation methods pass their arguments through, trace a nonzero return code as a
 * warning and zero as information, and hand the code back without throwing. The value readers
 * share one GetTextValue call, accept the return codes 0, 4 and 6, and convert the text to a date
 * or an integer. Dispose or the finalizer releases the COM object.
 */
using System;
using System.Globalization;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Namespace = Torderel.PeldeRel.Shared.Base.Data.DataProvider.Namespace;
using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    /// <summary>
    /// Holds one COM component for its lifetime; methods are meant to be called in sequence on that
    /// one instance, and nothing here synchronises access.
    /// </summary>
    public class FieldExchangeDataProvider : IDisposable
    {
        /// <summary>
        /// Null until ConnectAndLogin succeeds and again after disposal; calling any record method
        /// outside that window throws a NullReferenceException.
        /// </summary>
        private DFieldExchange.IDFieldExchange fieldExchange;
        /// <summary>
        /// The same five-element buffer is passed to every GetTextValue call, so all value reads
        /// share it rather than allocating a new one each time.
        /// </summary>
        private readonly int[] array;
        /// <summary>
        /// Guards Dispose(bool) so the release block runs at most once after an explicit Dispose.
        /// </summary>
        private bool disposed;

        public FieldExchangeDataProvider()
        {
            // The trace scope is disposed when the block ends, so construction is traced as one
            // bounded step.
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.Constructor, null, Namespace.TraceCategory, this))
            {
                // Sized and zeroed before any call, so the buffer is never null when GetTextValue
                // receives it.
                this.array = new int[5] { 0, 0, 0, 0, 0 };
            }
        }

        /// <summary>
        /// Resolves the ProgID to a COM type, creates an instance, casts it to the expected
        /// interface and logs in, throwing at the first of these steps that fails.
        /// </summary>
        public void ConnectAndLogin(string progId)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.ConnectAndLogin, progId, Namespace.TraceCategory, this))
            {
                // Returns null rather than throwing when the ProgID is not registered, which is
                // why the null check follows.
                var typeFromProgId = Type.GetTypeFromProgID(progId);
                if (typeFromProgId == null)
                {
                    throw new DmsDataProviderException("Error: ConnectAndLogin - typeFromProgId is null: ProgId: " + progId);
                }

                // The cast uses as, so an object that does not implement the interface becomes
                // null instead of raising InvalidCastException.
                this.fieldExchange = Activator.CreateInstance(typeFromProgId) as DFieldExchange.IDFieldExchange;

                if (this.fieldExchange == null)
                {
                    throw new DmsDataProviderException("Error: ConnectAndLogin - fieldExchange is null: ProgId: " + progId + " tpyeFromProgId: " + typeFromProgId);
                }

                // Logs in with two empty strings; any nonzero code is treated as a failed login
                // and raised with the error key DMS99001.
                var returnCode = this.fieldExchange.Login(string.Empty, string.Empty);
                if (returnCode != 0)
                {
                    // On this path the created COM object stays referenced in the field, so
                    // Dispose still releases it.
                    throw new DmsDataProviderException("DMS99001", "Error: ConnectAndLogin - Login - ReturnCode: " + returnCode + " ProgId: " + progId, true);
                }
            }
        }

        /// <summary>
        /// Forwards the mode to the component and passes its text back through str; a nonzero code
        /// is only traced as a warning and returned, so callers must check it.
        /// </summary>
        public int Browse(int modus, out string str)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.Browse, null, Namespace.TraceCategory, this))
            {
                var result = this.fieldExchange.Browse(modus, out str);

                if (result != 0)
                {
                    DmsRecorder.RecordWarning(Reasons.Information, OpCodes.FieldExchangeModule.Browse, Namespace.TraceCategory, "result != FieldExchangeResult.DsOk: {0}", result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.Browse, Namespace.TraceCategory, result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }

                return result;
            }
        }

        /// <summary>
        /// Passes all four search arguments through unchanged; GetFirst and GetNext reuse the same
        /// component call with fixed arguments.
        /// </summary>
        public int Find(string pszClientId, int iClientAccess, string pszYear, int lYearAccess)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.Find, null, Namespace.TraceCategory, this))
            {
                var result = this.fieldExchange.Find(pszClientId, iClientAccess, pszYear, lYearAccess);

                if (result != 0)
                {
                    DmsRecorder.RecordWarning(Reasons.Information, OpCodes.FieldExchangeModule.Find, Namespace.TraceCategory, "result != FieldExchangeResult.DsOk: {0}", result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.Find, Namespace.TraceCategory, result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }

                return result;
            }
        }

        /// <summary>
        /// Same pattern as Browse: the code is traced as a warning when nonzero, as information
        /// when zero, and returned either way.
        /// </summary>
        public int Mode(int modus)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.Mode, null, Namespace.TraceCategory, this))
            {
                var result = this.fieldExchange.Mode(modus);

                if (result != 0)
                {
                    DmsRecorder.RecordWarning(Reasons.Information, OpCodes.FieldExchangeModule.Mode, Namespace.TraceCategory, "result != FieldExchangeResult.DsOk: {0}", result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.Mode, Namespace.TraceCategory, result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }

                return result;
            }
        }

        /// <summary>
        /// Forwards the sort value; a failing code is not turned into an exception here.
        /// </summary>
        public int ChangeIndex(int sort)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.ChangeIndex, null, Namespace.TraceCategory, this))
            {
                var result = this.fieldExchange.ChangeIndex(sort);

                if (result != 0)
                {
                    DmsRecorder.RecordWarning(Reasons.Information, OpCodes.FieldExchangeModule.ChangeIndex, Namespace.TraceCategory, "result != FieldExchangeResult.DsOk: {0}", result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.ChangeIndex, Namespace.TraceCategory, result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }

                return result;
            }
        }

        /// <summary>
        /// Passes the filter string through; an empty or rejected filter shows up only in the
        /// returned code and the warning trace.
        /// </summary>
        public int Filter(string filter)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.Filter, null, Namespace.TraceCategory, this))
            {
                int result = fieldExchange.Filter(filter);

                if (result != 0)
                {
                    DmsRecorder.RecordWarning(Reasons.Information, OpCodes.FieldExchangeModule.Filter, Namespace.TraceCategory, "result != FieldExchangeResult.DsOk: {0}", result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.Filter, Namespace.TraceCategory, result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the count the component wrote, not the return code, so a failure cannot be told
        /// apart from a real count by the return value alone.
        /// </summary>
        public int Count()
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.Count, null, Namespace.TraceCategory, this))
            {
                int count;
                var result = fieldExchange.Count(out count);

                if (result != 0)
                {
                    // The warning includes the count reported with the failing code to help
                    // diagnose the mismatch.
                    DmsRecorder.RecordWarning(Reasons.Information, OpCodes.FieldExchangeModule.Count, Namespace.TraceCategory, "result != FieldExchangeResult.DsOk: {0} Count: {1}", result.ToString((IFormatProvider)CultureInfo.InvariantCulture), count);
                }

                // Runs on both paths, so every call leaves an information entry with the count
                // even after a warning.
                DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.Count, 
                    Namespace.TraceCategory, "Count: {0}", 
                    count);

                // If the component signals failure, the caller still receives whatever count it
                // wrote through the out parameter.
                return count;
            }
        }

        /// <summary>
        /// Calls Find with empty client and year strings, client access 6 and year access 0, and
        /// returns its code unchanged.
        /// </summary>
        public int GetFirst()
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.GetFirst, null, Namespace.TraceCategory, this))
            {
                int result = fieldExchange.Find(string.Empty, 6, string.Empty, 0);

                if (result != 0)
                {
                    DmsRecorder.RecordWarning(Reasons.Information, OpCodes.FieldExchangeModule.GetFirst, Namespace.TraceCategory, "result != FieldExchangeResult.DsOk: {0}", result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.GetFirst, 
                        Namespace.TraceCategory, result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }

                return result;
            }
        }

        /// <summary>
        /// Identical to GetFirst except that it passes client access 8; a nonzero code is how a
        /// loop over GetFirst and GetNext learns to stop.
        /// </summary>
        public int GetNext()
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.GetNext, null, Namespace.TraceCategory, this))
            {
                int result = fieldExchange.Find(string.Empty, 8, string.Empty, 0);

                if (result != 0)
                {
                    DmsRecorder.RecordWarning(Reasons.Information, OpCodes.FieldExchangeModule.GetNext, Namespace.TraceCategory, "result != FieldExchangeResult.DsOk: {0}", result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }
                else
                {
                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.GetNext,
                        Namespace.TraceCategory, result.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                }

                return result;
            }
        }

        /// <summary>
        /// Returns true with the text for code 0, false for codes 4 and 6, and throws for any other
        /// code; errorAsException does not change which path is taken.
        /// </summary>
        public bool GetTextValue(string fieldName, bool errorAsException, bool trimWhiteSpace, out string textValue)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.GetTextValue, fieldName, Namespace.TraceCategory, this))
            {
                // The shared buffer is passed on every read; textValue comes straight from the
                // component.
                var result = fieldExchange.GetTextValue(fieldName, array, out textValue);

                // Codes 4 and 6 fall through to the false path below, and every other nonzero code
                // leaves the method as an exception.
                switch (result)
                {
                    case 0:
                    case 6:
                    case 4:
                        break;

                    default:
                        throw new DmsDataProviderException("Error: GetTextValue for field: " + fieldName + " ReturnCode: " + result);
                }

                if (result == 0)
                {
                    if (trimWhiteSpace)
                    {
                        // Trimming happens only on success and only when asked; on the false path
                        // textValue is left exactly as the component set it.
                        textValue = textValue.Trim();
                    }

                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.GetTextValue, 
                        Namespace.TraceCategory, fieldName);

                    return true;
                }

                // Reached only for codes 4 and 6, which are traced as information rather than as
                // warnings.
                DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.GetTextValue, 
                    Namespace.TraceCategory, "GetTextValue - Value has no value in Db! fieldName: {0}, Result: {1}", fieldName, result);

                return false;
            }
        }

        /// <summary>
        /// Reads the field as text, accepts the same codes as GetTextValue and parses the trimmed
        /// text strictly as dd.MM.yyyy in the invariant culture.
        /// </summary>
        public bool GetDateValue(string fieldName, bool errorAsException, out DateTime? dateValue)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.GetDateValue, null, Namespace.TraceCategory, this))
            {
                // Preset so that codes 4 and 6 and a blank text all return with a null date.
                dateValue = null;
                string textValue;
                var result = fieldExchange.GetTextValue(fieldName, array, out textValue);

                switch (result)
                {
                    case 0:
                    case 6:
                    case 4:
                        break;

                    default:
                        throw new DmsDataProviderException("Error: GetDateValue for field: " + fieldName + " ReturnCode: " + result);
                }

                if (result == 0)
                {
                    // Text made up only of spaces trims to empty and yields true with a null date
                    // rather than a parse error.
                    textValue = textValue.Trim();
                    if (!string.IsNullOrEmpty(textValue))
                    {
                        DateTime dateTimeValue;
                        // The exact pattern requires two-digit day and month and a four-digit
                        // year, so a single-digit day without a leading zero or a slash separator
                        // fails and throws.
                        if (DateTime.TryParseExact(textValue, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTimeValue))
                        {
                            dateValue = new DateTime?(dateTimeValue);
                        }
                        else
                        {
                            throw new DmsDataProviderException("Error: GetDateValue: no valid DateTime: dd.MM.yyyy for field: " + fieldName);
                        }
                    }
                }

                // The result is tested again, so code 0 returns true whether or not a date was
                // parsed.
                if (result == 0)
                {
                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.GetDateValue, 
                        Namespace.TraceCategory, fieldName);

                    return true;
                }

                DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.GetDateValue, 
                    Namespace.TraceCategory, "GetDateValue - Value has no value in Db! fieldName: {0}, Result: {1}", fieldName, result);

                return false;
            }
        }

        /// <summary>
        /// Follows GetDateValue step for step, but converts the trimmed text with int.TryParse
        /// using the current culture.
        /// </summary>
        public bool GetIntValue(string fieldName, bool errorAsException, out int? intValue)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.GetIntValue, null, Namespace.TraceCategory, this))
            {
                intValue = null;
                string textValue;
                var result = fieldExchange.GetTextValue(fieldName, array, out textValue);

                switch (result)
                {
                    case 0:
                    case 6:
                    case 4:
                        break;

                    default:
                        throw new DmsDataProviderException("Error: GetIntValue for field: " + fieldName + " ReturnCode: " + result);
                }

                if (result == 0)
                {
                    textValue = textValue.Trim();
                    if (!string.IsNullOrEmpty(textValue))
                    {
                        int parsedValue;
                        // For example, " 42 " trims to "42" and yields 42; "4.5" or a value above
                        // Int32.MaxValue such as "3000000000" fails TryParse and throws.
                        if (int.TryParse(textValue, out parsedValue))
                        {
                            intValue = parsedValue;
                        }
                        else
                        {
                            throw new DmsDataProviderException("Error: GetIntValue: no valid int for field: " + fieldName);
                        }
                    }
                }

                if (result == 0)
                {
                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.GetIntValue, 
                        Namespace.TraceCategory, fieldName);

                    return true;
                }

                DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.GetIntValue, 
                    Namespace.TraceCategory, "GetIntValue - Value has no value in Db! fieldName: {0}, Result: {1}", fieldName, result);

                return false;
            }
        }

        /// <summary>
        /// Clears the field's value and throws for any code except 0, 4 and 6; codes 4 and 6 return
        /// normally after an information trace.
        /// </summary>
        public void DeleteValue(string fieldName)
        {
            using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.DeleteValue, null, Namespace.TraceCategory, this))
            {
                // Passes 0 and an empty string as the extra arguments on every call.
                var result = fieldExchange.DeleteValue(fieldName, 0, string.Empty);

                switch (result)
                {
                    case 0:
                    case 6:
                    case 4:
                        break;

                    default:
                        throw new DmsDataProviderException("Error: DeleteValue for field: " + fieldName + " ReturnCode: " + result);
                }

                if (result == 0)
                {
                    DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.DeleteValue, 
                        Namespace.TraceCategory, fieldName);

                    return;
                }

                DmsRecorder.RecordInformation(Reasons.Information, OpCodes.FieldExchangeModule.DeleteValue, 
                    Namespace.TraceCategory, "DeleteValue - Value has no value in Db! fieldName: {0}, Result: {1}", fieldName, result);
            }
        }
        
        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~FieldExchangeDataProvider()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the COM reference on both paths; the disposed flag is set only when called from
        /// Dispose().
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                using (DmsRecorder.RecordScope(Reasons.Information, OpCodes.FieldExchangeModule.Dispose, null, Namespace.TraceCategory, this))
                {
                    if (this.fieldExchange != null)
                    {
                        // Decrements the runtime callable wrapper's reference count, and nulling
                        // the field keeps later calls from reaching a released object.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.fieldExchange);
                        this.fieldExchange = null;
                    }

                    if (disposing)
                    {
                        this.disposed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Releases the component, then removes the object from the finalization queue so the
        /// release is not repeated.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
