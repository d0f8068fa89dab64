/*
 * Event arguments for live OCR: the selected image region as a BitmapWrapper, together with its
 * size, both settable after construction.
 */
using System;
using System.Drawing;
using Torderel.DocumentViewer.Contracts.Controls;

namespace PeldeRel.Dokumentekorb.Interface.Common
{
    public class LiveOCRArgs : EventArgs
    {
        public Size SelectionSize { get; set; }

        public BitmapWrapper Selection { get; set; }

        public LiveOCRArgs(BitmapWrapper selection, Size selectionSize)
        {
            SelectionSize = selectionSize;
            Selection = selection;
        }
    }
}
