/*
 * Thin disposable facade over an AsposePdfWrapper loaded from one file. It forwards page
 * rendering, page size and annotation reads by page number. It follows the standard dispose
 * pattern: an explicit Dispose releases the wrapper and suppresses finalization, and the finalizer
 * path touches no managed objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.ConverterService.ApiWrapper.Aspose;
using Torderel.DocumentViewer.ConverterService.Extensions;
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.OpCodes;

namespace Torderel.DocumentViewer.ConverterService.Documents
{
    public class AsposePdfDocument : IDisposable
    {
        private readonly AsposePdfWrapper _asposePdfWrapper;

        public AsposePdfDocument(string file)
        {
            _asposePdfWrapper = AsposePdfWrapper.FromFile(file);
        }

        ~AsposePdfDocument()
        {
            Dispose(false);
        }

        public void Convert(int pageNumber, MemoryStream ouputStream)
        {
            _asposePdfWrapper.Convert(pageNumber, ouputStream);
        }

        public Size GetSize(int pageNumber)
        {
            return _asposePdfWrapper.GetSize(pageNumber);
        }

        public IEnumerable<PdfAnnotation> GetAnnotations(int pageNumber)
        {
            return _asposePdfWrapper.GetAnnotations(pageNumber);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The wrapper is disposed only on the explicit path, because during finalization it may
        /// already have been finalized. The null check covers an object whose constructor threw
        /// before the field was set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _asposePdfWrapper != null)
            {
                _asposePdfWrapper.Dispose();
            }
        }
    }
}
