/*
 * The plug-in's id, parsed once from the PlugInId resource (as 112's PlugInInfo does).
 */
using System;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber
{
    public sealed class PlugInInfo
    {
        private static readonly Lazy<int> LazyId = new Lazy<int>(() => int.Parse(Properties.Resources.PlugInId));

        public static int Id => LazyId.Value;
    }
}
