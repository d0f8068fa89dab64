/*
 * Checks a page request before the service works on it: the parameter and its file name must be
 * given (ArgumentNullException) and the file name must not be empty (ArgumentException).
 */
using System;
using Torderel.DocumentViewer.IConverterService;

namespace Torderel.DocumentViewer.ConverterService.Extensions
{
    public static class PageParameterExtensions
    {
        public static void Validate(this PageParameter pageParameter)
        {
            if (pageParameter == null)
            {
                throw new ArgumentNullException(nameof(pageParameter));
            }
            if (pageParameter.FileName == null)
            {
                throw new ArgumentNullException(nameof(pageParameter.FileName));
            }
            if (pageParameter.FileName.Length == 0)
            {
                throw new ArgumentException("The file name is empty.", nameof(pageParameter.FileName));
            }
        }
    }
}
