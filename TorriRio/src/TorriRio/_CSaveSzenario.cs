/*
 * The COM interface _CSaveSzenario of CSaveSzenarioClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CSaveSzenario
    {
        [DispId(1073938434)] CGlobalVars m_objGlobVars { get; set; }

        [DispId(1745027085)] bool blnPW { get; set; }

        [DispId(1073938450)] string m_strNotExported { get; set; }

        [DispId(1610743809)] void Missing8();

        [DispId(1610809345)] bool Init(ref bool blnShowResult, ref bool blnSaveMasksEtc, ref bool blnSaveUserSAP, ref object blnSaveUserTORDEREL, ref bool blnSaveArchiefUsers, ref bool blnSaveArchiefWindows, ref bool blnSaveProgramIni, ref bool blnSaveTables, ref bool blnSaveProgVerzeichnis);

        [DispId(1610809346)] bool StartSaveSzenario(ref bool blnShowDialog, ref string strDestPath);

        [DispId(1610809356)] bool FolderExists(string sFolder);
    }
}
