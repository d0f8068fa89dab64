// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Torderel.Framework.ActionModel;
    using Torderel.Framework.PresentationModel.CommandBars;

    /// <summary>One menu, context-menu or toolbar entry an automation adds to the tray, with what it does and how its state is asked.</summary>
    public class AutomationActionSetting
    {
        public string Key { get; set; }

        public string Text { get; set; }

        /// <summary>The shortcut as the framework names it ("CtrlR", "Ctrl9").</summary>
        public string Shortcut { get; set; }

        public bool BeginGroup { get; set; }

        /// <summary>The tray menu group the entry goes into ("Edit.Group", "Others.Group").</summary>
        public string MenuGroup { get; set; }

        public Image Icon { get; set; }

        public CommandBarControlTemplateStyle ButtonStyle { get; set; }

        /// <summary>Run for an entry without documents (a toolbar toggle).</summary>
        public Action DoAction { get; set; }

        public Action<CommandStatusQueryResult> SetActionStatus { get; set; }

        /// <summary>Run with the selected tray documents.</summary>
        public Action<IList<ITrayDocument>> DoActionWithTrayDocuments { get; set; }

        public Action<CommandStatusQueryResult, ITrayItem> SetActionStatusWithTrayDocument { get; set; }
    }
}
