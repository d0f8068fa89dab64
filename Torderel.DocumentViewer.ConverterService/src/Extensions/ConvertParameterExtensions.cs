/*
 * Checks a conversion request: the parameter and its page parameter must be given, and the page
 * parameter must pass its own check.
 */
using System;
using Torderel.DocumentViewer.IConverterService;

namespace Torderel.DocumentViewer.ConverterService.Extensions
{
    public static class ConvertParameterExtensions
    {
        public static void Validate(this ConvertParameter convertParameter)
        {
            if (convertParameter == null)
            {
                throw new ArgumentNullException(nameof(convertParameter));
            }
            if (convertParameter.PageParameter == null)
            {
                throw new ArgumentNullException(nameof(convertParameter.PageParameter));
            }
            convertParameter.PageParameter.Validate();
        }
    }
}
