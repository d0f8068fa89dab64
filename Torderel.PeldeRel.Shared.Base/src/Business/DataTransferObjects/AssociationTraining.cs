using Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// DTO for Assiciation Training.
    /// </summary>
    [DmsDto(typeof(IAssociationTraining))]
    [DmsDataModelTableName("N_LEHRGANG")]
    public sealed class AssociationTraining : DmsBaseDto, IAssociationTraining
    {
        /// <summary>
        /// Property for Id.
        /// </summary>
        [DmsDataModelMapping("LEHRGANG_ID")]
        public string Id{get;set;}

        /// <summary>
        /// Property for ShortName.
        /// </summary>
        [DmsDataModelMapping("LEHRGANG_KURZNAME")]
        public string ShortName{get;set;}

        /// <summary>
        /// Property for StartDate.
        /// </summary>
        [DmsDataModelMapping("LEHRGANG_VON")]
        public DateTime StartDate{get;set;}

        /// <summary>
        /// Property for EndDate.
        /// </summary>
        [DmsDataModelMapping("LEHRGANG_BIS")]
        public DateTime EndDate{get;set;}
        
        /// <summary>
        /// Property for Deleted.
        /// </summary>
        [DmsDataModelMapping("LEHRGANG_LOESCHDATUM")]
        public DateTime Deleted{get;set;}

        /// <summary>
        /// Property for IsActive.
        /// </summary>
        [DmsDataModelMapping("LEHRGANG_AKTIV")]
        public bool IsActive{get;set;}

        ///<summary>
        /// Property for Year.
        /// </summary>
        [DmsDataModelMapping("LEHRGANG_JAHR")]
        public int Year{get;set;}

        ///<summary>
        /// Property for Key.
        /// </summary>
        [DmsDataModelMapping("LEHRGANG_SCHLUESSEL")]
        public string Key{get;set;}

        /// <summary>
        /// Property for Systimestamp.
        /// </summary>
        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp{get;set;}

        /// <summary>
        /// Property for SysModifyUser.
        /// </summary>
        [DmsDataModelMapping("SYSMODIFYUSER")]
        public string SysModifyUser{get;set;}

        /// <summary>
        /// Property for SysIndexState.
        /// </summary>
        [DmsDataModelMapping("SYSINDEXSTATE")]
        public int SysIndexState{get;set;}

        /// <summary>
        /// Property for SysRowId.
        /// </summary>
        [DmsDataModelMapping("SYSROWID")]
        public string SysRowId{get;set;}
    }
}
