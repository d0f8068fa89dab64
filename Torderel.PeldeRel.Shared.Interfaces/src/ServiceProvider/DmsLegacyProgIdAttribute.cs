/*
 * Names the ProgId of the legacy COM server a .NET proxy class stands for (read by
 * DmsServiceProvider.GetLegacyComServerInstance).
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DmsLegacyProgIdAttribute : Attribute
    {
        public DmsLegacyProgIdAttribute(string legacyProgId)
        {
            LegacyProgId = legacyProgId;
        }

        public string LegacyProgId { get; private set; }
    }
}
