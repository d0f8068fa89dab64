/*
 * Marks a property of a plug-in's index-table class as a field of the issue grid, with the settings of its
 * DQToolPropertyItem; IndexConfig reads them.
 */
using System;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DqToolPropertyItemAttribute : Attribute
    {
        public string DisplayName { get; set; }

        public bool IsUsedForGroupKey { get; set; }

        public bool ShowInModifiedView { get; set; }

        public bool IsSystemColumn { get; set; }

        public bool IsMandantoryField { get; set; }

        public int DisplayOrder { get; set; }

        public bool IsModifialbeByUser { get; set; }
    }
}
