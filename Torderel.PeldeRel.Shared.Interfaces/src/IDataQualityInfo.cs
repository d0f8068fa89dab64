/*
 * One data quality record: the changing user and date, old and new values as strings, a change
 * key, state, message and plug-in id.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IDataQualityInfo : IDmsBaseDto
    {
        #region Data Members
        int XxSysId { get; set; }

        string DdcName { get; set; }

        int ModifyUserId { get; set; }

        DateTime ModifyDate { get; set; }
     
        string OldValues { get; set; }

        string NewValues { get; set; }

        string ChangeKey { get; set; }

        int State { get; set; }

        string Message { get; set; }

        int PlugInId { get; set; }
        #endregion

        #region properties
        /// <summary>
        /// Get-only dictionary views of OldValues and NewValues. Each implementation decides how
        /// the strings become keys and values.
        /// </summary>
        IDictionary<string,string> OldValuesDictionary { get; }

        IDictionary<string,string> NewValuesDictionary { get; }
        #endregion
    }
}
