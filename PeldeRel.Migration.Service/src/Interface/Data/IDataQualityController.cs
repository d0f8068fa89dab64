/*
 * Reports when the data quality check last ran and gives separate error counts, such as for
 * Stammdaten, Arp, Erlediger, Vm, Vj and status.
 */
using System;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IDataQualityController
    {
        DateTime GetLastRun();

        int GetStammdatenErrorCount();

        int GetNumberOfArpErrors();

        int GetErledigerErrorCount();

        int GetVmErrorCount();

        int GetVjErrorCount();

        int GetStatusErrorCount();

        int GetDeletedMandantDataErrorCount();
    }
}
