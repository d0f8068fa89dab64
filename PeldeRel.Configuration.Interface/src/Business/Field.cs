namespace PeldeRel.Configuration.Interface.Business
{
    using System;

    /// <summary>A field that a filing-rule format may name (read from Fields.xml as a serialised list).</summary>
    [Serializable]
    public class Field
    {
        /// <summary>The table field's name, as the format rule writes it.</summary>
        public string Name { get; set; }

        /// <summary>The text shown for the field.</summary>
        public string Description { get; set; }

        public override string ToString() => string.IsNullOrEmpty(this.Description) ? this.Name : this.Name + " - " + this.Description;
    }
}
