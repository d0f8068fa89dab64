// The export wizard's own copy of 028's ListMicropartColumn (each wizard builds with its own business objects).
/*
 * Defines a list column by header text and value type, which defaults to string.
 */
using System;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class ListMicropartColumn
    {
        public string Text { get; set; }

        public Type Type { get; set; } = typeof(string);
    }
}
