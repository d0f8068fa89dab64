/*
 * One host-supplied choice of an output command: its text, icon and the callback run on click
 * (given the clicked element).
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Torderel.DocumentViewer.Contracts.Controls
{
    public class OutputCommandOption
    {
        public string DisplayText { get; set; }
        public ImageSource Icon { get; set; }
        public Action<UIElement> ClickCallback { get; set; }
    }
}
