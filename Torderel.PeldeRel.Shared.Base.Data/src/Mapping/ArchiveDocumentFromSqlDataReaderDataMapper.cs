/*
 * Adds no members, so archive document rows (I_ARCHIV) are mapped wholly by the inherited
 * DocumentFromSqlDataReaderDataMapper under their own DmsService argument.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    [DmsService(typeof(IDmsDataMapper), Argument = "IDmsDocument_SqlDataReader_I_ARCHIV")]
    public sealed class ArchiveDocumentFromSqlDataReaderDataMapper : DocumentFromSqlDataReaderDataMapper
    {
    }
}
