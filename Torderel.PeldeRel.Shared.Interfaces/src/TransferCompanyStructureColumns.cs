/*
 * Flag set of columns; All is 7, the sum of Branch 1, SubjectGroup 2 and CostCentre 4.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System;

    /// <summary>
    /// The company structure columns to transfer.
    /// </summary>
    [Flags]
    public enum TransferCompanyStructureColumns
    {
        None = 0,

        Branch = 1,

        SubjectGroup = 2,

        CostCentre = 4,

        All = 7
    }
}
