/*
 * Flag values are powers of two, so ContextMenu | ToolBar = 3; no member is 0.
 */
using System;

namespace Torderel.DocumentViewer.Contracts.Enums
{
    [FlagsAttribute]
    public enum MenuType
    {
        ContextMenu = 1,

        ToolBar = 2,

        SecondToolBar = 4,

        // Names the viewer controls use for the two toolbars.
        ToolbarFirst = ToolBar,

        ToolbarSecond = SecondToolBar
    }
}
