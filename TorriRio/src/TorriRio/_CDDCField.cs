/*
 * The COM interface _CDDCField of CDDCFieldClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion.Presentation.Services;
using Torderel.PeldeRel.Shared.Saperion;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CDDCField
    {
        [DispId(1073938432)] bool hasLookuptable { get; set; }

        [DispId(1073938433)] bool isIndex { get; set; }

        [DispId(1073938434)] bool isMandatory { get; set; }

        [DispId(1073938435)] bool isMultiValue { get; set; }

        [DispId(1073938436)] bool isUnique { get; set; }

        [DispId(1073938437)] int Length { get; set; }

        [DispId(1073938438)] string LookupTableDef { get; set; }

        [DispId(1073938439)] string LookupTableField { get; set; }

        [DispId(1073938440)] bool LookupTableDirect { get; set; }

        [DispId(1073938441)] string LookupTableMask { get; set; }

        [DispId(1073938442)] string MultiValueSeparators { get; set; }

        [DispId(1073938443)] string Name { get; set; }

        [DispId(1073938444)] string Tooltip { get; set; }

        [DispId(1073938445)] int typType { get; set; }

        [DispId(1073938446)] string TypeText { get; set; }

        [DispId(1610809344)] bool Clear();
    }
}
