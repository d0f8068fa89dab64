/*
 * The COM interface _CDBTables of CDBTablesClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Data;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CDBTables
    {
        [DispId(1073938432)] CGlobalVars m_objBasicTools { get; set; }

        [DispId(1610743809)] void Missing8();

        [DispId(1610809346)] bool GetTableNames(ref VBA.Collection colTableNames);

        [DispId(1610809347)] bool GetTableFields(ref string strTableName, ref VBA.Collection colTableFields);

        [DispId(1610809348)] bool GetFieldValues(ref string strTableName, ref string strFieldName, ref VBA.Collection colFieldValues);

        [DispId(1610809351)] bool AddEntriesToDDC(ref string strDDC, ref string strEntriesFile);

        [DispId(1610809352)] bool ReorgDokuNr();

        [DispId(1610809356)] bool UpdateEntryToDDC(ref string strDDC, ref string strUpdateFile);

        [DispId(1610809357)] bool UpdateN_ARP_ORDNER();

        [DispId(1610809362)] bool GetArchiveNumbers(string strArchiveName, ref int lngCountNr, ref string strNrList);
    }
}
