/*
 * Adds no members, so email document rows are mapped wholly by the inherited
 * DocumentFromSqlDataReaderDataMapper under their own DmsService argument.
 */
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    [DmsService(typeof(IDmsDataMapper), Argument = "IDmsDocument_SqlDataReader_I_EMAIL")]
    public sealed class MailDocumentFromSqlDataReaderDataMapper : DocumentFromSqlDataReaderDataMapper
    {
    }
}
