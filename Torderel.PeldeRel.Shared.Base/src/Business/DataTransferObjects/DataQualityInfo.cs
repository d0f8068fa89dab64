/*
 * Carries one data-quality change record from the P_DATENQUALITAET table: the record number, the
 * name in DdcName, who changed it and when, the old and new values as single strings, a change
 * key, a numeric state, a message and a numeric plug-in id. Every mapped property is a plain
 * auto-property filled through its DmsDataModelMapping column. The two dictionaries have no
 * mapping attribute, so they live only in memory beside the mapped columns. ToString gives a short
 * debug line built from the number and the state.
 */
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// Datenqualität.
    /// </summary>
    [DmsDto(typeof(IDataQualityInfo))]
    [DmsDataModelTableName("P_DATENQUALITAET")]
    public class DataQualityInfo: DmsBaseDto, IDataQualityInfo
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DataQualityInfo()
        {
            // Both dictionaries are created here and have private setters, so a new instance never
            // exposes null for them. Callers add or read entries on these same instances; they
            // cannot swap in another dictionary.
            this.NewValuesDictionary = new Dictionary<string, string>();
            this.OldValuesDictionary = new Dictionary<string, string>();
        }

        /// <summary>
        /// XXSysId.
        /// </summary>
        [DmsDataModelMapping("XXSysId")]
        public Int32 XxSysId { get; set; }

        /// <summary>
        /// Ddc name.
        /// </summary>
        [DmsDataModelMapping("DdcName")]
        public String DdcName { get; set; }

        /// <summary>
        /// Modify user id.
        /// </summary>
        [DmsDataModelMapping("ModifyUserId")]
        public Int32 ModifyUserId { get; set; }

        /// <summary>
        /// Modify date.
        /// </summary>
        [DmsDataModelMapping("ModifyDate")]
        public DateTime ModifyDate { get; set; }

        /// <summary>
        /// Old values.
        /// </summary>
        [DmsDataModelMapping("OldValues")]
        public String OldValues { get; set; }

        /// <summary>
        /// New values.
        /// </summary>
        [DmsDataModelMapping("NewValues")]
        public String NewValues { get; set; }

        /// <summary>
        /// Change key eg. 'Aenderung' | 'Löschen' | 'Neu'.
        /// </summary>
        [DmsDataModelMapping("ChangeKey")]
        public String ChangeKey { get; set; }

        /// <summary>
        /// State.
        /// </summary>
        [DmsDataModelMapping("State")]
        public Int32 State { get; set; }

        /// <summary>
        /// Message.
        /// </summary>
        [DmsDataModelMapping("Message")]
        public String Message { get; set; }

        /// <summary>
        /// PlugInId (numeric)
        /// </summary>
        [DmsDataModelMapping("PlugInId")]
        public Int32 PlugInId { get; set; }

        /// <summary>
        /// OldValuesDictionary.
        /// </summary>
        public IDictionary<String, String> OldValuesDictionary { get; private set; }

        /// <summary>
        /// NewValuesDictionary.
        /// </summary>
        public IDictionary<String, String> NewValuesDictionary { get; private set; }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>Debug message.</returns>
        public override string ToString()
        {
            // GetType().Name yields the runtime type, so a derived class shows its own name
            // because this class is not sealed. With XxSysId 42 and State 1 the result is
            // "DataQualityInfo;Number=42, State=1". InvariantCulture keeps the integers free of
            // thread-culture formatting.
            return String.Format(CultureInfo.InvariantCulture, "{0};Number={1}, State={2}", this.GetType().Name, this.XxSysId, this.State);
        }
    }
}
