/*
 * Data-layer contract that loads an analysis result by Guid, matching
 * IDDAManager.GetAnalyseResult.
 */
using System;

using PeldeRel.Recognition;

namespace PeldeRel.Pea.Diag.Data
{
    public interface IDdaResultController
    {
        AnalyseResult GetAnalyseResult(Guid guid);
    }
}
