using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    /// <summary>
    /// Provides the order and account of the corporation.
    /// </summary>
    public interface ICaseFile : IDmsBaseDto
    {
        /// <summary>
        /// Provides the unique reference of the order.
        /// </summary>
        ICaseFileReference CaseFileReference { get; set; }

        /// <summary>
        /// Provides the order of the corporation.
        /// </summary>
        IOrder Order { get; set; }

        /// <summary>
        /// Provides the client of the corporation.
        /// </summary>
        IClient Client { get; set; }

        /// <summary>
        /// Provides the unit number of the corporation.
        /// </summary>
        string UnitNumber { get; set; }

        /// <summary>
        /// Provides the unit name of the corporation.
        /// </summary>
        string UnitName { get; set; }

        /// <summary>
        /// Provides the access control list of the corporation.
        /// </summary>
        string Acl { get; set; }

        /// <summary>
        /// Provides the role of the corporation.
        /// </summary>
        string Role { get; set; }

        /// <summary>
        /// Provides the project number of the corporation.
        /// </summary>
        string ProjectNumber { get; set; }

        /// <summary>
        /// Provides the unique accounting clerk guid of the corporation.
        /// </summary>
        string AccountingClerkGuid { get; set; }

        /// <summary>
        /// Provides the accounting clerk name of the corporation.
        /// </summary>
        string AccountingClerkName { get; set; }

        /// <summary>
        /// Provides the accounting clerk number of the corporation.
        /// </summary>
        Nullable<int> AccountingClerkNumber { get; set; }

        /// <summary>
        /// Provides the partner guid of the corporation.
        /// </summary>
        string PartnerGuid { get; set; }

        /// <summary>
        /// Provides the partner of the corporation.
        /// </summary>
        string Partner { get; set; }

        /// <summary>
        /// Provides the partner number of the corporation.
        /// </summary>
        Nullable<int> PartnerNumber { get; set; }

        /// <summary>
        /// Provides the status of the corporation.
        /// </summary>
        string CastOff { get; set; }

        /// <summary>
        /// Gets the GUID of the current instance.
        /// </summary>
        /// <remarks>As the instance's properties are mapped by their own columm names an equal naming is mandatory (PROPERTY HAS TO BE GUID FOR DATABASE FIELD GUID TO BE FILLED WITH INFORMATION).</remarks>
        string Guid { get; set; }

        /// <summary>
        /// Provides the information of the branch
        /// </summary>
        IBranch Branch { get; set; }

        /// <summary>
        /// Provides the information of the company.
        /// </summary>
        ICompany Company { get; set; }

        /// <summary>
        /// Gets the current time stamp of the current instance in DATABASE.
        /// </summary>
        DateTime SysTimeStamp { get; set; }

        /// <summary>
        /// Gets the current modified user of the current instance in DATABASE.
        /// </summary>
        string SysModifyUser { get; set; }

        /// <summary>
        /// Gets the record state of the current instance in DATABASE.
        /// </summary>
        int SysIndexState { get; set; }

        /// <summary>
        /// Gets the row id of the current instance in DATABASE.
        /// </summary>
        string SysRowId { get; set; }

    }
}
