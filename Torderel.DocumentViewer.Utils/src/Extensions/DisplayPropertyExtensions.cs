/*
 * Returns the name from the DisplayAttribute on an enum value's field, so the UI can show text
 * other than the identifier.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Torderel.DocumentViewer.Utils.Extensions
{
    public static class DisplayPropertyExtensions
    {
        public static string GetDisplayName(this Enum displayObject)
        {
            var attribute = GetEnumDisplayAttribute(displayObject);
            return attribute.GetName();
        }

        private static DisplayAttribute GetEnumDisplayAttribute<TDisplayObject>(TDisplayObject displayObject)
        {
            // The field is looked up by the value's ToString text. The value must therefore be a
            // single named member that carries a DisplayAttribute, or the lookup yields null and
            // GetDisplayName throws.
            return
                displayObject.GetType()
                    .GetField(displayObject.ToString())
                    .GetCustomAttributes(typeof (DisplayAttribute), false)
                    .OfType<DisplayAttribute>()
                    .FirstOrDefault();
        }
    }
}
