/*
 * Kinds of value source: Const, Field, Property or Special; Const comes first and is the default
 * value 0.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public enum
        SourceType
    {
        Const,
        Field,
        Property,
        Special,
        /// <summary>The value the mask filler gives (108 reads it when the configuration names no source type).</summary>
        MaskFiller
    }
}
