/*
 * Fills an IDataQualityInfo from a reader row in two stages inside one recorder scope.
 * MapPhysicalData copies columns through the inherited MapDtoInstance. MapDerivedData then parses
 * the OldValues and NewValues text columns into key/value entries in OldValuesDictionary and
 * NewValuesDictionary. Each stage records its own error code before rethrowing, and a failure in
 * either stage skips the success entry.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    [DmsService(typeof(IDmsDataMapper), Argument = "IDataQualityInfo_SqlDataReader")]
    public sealed class DataQualityInfoDtoFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IDataQualityInfo>
    {
        #region Protected Methods

        protected override void Map(IDataQualityInfo dataQualityInfo, SqlDataReader physicalData)
        {
            if (dataQualityInfo == null)
            {
                throw new ArgumentNullException("dataQualityInfo", "dataQualityInfo is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }

            using (IRecorderScope recorderScope = DmsRecorder.RecordScope(Reasons.MappingOp, DataModelMappingModule.Map, "IDataQualityInfo"))
            {
                MapPhysicalData(dataQualityInfo, physicalData);
                // Runs after the column mapping. If it throws, nothing is undone, so the object
                // keeps what was already set, including any dictionary entries added before the
                // failure.
                MapDerivedData(dataQualityInfo, physicalData);
                recorderScope.RecordInformation("physical data mapped");
            }
        }

        private void MapPhysicalData(IDataQualityInfo dataQualityInfo, SqlDataReader physicalData)
        {
            if (dataQualityInfo == null)
            {
                throw new ArgumentNullException("dataQualityInfo", "dataQualityInfo is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            try
            {
                MapDtoInstance(dataQualityInfo, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.MapPhysicalData, ex);
                throw;
            }
        }

        private void MapDerivedData(IDataQualityInfo dataQualityInfo, SqlDataReader physicalData)
        {
            if (dataQualityInfo == null)
            {
                throw new ArgumentNullException("dataQualityInfo", "dataQualityInfo is <null>");
            }
            if (physicalData == null)
            {
                throw new ArgumentNullException("physicalData", "physicalData is <null>");
            }
            try
            {
                // Old values are parsed before new values, so an error in OldValues stops
                // NewValues from being read at all.
                MatchRegExFieldOldValues(dataQualityInfo, physicalData);
                MatchRegExFieldNewValues(dataQualityInfo, physicalData);
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataModelMappingModule.BaseMapDerivedProperties, ex);
                throw;
            }
        }

        /// <summary>
        /// Adds one OldValuesDictionary entry for each {key=value} token found in the column. For
        /// "{Name=Smith}{Age=42}" it maps Name to Smith and Age to 42; an empty string yields no
        /// matches and adds nothing.
        /// </summary>
        private void MatchRegExFieldOldValues(IDataQualityInfo dataQualityInfo, SqlDataReader physicalData)
        {
            // A match is a brace, optional non-word characters, word characters, an equals sign,
            // optional non-word characters, word characters and a closing brace. So "{Name=John
            // Smith}" does not match because of the inner space, and it is skipped.
            Regex myRegex = new Regex(@"{\W*\w*=\W*\w*}", RegexOptions.IgnoreCase);
            // A SQL NULL comes back as DBNull and the cast throws InvalidCastException, which
            // MapDerivedData records and rethrows; a missing column throws
            // IndexOutOfRangeException.
            string oldValues = (string)physicalData["OldValues"];
            // Get all matching values.
            foreach (var element in myRegex.Matches(oldValues))
            {
                var data = element.ToString().Split('=');
                // The non-word runs may hold more equals signs: "{a==b}" matches but splits into
                // three parts, so it is skipped.
                if (data.Length == 2)
                {
                    var key = data[0].TrimStart('{');
                    // Only braces are trimmed, so other non-word characters stay: "{City= Bern}"
                    // gives key City and value " Bern" with its leading space.
                    var value = data[1].TrimEnd('}');
                    dataQualityInfo.OldValuesDictionary.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Same parsing as MatchRegExFieldOldValues, but it reads the NewValues column into
        /// NewValuesDictionary.
        /// </summary>
        private void MatchRegExFieldNewValues(IDataQualityInfo dataQualityInfo, SqlDataReader physicalData)
        {
            Regex myRegex = new Regex(@"{\W*\w*=\W*\w*}", RegexOptions.IgnoreCase);
            string oldValues = (string)physicalData["NewValues"];
            // Get all matching values.
            foreach (var element in myRegex.Matches(oldValues))
            {
                var data = element.ToString().Split('=');
                if (data.Length == 2)
                {
                    var key = data[0].TrimStart('{');
                    var value = data[1].TrimEnd('}');
                    dataQualityInfo.NewValuesDictionary.Add(key, value);
                }
            }
        }

        #endregion
    }
}
