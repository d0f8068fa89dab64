/*
 * Defines a list column by header text and value type, which defaults to string.
 */
using System;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ListMicropartColumn
    {
        public string Text { get; set; }

        public Type Type { get; set; } = typeof(string);
    }
}
