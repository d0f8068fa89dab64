/*
 * Reads, inserts, updates and deletes rows of [N_BETREFF_EXT], where each row is found by its
 * SYSROWID. Read, Update and Insert pass complete SQL text covering 27 columns to the inherited
 * overloads, and the two write methods also pass the dto for the @-parameters. Delete passes a
 * bare DELETE together with the filter expression. Before writing, Update and Insert stamp the dto
 * with the current local time, and Insert also gives it a new SYSROWID, so the call changes the
 * caller's object. Each operation runs in its own DmsRecorder scope.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.DataManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using global::Torderel.PeldeRel.Shared.Interfaces;

    using OpCodes = global::Torderel.PeldeRel.Shared.Base.Data.OpCodes;
    using global::Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using global::Torderel.PeldeRel.Shared.Interfaces.Services.Data;

    [DmsService(typeof(IExtendedTopic), Argument = "IExtendedTopic_DataManager")]
    public sealed class ExtendedTopicDataModelManager : BaseDataModelManager<IExtendedTopic>
    {
        public override IDmsDataModelOperations<IExtendedTopic> QueryOperator(params System.Linq.Expressions.Expression<System.Func<IExtendedTopic, bool>>[] filterExpressions)
        {
            throw new System.NotImplementedException("query-operator NOT implemented!");
        }

        public override IEnumerable<IExtendedTopic> Read(params System.Linq.Expressions.Expression<System.Func<IExtendedTopic, bool>>[] filterExpressions)
        {
            using (var recordScope = DmsRecorder.RecordScope(Reasons.Database, OpCodes.ExtendedTopicDataModelManagerModule.Read))
            {
                // The SELECT lists the same 27 columns, in the same order, as the INSERT and
                // UPDATE below. Adding a column means changing all three statements.
                IList<IExtendedTopic> resultList =
                    this.Read(
                    @"SELECT [ARP_BEREICH_BEZ]
                            ,[ARP_BEREICH_ID]
                            ,[ARP_ORDNER_BEZ]
                            ,[ARP_ORDNER_ID]
                            ,[ARP_REGISTER_BEZ]
                            ,[ARP_REGISTER_ID]
                            ,[BETREFF_EXT]
                            ,[PA_DOKUART_BEZ]
                            ,[PA_DOKUART_NR]
                            ,[PA_EMPFAENGER_BEZ]
                            ,[PA_STATUS]
                            ,[PE_ABSENDER_BEZ]
                            ,[PE_DOKUART_BEZ]
                            ,[PE_DOKUART_NR]
                            ,[PE_STATUS]
                            ,[SYSINDEXSTATE]
                            ,[SYSMODIFYUSER]
                            ,[SYSTIMESTAMP]
                            ,[WI_BEZ]
                            ,[FORMATREGEL]
                            ,[HANDAKTE_CHECK]
                            ,[DOKU_STATUS_BEZ]
                            ,[ERLEDIGUNG_BEZ]
                            ,[KENNTNIS_BEZ]
                            ,[PRIO_BEZ]
                            ,[MANDANT_BEZ]
                            ,[SYSROWID]
                      FROM [dbo].[N_BETREFF_EXT]",
                    filterExpressions?.ToArray());

                // A null list is traced as -1 and an empty one as 0.
                recordScope.SetScopeReturnValue(resultList?.Count ?? -1);
                return resultList;
            }
        }

        public override void Update(IExtendedTopic dto)
        {
            using (var recordScope = DmsRecorder.RecordScope(Reasons.Database, OpCodes.ExtendedTopicDataModelManagerModule.Update))
            {
                // The timestamp is set before the UPDATE runs, so SYSTIMESTAMP is written with the
                // new local time rather than the value the dto was read with.
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                // Every one of the 27 columns is overwritten from the dto, so the dto must hold
                // the full current row and not only the changed fields. The row is found by
                // @SYSROWID, and setting SYSROWID to that same value leaves it unchanged. If no
                // row has that id, nothing is updated.
                int numRow = this.Update(
                    @"
                    UPDATE [dbo].[N_BETREFF_EXT]
                       SET [ARP_BEREICH_BEZ] = @ARP_BEREICH_BEZ
                          ,[ARP_BEREICH_ID] = @ARP_BEREICH_ID
                          ,[ARP_ORDNER_BEZ] = @ARP_ORDNER_BEZ
                          ,[ARP_ORDNER_ID] = @ARP_ORDNER_ID
                          ,[ARP_REGISTER_BEZ] = @ARP_REGISTER_BEZ
                          ,[ARP_REGISTER_ID] = @ARP_REGISTER_ID
                          ,[BETREFF_EXT] = @BETREFF_EXT
                          ,[PA_DOKUART_BEZ] = @PA_DOKUART_BEZ
                          ,[PA_DOKUART_NR] =@PA_DOKUART_NR
                          ,[PA_EMPFAENGER_BEZ] = @PA_EMPFAENGER_BEZ
                          ,[PA_STATUS] = @PA_STATUS
                          ,[PE_ABSENDER_BEZ] = @PE_ABSENDER_BEZ
                          ,[PE_DOKUART_BEZ] = @PE_DOKUART_BEZ
                          ,[PE_DOKUART_NR] = @PE_DOKUART_NR
                          ,[PE_STATUS] = @PE_STATUS
                          ,[SYSINDEXSTATE] = @SYSINDEXSTATE
                          ,[SYSMODIFYUSER] = @SYSMODIFYUSER
                          ,[SYSTIMESTAMP] = @SYSTIMESTAMP
                          ,[WI_BEZ] = @WI_BEZ
                          ,[FORMATREGEL] = @FORMATREGEL
                          ,[HANDAKTE_CHECK] = @HANDAKTE_CHECK
                          ,[DOKU_STATUS_BEZ] = @DOKU_STATUS_BEZ
                          ,[ERLEDIGUNG_BEZ] = @ERLEDIGUNG_BEZ
                          ,[KENNTNIS_BEZ] = @KENNTNIS_BEZ
                          ,[PRIO_BEZ] = @PRIO_BEZ
                          ,[MANDANT_BEZ] = @MANDANT_BEZ
                          ,[SYSROWID] = @SYSROWID
                    WHERE [SYSROWID] = @SYSROWID;", dto);

                // The row count, 0 when no row has the id, is only traced; callers get no count
                // back.
                recordScope.SetScopeReturnValue(numRow);
            }
        }

        public override void Insert(IExtendedTopic dto)
        {
            using (DmsRecorder.RecordScope(Reasons.Database, OpCodes.ExtendedTopicDataModelManagerModule.Insert))
            {
                // Any SysRowId the caller set is replaced with a new one from GetNewSysRowId. The
                // caller's dto keeps that id afterwards, and a later Update needs it to find the
                // row.
                dto.SysRowId = BaseDataModelManager<IExtendedTopic>.GetNewSysRowId();
                dto.SysTimeStamp = DateTime.Now.TrimMilliseconds();
                // The column list and the VALUES list are matched by position, so a column added
                // to one must go into the other at the same place.
                this.Insert(@"                                      
                    INSERT INTO [dbo].[N_BETREFF_EXT]
                                ([ARP_BEREICH_BEZ]
                                ,[ARP_BEREICH_ID]
                                ,[ARP_ORDNER_BEZ]
                                ,[ARP_ORDNER_ID]
                                ,[ARP_REGISTER_BEZ]
                                ,[ARP_REGISTER_ID]
                                ,[BETREFF_EXT]
                                ,[PA_DOKUART_BEZ]
                                ,[PA_DOKUART_NR]
                                ,[PA_EMPFAENGER_BEZ]
                                ,[PA_STATUS]
                                ,[PE_ABSENDER_BEZ]
                                ,[PE_DOKUART_BEZ]
                                ,[PE_DOKUART_NR]
                                ,[PE_STATUS]
                                ,[SYSINDEXSTATE]
                                ,[SYSMODIFYUSER]
                                ,[SYSTIMESTAMP]
                                ,[WI_BEZ]
                                ,[FORMATREGEL]
                                ,[HANDAKTE_CHECK]
                                ,[DOKU_STATUS_BEZ]
                                ,[ERLEDIGUNG_BEZ]
                                ,[KENNTNIS_BEZ]
                                ,[PRIO_BEZ]
                                ,[MANDANT_BEZ]
                                ,[SYSROWID])
                        VALUES  (@ARP_BEREICH_BEZ
                                ,@ARP_BEREICH_ID
                                ,@ARP_ORDNER_BEZ
                                ,@ARP_ORDNER_ID
                                ,@ARP_REGISTER_BEZ
                                ,@ARP_REGISTER_ID
                                ,@BETREFF_EXT
                                ,@PA_DOKUART_BEZ
                                ,@PA_DOKUART_NR
                                ,@PA_EMPFAENGER_BEZ
                                ,@PA_STATUS
                                ,@PE_ABSENDER_BEZ
                                ,@PE_DOKUART_BEZ
                                ,@PE_DOKUART_NR
                                ,@PE_STATUS
                                ,@SYSINDEXSTATE
                                ,@SYSMODIFYUSER
                                ,@SYSTIMESTAMP
                                ,@WI_BEZ
                                ,@FORMATREGEL
                                ,@HANDAKTE_CHECK
                                ,@DOKU_STATUS_BEZ
                                ,@ERLEDIGUNG_BEZ
                                ,@KENNTNIS_BEZ
                                ,@PRIO_BEZ
                                ,@MANDANT_BEZ
                                ,@SYSROWID);
                                ", dto);
            }
        }

        public override int Delete(System.Linq.Expressions.Expression<System.Func<IExtendedTopic, bool>> filterExpression)
        {
            using (var recordScope = DmsRecorder.RecordScope(Reasons.Database, OpCodes.ExtendedTopicDataModelManagerModule.Delete))
            {
                // The DELETE text has no WHERE clause of its own. The filter expression is passed
                // to the base Delete beside it, and the resulting row count is both traced and
                // returned.
                int numRow = this.Delete("DELETE FROM [dbo].[N_BETREFF_EXT]", filterExpression);
                recordScope.SetScopeReturnValue(numRow);
                return numRow;
            }
        }
    }
}
