/*
 * The archive's error codes that the protocol entries name (DmsDataAccessException.ErrorCode): a transaction
 * aborted while moving a document into the recycle bin, and a purge that deleted a document only partly.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Data
{
    public enum bdmsErrorCode
    {
        bdmsErrorCurTxAbort = 1,
        BDMS_SC_WDMS_OP_RESTORE_PURGE_DELETE_DOCUMENT_PARTIALLY = 2,
    }
}
